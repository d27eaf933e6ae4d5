// Stand-in for UnityEngine.UI.Image (engine API used by the game's scripts): shows a sprite (a placeholder
// here), possibly partly filled.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private float m_FillAmount = 1f;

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

        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }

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
    }
}
