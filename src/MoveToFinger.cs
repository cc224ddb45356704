using UnityEngine;

public class MoveToFinger : MonoBehaviour
{
	private void OnEnable()
	{
		FingerGestures.OnFingerDown += OnFingerDown;
	}

	private void OnDisable()
	{
		// Unsubscribing stops the static event from reaching a disabled or destroyed object.
		FingerGestures.OnFingerDown -= OnFingerDown;
	}

	private void OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		// move this object at the given position in world space
		transform.position = GetWorldPos(fingerPos);
	}

	private Vector3 GetWorldPos(Vector2 screenPos)
	{
		// The depth is the object's Z distance from the camera, so that distance is kept while it
		// moves.
		Camera cam = Camera.main;

		// NOTE: you can change the Z distance to a fixed value depending on how you camera is set up.
		return cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, Mathf.Abs(transform.position.z - cam.transform.position.z)));
	}
}
