/*
 * Axis-aligned rectangle collision shape attached to a PhysicsBody, centred on the body's position
 * plus a fixed offset. The constructor copies size, offset and collision flags from ShapeInfo. The
 * bound and corner getters recompute their results from the body's current position on every call,
 * so they follow the body without needing update. Each getter has a Pos form and an SPos form.
 * Both forms write into the same cached rect and corner fields instead of allocating new ones.
 */
using UnityEngine;

/// <summary>
/// 矩形
///</summary>
public class RectShape : BaseShape {

	Rect rect; //这个是相对坐标
	float width;
	float height;

	Vector2 lBottomPos; //这个是绝对坐标
	Vector2 lTopPos;
	Vector2 rBottomPos;
	Vector2 rTopPos;

	public RectShape(PhysicsBody body,ShapeInfo info) {
		this.body = body;
		this.shapeType = ShapeType.Rect;
		// x and y are the lower-left corner: the body position plus the offset, minus half the
		// size.
		rect = new Rect(body.Pos.x - info.width/2.0f + info.offsetX,body.Pos.y - info.height/2.0f + info.offsetY,info.width,info.height);
		width = info.width;
		height = info.height;
		this.offsetPos = new Vector2(info.offsetX ,info.offsetY);
		this.maskBit = info.maskBit;
		this.categoryBit = info.categoryBit;
		this.isTrigger = info.isTrigger;
		this.canCross = info.canCross;
		this.canCross2 = info.canCross2;
		this.canCross3 = info.canCross3;

		lBottomPos = new Vector2 ();
		lTopPos = new Vector2 ();
		rBottomPos = new Vector2 ();
		rTopPos = new Vector2 ();
	}

	/// <summary>
	/// Setting MRect replaces rect only. The width and height fields, which the getters use, keep
	/// their old values.
	/// </summary>
	public Rect MRect {
		get {
			return rect;
		}set {
			rect = value;
		}
	}

	public float Width {
		get {
			return width;
		}set {
			// Writes the new width into rect too, so MRect shows it before the next getBoundRect
			// call.
			width = value;
			rect.width = value;
		}
	}

	public float Height {
		get {
			return height;
		}set {
			height = value;
			rect.height = value;
		}
	}
		
	// 相对位置
	public Rect getBoundRect() {
		// Example: Pos (10,4), offset (1,0), width 4 and height 2 give x = 10+1-2 = 9 and y =
		// 4+0-1 = 3. getRTopPos then gives (13,5).
		rect.x = body.Pos.x + this.offsetPos.x - width / 2.0f;
		rect.y = body.Pos.y + this.offsetPos.y - height / 2.0f;
		return rect;
	}

	public Vector2 getLBottomPos() {
		lBottomPos.x = body.Pos.x + this.offsetPos.x - width / 2.0f;
		lBottomPos.y = body.Pos.y + this.offsetPos.y - height / 2.0f;
		return lBottomPos;
	}

	public Vector2 getRBottomPos() {
		rBottomPos.x = body.Pos.x + this.offsetPos.x + width / 2.0f;
		rBottomPos.y = body.Pos.y + this.offsetPos.y - height / 2.0f;
		return rBottomPos;
	}

	public Vector2 getLTopPos() {
		lTopPos.x = body.Pos.x + this.offsetPos.x - width / 2.0f;
		lTopPos.y = body.Pos.y + this.offsetPos.y + height / 2.0f;
		return lTopPos;
	}

	public Vector2 getRTopPos() {
		rTopPos.x = body.Pos.x + this.offsetPos.x + width / 2.0f;
		rTopPos.y = body.Pos.y + this.offsetPos.y + height / 2.0f;
		return rTopPos;
	}

	// 世界坐标位置
	public Rect getBoundRectS() {
		// Same arithmetic using SPos. Because rect is shared, whichever form ran last decides what
		// MRect returns.
		rect.x = body.SPos.x + this.offsetPos.x - width / 2.0f;
		rect.y = body.SPos.y + this.offsetPos.y - height / 2.0f;
		return rect;
	}

	public Vector2 getLBottomPosS() {
		lBottomPos.x = body.SPos.x + this.offsetPos.x - width / 2.0f;
		lBottomPos.y = body.SPos.y + this.offsetPos.y - height / 2.0f;
		return lBottomPos;
	}

	public Vector2 getRBottomPosS() {
		rBottomPos.x = body.SPos.x + this.offsetPos.x + width / 2.0f;
		rBottomPos.y = body.SPos.y + this.offsetPos.y - height / 2.0f;
		return rBottomPos;
	}

	public Vector2 getLTopPosS() {
		lTopPos.x = body.SPos.x + this.offsetPos.x - width / 2.0f;
		lTopPos.y = body.SPos.y + this.offsetPos.y + height / 2.0f;
		return lTopPos;
	}

	public Vector2 getRTopPosS() {
		rTopPos.x = body.SPos.x + this.offsetPos.x + width / 2.0f;
		rTopPos.y = body.SPos.y + this.offsetPos.y + height / 2.0f;
		return rTopPos;
	}

	public override void update() {
	}

}
