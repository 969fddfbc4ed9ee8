// Stand-in for Unity's Resources and Sprite: the assets are absent, so Resources.Load answers a blank
// prefab (a GameObject outside the scene, named by the path's last segment, one per path) and
// Resources.Load<Sprite> a new blank Sprite. The host's prefab table adds the scripts a prefab carries.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal Sprite() { }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) { return Prefab(path); }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = LastSegment(path) } as T;
            if (typeof(T).IsAssignableFrom(typeof(GameObject))) return Prefab(path) as T;
            return null;
        }

        private static GameObject Prefab(string path)
        {
            if (!prefabs.TryGetValue(path ?? "", out GameObject prefab))
            {
                prefab = new GameObject(LastSegment(path), null, asset: true) { isBlank = true };
                prefabs[path ?? ""] = prefab;
                if (path != null && EngineLoop.Prefabs.TryGetValue(path, out var build)) build(prefab);
            }
            return prefab;
        }

        private static string LastSegment(string path)
        {
            path = path ?? "";
            return path.Substring(path.LastIndexOf('/') + 1);
        }
    }
}
