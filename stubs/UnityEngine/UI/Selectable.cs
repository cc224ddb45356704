// Stand-in for UnityEngine.UI.Selectable: a control that can be switched off.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        public virtual bool IsInteractable() { return interactable && isActiveAndEnabled; }
    }
}
