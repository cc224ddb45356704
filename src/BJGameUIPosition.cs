/*
 * At start, moves the room-name or record element to a fixed local position on iPhone or iPad
 * builds.
 */
using UnityEngine;

public class BJGameUIPosition : MonoBehaviour
{
	public enum ComponentName
	{
		Record,RoomName
	}

	public ComponentName compName;

	private Vector3 pos;

	void Awake()
	{
		// Captured in Awake so Start keeps the scene position when no platform case matches.
		pos = transform.localPosition;
	}

	void Start ()
	{
		switch (compName)
		{
			case ComponentName.RoomName:
				if (Base.IOS_IPHONE)
				{
					pos = new Vector3(-418f, 232f, 0);

				}
				else if (Base.IOS_IPAD)
				{
					pos = new Vector3(220f, 212f, 0);

				}
				break;
			case ComponentName.Record:
				if (Base.IOS_IPHONE)
				{
					pos = new Vector3(-398, 232, 0);
				}
				else if (Base.IOS_IPAD)
				{
					pos = new Vector3(-398, 232, 0);
				}
				break;
		}
		transform.localPosition = pos;
	}
}
