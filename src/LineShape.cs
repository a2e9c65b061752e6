using UnityEngine;

/// <summary>
/// 线段
///</summary>
public class LineShape : BaseShape {

	/// <summary>
	/// The two ends relative to the body position plus offsetPos, from offsetXp1/offsetYp1 and
	/// offsetXp2/offsetYp2.
	/// </summary>
	Vector2 p1Offset; //这个是相对坐标
	Vector2 p2Offset;

	/// <summary>
	/// World ends, refreshed by update whenever the body moves.
	/// </summary>
	Vector2 point1; //这个是绝对坐标
	Vector2 point2;

	public LineShape(PhysicsBody body,ShapeInfo info) {
		this.body = body;
		this.shapeType = ShapeType.Line;
		this.offsetPos = new Vector2 (info.offsetX ,info.offsetY);
		this.maskBit = info.maskBit;
		this.categoryBit = info.categoryBit;
		this.isTrigger = info.isTrigger;
		this.canCross = info.canCross;
		this.canCross2 = info.canCross2;
		this.canCross3 = info.canCross3;

		p1Offset = new Vector2 (info.offsetXp1, info.offsetYp1);
		p2Offset = new Vector2 (info.offsetXp2, info.offsetYp2);
		update ();
	}

	public Vector2 getPoint1() {
		return point1;
	}

	public Vector2 getPoint2() {
		return point2;
	}

	public Vector3 getV3Point1() {
		return new Vector3 (point1.x, point1.y, 0);
	}

	public Vector3 getV3Point2() {
		return new Vector3 (point2.x, point2.y, 0);
	}

	public override void update() {
		// With Pos (10,5), offset (0,0), p1 (-2,0) and p2 (2,0) the line runs from (8,5) to (12,5).
		point1.x = body.Pos.x + this.offsetPos.x + p1Offset.x;
		point1.y = body.Pos.y + this.offsetPos.y + p1Offset.y;
		point2.x = body.Pos.x + this.offsetPos.x + p2Offset.x;
		point2.y = body.Pos.y + this.offsetPos.y + p2Offset.y;
	}

}
