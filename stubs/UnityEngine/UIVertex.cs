// Stand-in for UnityEngine.UIVertex (engine API used by the game's scripts): one vertex of a UI mesh.
// (Used by UnityEngine.UI mesh code; it lives in namespace UnityEngine, as in Unity.)
using System;

namespace UnityEngine
{
    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;

        public static UIVertex simpleVert = new UIVertex
        {
            position = Vector3.zero,
            color = new Color32(255, 255, 255, 255),
            uv0 = Vector2.zero
        };
    }
}
