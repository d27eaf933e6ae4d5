// Stand-in for UnityEngine.UI.ToggleGroup: keeps at most one of its active toggles on.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;
        [NonSerialized] private readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        /// <summary>Turns every other registered toggle off.</summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            // Unlike Unity, which throws ArgumentException for a toggle not registered in the
            // group, this stub accepts any toggle.
            foreach (Toggle t in m_Toggles.ToArray())
                if (t != toggle) t.isOn = false;
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle);
        }

        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

        public bool AnyTogglesOn()
        {
            foreach (Toggle t in m_Toggles) if (t.isOn) return true;
            return false;
        }
    }
}
