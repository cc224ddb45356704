// Stand-in for NGUI's UIInput (a text field); the project only holds references to it.
using UnityEngine;

public class UIInput : MonoBehaviour { }
