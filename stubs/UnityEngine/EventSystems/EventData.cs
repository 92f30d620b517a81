// Stand-in for UnityEngine.EventSystems' event data (BaseEventData, PointerEventData): plain holders of values.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left }

        public InputButton button;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
