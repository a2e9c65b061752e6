/// <summary>
/// 圆形
/// The circle is centred on the body position; PhysicsWorld reads Body.Pos and Radius at each
/// check.
///</summary>
public class CircleShape : BaseShape {

	float radius;

	public CircleShape(PhysicsBody body,ShapeInfo info) {
		this.body = body;
		this.shapeType = ShapeType.Circle;
		this.offsetPos = new UnityEngine.Vector2 (info.offsetX ,info.offsetY);
		this.maskBit = info.maskBit;
		this.categoryBit = info.categoryBit;
		this.isTrigger = info.isTrigger;
		this.canCross = info.canCross;
		this.canCross2 = info.canCross2;
		this.canCross3 = info.canCross3;
		radius = info.radius;
	}

	public float Radius {
		get {
			return radius;
		}
	}

	public override void update() {
		// Nothing is kept in world coordinates, so a move needs no refresh.
	}

}
