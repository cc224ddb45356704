// Stand-in for UnityEngine.UI.ToggleGroup: of the toggles that name it as their group, one is on.
namespace UnityEngine.UI
{
    public class ToggleGroup : UnityEngine.EventSystems.UIBehaviour
    {
        public bool allowSwitchOff;

        internal void SwitchOthersOff(Toggle on)
        {
            foreach (Toggle t in FindObjectsOfType(typeof(Toggle)))
                if (t != on && t.group == this) t.isOn = false;
        }
    }
}
