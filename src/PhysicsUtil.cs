using UnityEngine;

/// <summary>
/// 几何工具
/// Segment and circle tests for PhysicsWorld. Segment ends count as part of the segment.
/// </summary>
public class PhysicsUtil {

	/// <summary>
	/// 求线段ab与线段cd的交点
	/// Writes the crossing point into crossPoint and returns true when the two segments cross.
	/// Parallel segments, collinear ones included, give false and leave crossPoint alone. For
	/// example, (0,0)-(4,0) against (1,-1)-(1,3) gives (1,0).
	/// </summary>
	public static bool GetCrossPoint(Vector2 a, Vector2 b, Vector2 c, Vector2 d, ref Vector2 crossPoint) {
		float rx = b.x - a.x;
		float ry = b.y - a.y;
		float sx = d.x - c.x;
		float sy = d.y - c.y;
		float denom = rx * sy - ry * sx;
		if (Mathf.Abs (denom) < 0.000001f) {
			return false;
		}
		float acx = c.x - a.x;
		float acy = c.y - a.y;
		// t runs along ab and u along cd; both must lie in 0..1 for the crossing to be on the two
		// segments.
		float t = (acx * sy - acy * sx) / denom;
		float u = (acx * ry - acy * rx) / denom;
		if (t < 0 || t > 1 || u < 0 || u > 1) {
			return false;
		}
		crossPoint.x = a.x + t * rx;
		crossPoint.y = a.y + t * ry;
		return true;
	}

	/// <summary>
	/// 线段ab与线段cd是否相交
	/// Touching ends and overlapping collinear segments count as crossing.
	/// </summary>
	public static bool IsLineSegmentIntersect(Vector2 a, Vector2 b, Vector2 c, Vector2 d) {
		float d1 = cross (c, d, a);
		float d2 = cross (c, d, b);
		float d3 = cross (a, b, c);
		float d4 = cross (a, b, d);
		// Each segment's ends lie on opposite sides of the other's line.
		if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) {
			return true;
		}
		// An end lying on the other segment.
		if (d1 == 0 && onSegment (c, d, a)) {
			return true;
		}
		if (d2 == 0 && onSegment (c, d, b)) {
			return true;
		}
		if (d3 == 0 && onSegment (a, b, c)) {
			return true;
		}
		if (d4 == 0 && onSegment (a, b, d)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 圆与线段是否相交
	/// True when the nearest point of segment p1-p2 is within r of center; a segment wholly inside
	/// the circle counts too. For example, centre (0,0) with r 1 meets (-2,1)-(2,1) but not
	/// (-2,1.5)-(2,1.5).
	/// </summary>
	public static bool IsCircleIntersectLineSeg(Vector2 center, float r, Vector2 p1, Vector2 p2) {
		float dx = p2.x - p1.x;
		float dy = p2.y - p1.y;
		float lenSq = dx * dx + dy * dy;
		// Projection of the centre onto the segment, clamped to its ends.
		float t = 0;
		if (lenSq > 0) {
			t = ((center.x - p1.x) * dx + (center.y - p1.y) * dy) / lenSq;
			if (t < 0) {
				t = 0;
			} else if (t > 1) {
				t = 1;
			}
		}
		float nx = p1.x + t * dx - center.x;
		float ny = p1.y + t * dy - center.y;
		return nx * nx + ny * ny <= r * r;
	}

	// 点p在直线ab的哪一侧: >0 左侧, <0 右侧, 0 在线上
	static float cross(Vector2 a, Vector2 b, Vector2 p) {
		return (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
	}

	// 已知p在直线ab上，判断p是否在线段ab的范围内
	static bool onSegment(Vector2 a, Vector2 b, Vector2 p) {
		return Mathf.Min (a.x, b.x) <= p.x && p.x <= Mathf.Max (a.x, b.x) &&
			Mathf.Min (a.y, b.y) <= p.y && p.y <= Mathf.Max (a.y, b.y);
	}
}
