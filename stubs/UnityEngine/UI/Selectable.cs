// Stand-in for UnityEngine.UI.Selectable (engine API used by the game's scripts): the base of the
// interactive controls, with the interactable flag and the target graphic.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        /// <summary>The graphic that shows the control's state (by default the Graphic on the same object).</summary>
        public Graphic targetGraphic
        {
            get { return m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>(); }
            set { m_TargetGraphic = value; }
        }

        public Image image
        {
            get { return m_TargetGraphic as Image ?? GetComponent<Image>(); }
            set { m_TargetGraphic = value; }
        }

        public virtual bool IsInteractable() { return m_Interactable; }
    }
}
