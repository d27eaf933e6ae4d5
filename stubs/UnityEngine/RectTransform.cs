// Stand-in for UnityEngine.RectTransform (engine API used by the game's scripts): a Transform with a UI
// rectangle. Every GameObject here carries one as its transform.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        /// <summary>Kept in step with localPosition (x, y), as with centred anchors in Unity.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            if (axis == Axis.Horizontal) m_SizeDelta.x = size; else m_SizeDelta.y = size;
        }

        public enum Axis { Horizontal = 0, Vertical = 1 }
    }
}
