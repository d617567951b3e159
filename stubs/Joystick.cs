// Replacement for the on-screen joystick package. While enabled, a touch inside its zone moves the
// joystick: the axis is the offset from its centre over zoneRadius (length at most 1, zero inside
// deadZone), sent to the receiver as On_JoystickMove; lifting that finger sends On_JoystickMoveEnd.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public float zoneRadius = 100f;
	public float TouchSize = 30f;
	public float deadZone = 20f;
	public bool enable = true;
	/// <summary>The centre, in pixels from the bottom left.</summary>
	public Vector2 JoystickPositionOffset = new Vector2(120, 120);
	public GameObject receiverGameObject;

	int finger = -1;

	void Update()
	{
		Touch? held = null;
		foreach (Touch t in Input.touches)
		{
			bool down = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
			if (finger < 0 && down && enable && (t.position - JoystickPositionOffset).magnitude <= zoneRadius) finger = t.fingerId;
			if (t.fingerId == finger && down) held = t;
		}
		if (finger < 0) return;
		if (held == null || !enable)
		{
			finger = -1;
			Send("On_JoystickMoveEnd", Vector2.zero);
			return;
		}
		Vector2 offset = held.Value.position - JoystickPositionOffset;
		Vector2 axis = offset / zoneRadius;
		if (axis.magnitude > 1f) axis = axis.normalized;
		if (offset.magnitude < deadZone) axis = Vector2.zero;
		Send("On_JoystickMove", axis);
	}

	void Send(string message, Vector2 axis)
	{
		if (receiverGameObject) receiverGameObject.SendMessage(message, new MovingJoystick { joystickName = name, joystickAxis = axis });
	}
}
