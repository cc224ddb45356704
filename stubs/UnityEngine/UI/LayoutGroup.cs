// Stand-in for UnityEngine.UI.LayoutGroup: lays out its children (nothing is drawn here).
namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UnityEngine.EventSystems.UIBehaviour { }
}
