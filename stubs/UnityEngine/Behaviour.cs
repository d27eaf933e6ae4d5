// Stand-in for UnityEngine.Behaviour (engine API used by the game's scripts): a component that can be
// enabled and disabled.
using System;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Lifecycle.OnEnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; }
        }
    }
}
