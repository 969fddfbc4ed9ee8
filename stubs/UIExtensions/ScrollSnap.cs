// Stands in for the UI Extensions scroll snap (UnityEngine.UI.Extensions): a page index moved
// between the children of its object.
namespace UnityEngine.UI.Extensions
{
    public class ScrollSnapBase : MonoBehaviour
    {
        public int StartingScreen = 0;

        private int page = -1;

        public int CurrentPage => page < 0 ? StartingScreen : page;

        public void NextScreen()
        {
            if (CurrentPage < transform.childCount - 1) page = CurrentPage + 1;
        }

        public void PreviousScreen()
        {
            if (CurrentPage > 0) page = CurrentPage - 1;
        }
    }

    public class HorizontalScrollSnap : ScrollSnapBase { }
}
