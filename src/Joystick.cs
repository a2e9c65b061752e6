using UnityEngine;

/// <summary>
/// 摇杆
/// On-screen NGUI joystick. Pressing on it and dragging pulls away from its centre; the pull,
/// clamped to radius and scaled to -1..1 on each axis, is JoystickAxis. While it is held, each
/// mUpdate raises On_JoystickHolding; letting go centres it and raises On_JoystickMoveEnd. The
/// events are static, so listeners must remove themselves.
/// </summary>
public class Joystick : MonoBehaviour
{
	public delegate void JoystickEventHandler(Joystick joystick);

	public static event JoystickEventHandler On_JoystickHolding;
	public static event JoystickEventHandler On_JoystickMoveEnd;

	/// <summary>
	/// Pull at which an axis reaches 1, in the same units as the drag deltas; 80 as for the tap
	/// pad in BattleUIController2.
	/// </summary>
	public float radius = 80;

	bool isHolding;
	Vector2 pullPos; //相对中心的拉动
	Vector2 joystickAxis;

	public string JoystickName {
		get {
			return gameObject.name;
		}
	}

	public Vector2 JoystickAxis {
		get {
			return joystickAxis;
		}
	}

	/// <summary>
	/// True from press to release; while it is, the keyboard does not drive the hero.
	/// </summary>
	public bool IsHolding {
		get {
			return isHolding;
		}
	}

	void OnPress(bool isPressed)
	{
		isHolding = isPressed;
		pullPos = Vector2.zero;
		joystickAxis = Vector2.zero;
		if (!isPressed && On_JoystickMoveEnd != null) {
			On_JoystickMoveEnd(this);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (!isHolding) {
			return;
		}
		pullPos.x += delta.x;
		pullPos.y += delta.y;
		// A pull past the radius keeps its direction but is cut back to the radius, so the axis
		// never goes past 1.
		float dis = Mathf.Sqrt(pullPos.x * pullPos.x + pullPos.y * pullPos.y);
		if (dis > radius) {
			pullPos.x = pullPos.x * radius / dis;
			pullPos.y = pullPos.y * radius / dis;
		}
		joystickAxis = new Vector2(pullPos.x / radius, pullPos.y / radius);
	}

	/// <summary>
	/// Angle of the axis measured from straight up, clockwise positive: up 0, right 90, left -90,
	/// down 180. Radians unless inDegree.
	/// </summary>
	public float Axis2Angle(bool inDegree)
	{
		float angle = Mathf.Atan2(joystickAxis.x, joystickAxis.y);
		return inDegree ? angle * 57.29578f : angle;
	}

	// 每帧由AppDelegate驱动
	public void mUpdate()
	{
		if (isHolding && On_JoystickHolding != null) {
			On_JoystickHolding(this);
		}
	}
}
