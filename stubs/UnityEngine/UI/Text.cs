// Stand-in for UnityEngine.UI.Text (engine API used by the game's scripts): a label. Its size is estimated
// from the text (half the font size per Latin character, the full size per CJK character, font size per line)
// and its mesh is one quad per visible character.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.Compiled);

        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private float m_LineSpacing = 1f;
        [NonSerialized] private TextGenerator m_Generator;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text)) return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }
        public HorizontalWrapMode horizontalOverflow { get { return m_HorizontalOverflow; } set { m_HorizontalOverflow = value; SetVerticesDirty(); } }

        /// <summary>The layout of the current text (counts only).</summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                // Recounted on every read instead of being filled when the mesh is rebuilt as in
                // Unity, so the count follows the text even before the next frame.
                if (m_Generator == null) m_Generator = new TextGenerator();
                string[] lines = Lines();
                int visible = 0;
                foreach (string line in lines)
                    foreach (char ch in line)
                        if (!char.IsWhiteSpace(ch)) visible++;
                m_Generator.characterCount = visible;
                return m_Generator;
            }
        }

        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in Lines()) widest = Math.Max(widest, LineWidth(line));
                return widest;
            }
        }

        public virtual float preferredHeight
        {
            get { return m_FontSize * m_LineSpacing * Math.Max(1, Lines().Length); }
        }

        private string[] Lines()
        {
            string shown = m_RichText ? s_Tags.Replace(m_Text ?? "", "") : (m_Text ?? "");
            return shown.Replace("\r\n", "\n").Split('\n');
        }

        private float CharWidth(char ch) { return ch >= 0x2E80 ? m_FontSize : m_FontSize * 0.5f; }

        private float LineWidth(string line)
        {
            float w = 0f;
            foreach (char ch in line) w += CharWidth(ch);
            return w;
        }

        /// <summary>One quad per visible character, laid left to right, lines top to bottom.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Color32 c = color;
            float lineHeight = m_FontSize * m_LineSpacing;
            // Alignment, horizontal overflow and the rect's size and pivot are ignored here:
            // glyphs start at the local origin and run right and down without wrapping, whereas
            // Unity places and wraps them within the rect.
            float y = 0f;
            foreach (string line in Lines())
            {
                float x = 0f;
                foreach (char ch in line)
                {
                    float w = CharWidth(ch);
                    if (!char.IsWhiteSpace(ch))
                    {
                        int start = vh.currentVertCount;
                        vh.AddVert(new Vector3(x, y), c, new Vector2(0f, 1f));
                        vh.AddVert(new Vector3(x + w, y), c, new Vector2(1f, 1f));
                        vh.AddVert(new Vector3(x + w, y - m_FontSize), c, new Vector2(1f, 0f));
                        vh.AddVert(new Vector3(x, y - m_FontSize), c, new Vector2(0f, 0f));
                        vh.AddTriangle(start, start + 1, start + 2);
                        vh.AddTriangle(start + 2, start + 3, start);
                    }
                    x += w;
                }
                y -= lineHeight;
            }
        }
    }
}
