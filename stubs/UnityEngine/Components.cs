// Stand-in for Unity's built-in components with no behaviour here: Canvas, CanvasGroup (alpha),
// Animator (a trigger whose clip has events calls them when the clip ends) and AudioSource (Play makes no sound).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = System.Math.Max(0f, System.Math.Min(1f, value)); }
        }
    }

    public class Animator : Behaviour
    {
        // The clips' events, filled by the host: trigger -> the methods the clip calls, one clip time apart.
        public static System.Collections.Generic.Dictionary<string, string[]> Events = new System.Collections.Generic.Dictionary<string, string[]>();
        public const float ClipTime = 0.5f;

        public void SetTrigger(string name)
        {
            if (!Events.TryGetValue(name, out string[] methods)) return;
            for (int i = 0; i < methods.Length; i++) EngineLoop.AddAnimationEvent(this, methods[i], ClipTime * (i + 1));
        }

        public void ResetTrigger(string name) { }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }
}
