using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events on its object to delegates, each called with the object.
/// </summary>
public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>The object's listener, added on first use.</summary>
    public static UIEventListener Get(GameObject go)
    {
        return Util.TryAddComponent<UIEventListener>(go);
    }

    public UIEventListener.VoidDelegate onClick;

    public UIEventListener.VoidDelegate onDown;

    public UIEventListener.VoidDelegate onUp;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject);
    }
}
