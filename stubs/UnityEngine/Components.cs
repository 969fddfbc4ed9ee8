// Stand-in for Unity's built-in components with no behaviour here: Canvas, CanvasGroup (alpha),
// Animator (triggers are accepted and dropped) and AudioSource (Play makes no sound).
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
        public void SetTrigger(string name) { }
        public void ResetTrigger(string name) { }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }
}
