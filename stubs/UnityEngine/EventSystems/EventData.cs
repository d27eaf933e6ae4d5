// Stand-in for UnityEngine.EventSystems.EventSystem, BaseEventData and PointerEventData (minimal: enough for a
// host to deliver clicks to the UI's pointer handlers).
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
    }

    public abstract class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Use() { m_Used = true; }
        public virtual bool used { get { return m_Used; } }
        public virtual void Reset() { m_Used = false; }
    }

    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public PointerEventData() : base(null) { }

        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int clickCount { get; set; } = 1;
        public float clickTime { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerEnter { get; set; }
        public bool dragging { get; set; }
    }
}
