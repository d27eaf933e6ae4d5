// Stand-in for UnityEngine.UI.ScrollRect: a scroll view over a content rect; positions are 0..1
// (vertical 1 = top) and setting them raises onValueChanged when they change.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        [NonSerialized] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public Vector2 velocity { get; set; }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                Vector2 v = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (v == m_NormalizedPosition) return;
                m_NormalizedPosition = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }

        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public void StopMovement() { velocity = Vector2.zero; }
    }
}
