// Stand-in for NGUI 2.x's UIDragPanelContents: marks an object whose drags scroll draggablePanel.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;
}
