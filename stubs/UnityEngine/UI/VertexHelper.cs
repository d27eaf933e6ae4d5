// Stand-in for UnityEngine.UI.VertexHelper (engine API used by the game's scripts): a UI mesh being built,
// as real lists of vertices and triangle indices.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public VertexHelper() { }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public int currentVertCount { get { return m_Vertices.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }

        public void SetUIVertex(UIVertex vertex, int i) { m_Vertices[i] = vertex; }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Vertices.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        /// <summary>Adds a plain triangle list: every vertex as given, indices in order.</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null) return;
            int start = currentVertCount;
            m_Vertices.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
        }

        /// <summary>Fills the stream with one vertex per index (six per quad).</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null) return;
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Vertices[i]);
        }

        public void Dispose() { Clear(); }
    }
}
