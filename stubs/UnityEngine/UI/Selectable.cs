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

        public Image image
        {
            get { return m_TargetGraphic as Image ?? GetComponent<Image>(); }
            set { m_TargetGraphic = value; }
        }

        public virtual bool IsInteractable() { return m_Interactable; }
    }
}
