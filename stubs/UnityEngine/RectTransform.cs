// Stand-in for UnityEngine.RectTransform (engine API used by the game's scripts): a Transform with a UI
// rectangle. Every GameObject here carries one as its transform.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
    }
}
