// Stand-in for NGUI 2.x's UICheckbox (a toggle); the project only holds references to it.
using UnityEngine;

public class UICheckbox : MonoBehaviour { }
