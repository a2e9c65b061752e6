using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物体
/// A body of PhysicsWorld. Pos is its centre in map units and Velocity is in units per second;
/// one world step is 1/60 s. SPos and SVelocity are the shadow copy that the trial move works on.
///</summary>
public class PhysicsBody {

	/// <summary>
	/// Ids count up from 1 over the whole run and are never reused, so each body has its own key
	/// in PhysicsWorld.Bodys.
	/// </summary>
	static int idCount = 0;

	int id;
	GameObject mGameObject;
	IPhysicsEvent eventDispter;
	bool isStatic;
	bool active = true; //新建即参与碰撞
	bool reCheck;

	Vector2 pos;
	Vector2 velocity;
	Vector2 sPos; //尝试性坐标
	Vector2 sVelocity;
	float width;
	float height;

	/// <summary>
	/// Multiplies PhysicsWorld.Gravity. 0 by default: the map is seen from above, so nothing falls
	/// unless it is given a scale.
	/// </summary>
	float gravitySacel = 0;

	List<BaseShape> shapes;

	/// <summary>
	/// Bodies this one is touching, by id. Kept only while it has an EventDispter.
	/// </summary>
	Dictionary<int, PhysicsBody> collideBodys;

	/// <summary>
	/// The position last written to the GameObject by updateGameObject.
	/// </summary>
	Vector2 gameObjectPos;

	public PhysicsBody() {
		idCount++;
		id = idCount;
		shapes = new List<BaseShape> ();
		collideBodys = new Dictionary<int, PhysicsBody> ();
	}

	public int Id {
		get {
			return id;
		}
	}

	public GameObject MGameObject {
		get {
			return mGameObject;
		}set {
			mGameObject = value;
		}
	}

	public IPhysicsEvent EventDispter {
		get {
			return eventDispter;
		}set {
			eventDispter = value;
		}
	}

	/// <summary>
	/// Static bodies never move by themselves; they are only hit by moving ones.
	/// </summary>
	public bool IsStatic {
		get {
			return isStatic;
		}set {
			isStatic = value;
		}
	}

	public bool Active {
		get {
			return active;
		}set {
			active = value;
		}
	}

	public bool ReCheck {
		get {
			return reCheck;
		}set {
			reCheck = value;
		}
	}

	public Vector2 Pos {
		get {
			return pos;
		}set {
			pos = value;
			updateShapes ();
		}
	}

	public Vector2 Velocity {
		get {
			return velocity;
		}set {
			velocity = value;
		}
	}

	public Vector2 SPos {
		get {
			return sPos;
		}set {
			sPos = value;
		}
	}

	public Vector2 SVelocity {
		get {
			return sVelocity;
		}set {
			sVelocity = value;
		}
	}

	public float Width {
		get {
			return width;
		}set {
			width = value;
		}
	}

	public float Height {
		get {
			return height;
		}set {
			height = value;
		}
	}

	public float GravitySacel {
		get {
			return gravitySacel;
		}set {
			gravitySacel = value;
		}
	}

	public List<BaseShape> Shapes {
		get {
			return shapes;
		}
	}

	public Dictionary<int, PhysicsBody> CollideBodys {
		get {
			return collideBodys;
		}
	}

	/// <summary>
	/// 创建形状
	/// Set Pos first: a shape places itself from the body position.
	/// </summary>
	public void createShape(ShapeInfo info) {
		BaseShape shape;
		switch (info.type) {
			case ShapeType.Circle:
				shape = new CircleShape (this, info);
				break;
			case ShapeType.Line:
				shape = new LineShape (this, info);
				break;
			default:
				shape = new RectShape (this, info);
				break;
		}
		shapes.Add (shape);
	}

	// X方向移动一帧
	public void updateX() {
		pos.x += velocity.x / 60f;
		updateShapes ();
	}

	// Y方向移动一帧，先加重力
	public void updateY() {
		velocity.y += PhysicsWorld.Gravity * gravitySacel / 60f;
		pos.y += velocity.y / 60f;
		updateShapes ();
	}

	/// <summary>
	/// 尝试性移动
	/// Moves the shadow copy one step on from the real position and velocity, then lets
	/// PhysicsWorld correct it against the ground. Pos, Velocity and contacts are not touched.
	/// </summary>
	public void tryUpdate() {
		sPos = pos;
		sVelocity = velocity;
		sVelocity.y += PhysicsWorld.Gravity * gravitySacel / 60f;
		sPos.x += sVelocity.x / 60f;
		sPos.y += sVelocity.y / 60f;
		PhysicsWorld.Instance.collisionTryCheck (this);
	}

	/// <summary>
	/// 同步GameObject
	/// Writes Pos to the GameObject when the body has moved since the last write, or always when
	/// isForce. A body standing still leaves the GameObject where its owner has drawn it.
	/// </summary>
	public void updateGameObject(bool isForce) {
		if (mGameObject == null) {
			return;
		}
		if (isForce || pos.x != gameObjectPos.x || pos.y != gameObjectPos.y) {
			gameObjectPos = pos;
			mGameObject.transform.position = pos;
		}
	}

	// 尝试性坐标同步到GameObject
	public void updateSGameObject() {
		if (mGameObject == null) {
			return;
		}
		mGameObject.transform.position = sPos;
	}

	/// <summary>
	/// 销毁
	/// The body stops taking part in checks; with isRemove it also leaves PhysicsWorld.Bodys.
	/// </summary>
	public void destory(bool isRemove) {
		active = false;
		if (isRemove) {
			PhysicsWorld.Instance.Bodys.Remove (id);
		}
	}

	void updateShapes() {
		for (int i = 0; i < shapes.Count; i++) {
			shapes[i].update ();
		}
	}
}
