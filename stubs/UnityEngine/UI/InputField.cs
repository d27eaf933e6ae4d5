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
        [NonSerialized] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
    }
}
