// Stand-in for UnityEngine.UI.BaseMeshEffect (engine API used by the game's scripts): the base of mesh
// effects such as Gradient; the Graphic on the same object calls ModifyMesh when it rebuilds its mesh.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        [NonSerialized] private Graphic m_Graphic;

        protected Graphic graphic
        {
            get
            {
                if (Object.IsNull(m_Graphic)) m_Graphic = GetComponent<Graphic>();
                return m_Graphic;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (graphic != null) graphic.SetVerticesDirty();
        }

        protected override void OnDisable()
        {
            if (graphic != null) graphic.SetVerticesDirty();
            base.OnDisable();
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
