// Stand-in for UnityEngine.UI.MaskableGraphic: a Graphic that masks can clip (no clipping here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        public bool maskable
        {
            get { return m_Maskable; }
            set { m_Maskable = value; }
        }
    }
}
