// Stand-in for NGUI 2.x's UIDraggablePanel (a panel scrolled by dragging its contents).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour { }
