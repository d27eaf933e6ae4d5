// Stand-in for UnityEngine.EventSystems.EventSystem, BaseEventData and PointerEventData (minimal: enough for a
// host to deliver clicks to the UI's pointer handlers).
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }

    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData() : base(null) { }

        public GameObject pointerPress { get; set; }
    }
}
