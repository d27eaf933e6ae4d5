// Stand-in for UnityEngine.EventSystems.UIBehaviour (engine API used by the game's scripts): the base of the
// UI components, with overridable lifecycle methods.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        /// <summary>True while the component is enabled and its object is active in the hierarchy.</summary>
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
