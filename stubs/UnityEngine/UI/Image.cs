// Stand-in for UnityEngine.UI.Image (engine API used by the game's scripts): shows a sprite (a placeholder
// here), possibly partly filled.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private bool m_PreserveAspect;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (ReferenceEquals(m_Sprite, value)) return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; SetAllDirty(); }
        }

        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; SetVerticesDirty(); } }

        /// <summary>0..1 (values outside are clamped).</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_FillAmount == v) return;
                m_FillAmount = v;
                SetVerticesDirty();
            }
        }

        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; SetVerticesDirty(); } }

        public void SetNativeSize() { }
    }
}
