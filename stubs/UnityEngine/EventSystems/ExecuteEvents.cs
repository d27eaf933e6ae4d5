// Stand-in for UnityEngine.EventSystems.ExecuteEvents: sends an event to the handlers on one object (the
// active and enabled ones), plus Tap, the host's way to deliver a touch on an object.
namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);

        /// <summary>Calls functor on each handler of type T on target; false when it has none.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool handled = false;
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour b && !b.isActiveAndEnabled) continue;
                functor(handler, eventData);
                handled = true;
            }
            return handled;
        }

        /// <summary>A touch on target: pointer down, up, then click. False when nothing on it takes clicks.
        /// Not Unity API.</summary>
        public static bool Tap(GameObject target)
        {
            var data = new PointerEventData { pointerPress = target };
            Execute(target, data, pointerDownHandler);
            Execute(target, data, pointerUpHandler);
            return Execute(target, data, pointerClickHandler);
        }
    }
}
