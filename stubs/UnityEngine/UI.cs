// Stand-in for the Unity engine's UI components and events, which the engine itself provides: only
// the members this project calls.
namespace UnityEngine.UI
{
    public class LayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}
