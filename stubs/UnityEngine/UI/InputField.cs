// Stand-in for UnityEngine.UI.InputField (engine API used by the game's scripts): a text box; setting text
// raises onValueChanged when it changes. A host submits typed text by setting text and invoking onEndEdit.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private Text m_TextComponent;
        [SerializeField] private Graphic m_Placeholder;
        [NonSerialized] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                if (m_TextComponent != null) m_TextComponent.text = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public bool isFocused { get { return false; } }
    }
}
