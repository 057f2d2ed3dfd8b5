// Stand-in for the touch joystick package: the stick's position, set by whoever drives input.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public Vector2 position;
}
