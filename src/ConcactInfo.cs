/// <summary>
/// 碰撞信息
/// Handed to IPhysicsEvent listeners. Body1 is the body that ran the check, Body2 the one it met.
///</summary>
public class ConcactInfo {

	PhysicsBody body1;
	PhysicsBody body2;

	/// <summary>
	/// 1 touching, 0 separated.
	/// </summary>
	int type;

	/// <summary>
	/// The push that solved the contact: 1 up, 2 down, 3 right, 4 left, 0 none.
	/// </summary>
	int dir;

	public PhysicsBody Body1 {
		get {
			return body1;
		}set {
			body1 = value;
		}
	}

	public PhysicsBody Body2 {
		get {
			return body2;
		}set {
			body2 = value;
		}
	}

	public int Type {
		get {
			return type;
		}set {
			type = value;
		}
	}

	public int Dir {
		get {
			return dir;
		}set {
			dir = value;
		}
	}
}
