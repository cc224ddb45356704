// Stand-in for NGUI's UIFont (a bitmap font); the project only holds references to it.
using UnityEngine;

public class UIFont : MonoBehaviour { }
