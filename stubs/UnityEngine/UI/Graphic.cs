// Stand-in for UnityEngine.UI.Graphic (engine API used by the game's scripts): a UI element with a color and
// material that builds a mesh. When marked dirty, its mesh is rebuilt at the end of the frame
// (PlayerLoop.Frame): OnPopulateMesh, then every IMeshModifier on the object (e.g. BaseMeshEffect).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultUI;
        private static readonly List<Graphic> s_Dirty = new List<Graphic>();

        [SerializeField] private Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [NonSerialized] private VertexHelper m_Mesh;
        [NonSerialized] private bool m_VertsDirty;

        /// <summary>The shared default UI material (the same instance every time).</summary>
        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null) s_DefaultUI = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
                return s_DefaultUI;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (ReferenceEquals(m_Material, value)) return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>The mesh built at the last rebuild (after the mesh modifiers), or null. Not Unity API.</summary>
        public VertexHelper currentMesh { get { return m_Mesh; } }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty() { }

        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            m_VertsDirty = true;
            if (!s_Dirty.Contains(this)) s_Dirty.Add(this);
        }

        public virtual void SetMaterialDirty() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            s_Dirty.Remove(this);
            base.OnDisable();
        }

        /// <summary>Builds the mesh now: OnPopulateMesh, then the object's mesh modifiers in component order.</summary>
        protected virtual void UpdateGeometry()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (Component c in GetComponents<Component>())
                if (c is IMeshModifier modifier) modifier.ModifyMesh(vh);
            m_Mesh = vh;
            m_VertsDirty = false;
        }

        /// <summary>Rebuilds the mesh now if it is marked dirty (the frame loop does this at the frame's end). Not Unity API.</summary>
        public void RebuildIfDirty()
        {
            if (m_VertsDirty && IsActive()) UpdateGeometry();
        }

        /// <summary>A quad covering the rect (sizeDelta around the pivot), in the graphic's color.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            RectTransform rt = rectTransform;
            Vector2 size = rt != null ? rt.sizeDelta : Vector2.zero;
            Vector2 pivot = rt != null ? rt.pivot : new Vector2(0.5f, 0.5f);
            float x0 = -pivot.x * size.x, y0 = -pivot.y * size.y;
            float x1 = x0 + size.x, y1 = y0 + size.y;
            Color32 c = color;
            vh.AddVert(new Vector3(x0, y0), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(x0, y1), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(x1, y1), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(x1, y0), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        internal static void RebuildDirtyGraphics()
        {
            Graphic[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (Object.IsNull(g)) continue;
                try { g.RebuildIfDirty(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    if (PlayerLoop.ThrowExceptions) throw;
                }
            }
        }
    }
}
