// Stand-in for Unity's UnityEngine.GameObject: a named node of the hierarchy holding components,
// always a (Rect)Transform first. A blank (a prefab or a filled field, and their clones) answers
// GetComponent<T>() and GetComponentInChildren<T>() with a new T when it has none.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Transform m_Transform;
        internal bool m_Active = true;
        internal bool isBlank;
        // Meaningful on a root only: the hierarchy is an asset (a prefab), or kept across loads.
        internal bool isAsset;
        internal bool dontDestroy;

        // A new object with no components but its transform, under parent (a scene root when null).
        internal GameObject(string name, Transform parent, bool asset = false)
        {
            this.name = name;
            isAsset = asset;
            m_Transform = new RectTransform { m_GameObject = this };
            components.Add(m_Transform);
            if ((object)parent != null)
            {
                m_Transform.m_Parent = parent;
                parent.children.Add(m_Transform);
            }
            else if (!asset) EngineLoop.roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        public bool activeSelf => m_Active;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_Active) return false;
                return true;
            }
        }

        internal GameObject RootObject
        {
            get
            {
                Transform t = m_Transform;
                while ((object)t.m_Parent != null) t = t.m_Parent;
                return t.m_GameObject;
            }
        }

        // In the loaded scene or kept across loads (not an asset, not destroyed), and active.
        internal bool LiveActive => !isDestroyed && !RootObject.isAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            EngineLoop.ChangeHierarchy(this, () => m_Active = value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType, null); }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            if (isBlank && EngineLoop.CanAdd(typeof(T)))
                return (T)(object)EngineLoop.AddComponent(this, typeof(T), null);
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        // A blank with no such component below it answers as GetComponent does: the absent prefab held it.
        public T GetComponentInChildren<T>()
        {
            T found = ActiveBelow(this).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
            return found != null || !isBlank ? found : GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() { return ActiveBelow(this).SelectMany(g => g.components).OfType<T>().ToArray(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                foreach (Component c in t.m_GameObject.components)
                    if (c is T found) return found;
            }
            return default(T);
        }

        // This object and its descendants that are active in the hierarchy, depth first.
        private static IEnumerable<GameObject> ActiveBelow(GameObject go)
        {
            if (!go.activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(go);
            while (stack.Count > 0)
            {
                GameObject g = stack.Pop();
                if (!g.m_Active) continue;
                yield return g;
                for (int i = g.m_Transform.children.Count - 1; i >= 0; i--) stack.Push(g.m_Transform.children[i].m_GameObject);
            }
        }
    }
}
