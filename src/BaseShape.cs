using UnityEngine;

/// <summary>
/// 形状基类
/// A shape belongs to one body and sits at offsetPos from the body position. categoryBit is what
/// the shape is, maskBit what it collides with; a pair is tested only when each side's mask holds
/// the other's category.
///</summary>
public abstract class BaseShape {

	protected PhysicsBody body;
	protected ShapeType shapeType;
	protected Vector2 offsetPos; //相对body的偏移
	protected int maskBit;
	protected int categoryBit;
	protected bool isTrigger; //只通知碰撞，不推开
	protected bool canCross; //可穿越
	protected bool canCross2;
	protected bool canCross3;

	public PhysicsBody Body {
		get {
			return body;
		}
	}

	public ShapeType MShapeType {
		get {
			return shapeType;
		}
	}

	public int MaskBit {
		get {
			return maskBit;
		}
	}

	public int CategoryBit {
		get {
			return categoryBit;
		}
	}

	public bool IsTrigger {
		get {
			return isTrigger;
		}
	}

	public bool CanCross {
		get {
			return canCross;
		}set {
			canCross = value;
		}
	}

	public bool CanCross3 {
		get {
			return canCross3;
		}set {
			canCross3 = value;
		}
	}

	/// <summary>
	/// Called by the body each time its position changes, so a shape that keeps world values can
	/// refresh them.
	/// </summary>
	public abstract void update();
}
