using UnityEngine;

/// <summary>
/// Holds index and xa values; clicking the object does nothing.
/// </summary>
public class xxxxx : MonoBehaviour {

	public int index;
	public int xa = 1;

	void OnClick() {
	}
}
