/*
 * Flies a thrown sprite along a quadratic Bezier arc toward a target for either a prop or a bomb.
 * init picks the start point and speed from the battle type and throw distance, then derives the
 * control point from the start-to-end vector. The caller then calls mUpdate each frame: it
 * advances the curve parameter, grows the scale toward 1, and once the sprite is within Speed/2 of
 * the end on both axes, snaps to the end, sets the sorting order and clears stopEat through
 * setStopEat.
 */
using System;
using UnityEngine;

public class paowuxian : MonoBehaviour
{

	public float Speed = 2f; // 投掷物运动的速度      
	//投掷物体的起点位置
	public Vector3 m_StartPoint;
	public Vector3 m_EndPoint; //投掷物体的终点位置
	public Vector3 m_ContorlPoint; //控制点的位置
	/// <summary>
	/// Bounds the control offset: x between m_MaxDistance/10 and m_MaxDistance/2, y between
	/// m_MaxDistance/m_MaxDistance2 and m_MaxDistance.
	/// </summary>
	public float m_MaxDistance = 2f; //物体距离基准线最远的距离，控制曲线的抛物线率
	private float m_MaxDistance2 = 2f; //曲线的左移右移，会造成曲线的偏移
	/// <summary>
	/// Added to the scale on each step, up to 1.
	/// </summary>
	private float m_scale = 0.07f; //投掷物体由远及近地运动的大小变化比例
	/// <summary>
	/// Curve parameter t, advanced by deltaTime * Speed.
	/// </summary>
	private float m_StartTime = 0f; //投掷物体起始的时刻

	//自定义贝塞尔曲线
	private float x;
	private float y;


	PropController owner;
	BombController owner2;
	void Start ()
	{

	}
	public void init(PropController _prop,Vector3 startPos, Vector3 endPos,BombController _bomb=null){
		//生成点是整的位置
		startPos.x=Convert.ToInt32(startPos.x);
		startPos.y=Convert.ToInt32(startPos.y);
		if (Constant.battleType != protocol.BATTLE_TYPE.FOOTBALL) {
			//距离多远才有效果
			if(Vector3.Distance(startPos,endPos)>9 || Vector3.Distance(startPos,endPos)<=4){
				float _x=startPos.x;
				if(startPos.x>endPos.x){
					_x=Math.Min(endPos.x+1,Constant.MapWidth-1);
				}
				else{
					_x=Math.Min(endPos.x+1,Constant.MapWidth-1);				
				}
				float _y=Math.Min(endPos.y+1,Constant.MapHeight-1);
				startPos=new Vector3(_x,_y,0);
				Speed=2.3f;
			}
			//取中间的位置，距离也可以控制
			else{
				startPos=GetBetweenPoint(startPos,endPos,0.5f);
			}
		} else {
			//抹平差异
			m_MaxDistance2=2f; //上右
			m_MaxDistance=10; //左下
			Speed=1.5f;
		}




		transform.position = new Vector2(startPos.x, startPos.y);
		m_StartPoint = transform.position;
		m_EndPoint = endPos;

		owner=_prop;
		owner2=_bomb;

		Vector3 c=m_EndPoint - m_StartPoint;
		// With the defaults 2 and 2 and an offset c=(3,0): x = max(0.2, min(3,1)) = 1 and y =
		// max(1, min(0,2)) = 1, so the control point is start+(1,1).
		x = Mathf.Max (m_MaxDistance / 10, Mathf.Min (c.x,m_MaxDistance /2));
		y = Mathf.Max (m_MaxDistance /m_MaxDistance2, Mathf.Min (c.y ,m_MaxDistance));

		transform.rotation = Quaternion.Euler (new Vector3 (transform.rotation.eulerAngles.x, 0, 0));
		m_ContorlPoint = m_StartPoint + new Vector3 (x, y, 0);
	}
	/// <summary>
	/// Returns the point percent of the way from start to end; if start equals end, the direction
	/// is zero and start is returned.
	/// </summary>
	Vector3 GetBetweenPoint(Vector3 start,Vector3 end,float percent){     
		Vector3 v= (end - start).normalized;
		float d= Vector3.Distance (start,end);
		return v * (d * percent) + start;
	}


	/// <summary>
	/// The bomb takes precedence when one was passed to init.
	/// </summary>
	public void setStopEat(){
		if(owner2){
			owner2.stopEat=false;
		}
		else{
			owner.stopEat = false;
		}
	}
	public void mUpdate(float deltaTime){
		//当前点的更新
		GeneratingCurve(deltaTime);
		// Arrival tolerance is Speed/2 per axis, so at Speed 2 the sprite counts as arrived within
		// 1 unit.
		if (Mathf.Abs(transform.position.x - m_EndPoint.x) <= Speed/2) {
			if (Mathf.Abs(transform.position.y - m_EndPoint.y) <= Speed/2) {
				//传送间距离时，精度不够，要和Refresh中对齐
				int _sorderLayer=(Constant.MapHeight-Convert.ToInt32 (m_EndPoint.y))*Constant.maxMapXi +Convert.ToInt32(m_EndPoint.x);
				GetComponent<SpriteRenderer> ().sortingOrder = _sorderLayer;
				transform.localScale=new Vector3(1,1,1);
				//位置要对其
				transform.position=new Vector2 (m_EndPoint.x,m_EndPoint.y);
				setStopEat();
			}

		}
	}
	//贝塞尔曲线计算公式
	//P = (1-t) * (1-t) * startPoint + 2 * t * (1-t) * controlPoint + t * t * endPoint


	private Vector3 CalculateCubicBezierPoint(float t, Vector3 startPoint, Vector3 endPoint, Vector3 controlPoint)
	{
		Vector3 Position;
		//计算贝塞尔曲线公式
		Position.x = t * t * (endPoint.x - 2 * controlPoint.x + startPoint.x) + startPoint.x + 2 * t * (controlPoint.x - startPoint.x);
		Position.y = t * t * (endPoint.y - 2 * controlPoint.y + startPoint.y) + startPoint.y + 2 * t * (controlPoint.y - startPoint.y);
		Position.z = t * t * (endPoint.z - 2 * controlPoint.z + startPoint.z) + startPoint.z + 2 * t * (controlPoint.z - startPoint.z);

		return Position;
	}

	//生成曲线路径
	void GeneratingCurve(float deltaTime)
	{
		//当前点
		Vector3 ps = CalculateCubicBezierPoint(m_StartTime, m_StartPoint, m_EndPoint, m_ContorlPoint);
		//下一个点，递增时间，偏移位置
		Vector3 pe = CalculateCubicBezierPoint(m_StartTime += deltaTime * Speed, m_StartPoint, m_EndPoint, m_ContorlPoint);


		// Snaps each axis to the end once it is within Speed/2.
		if (Mathf.Abs(pe.x - m_EndPoint.x) <= Speed/2) {
			pe.x=m_EndPoint.x;
		}
		if (Mathf.Abs(pe.y - m_EndPoint.y) <= Speed/2) {
			pe.y=m_EndPoint.y;
		}
		//缩放更新，当前缩放值+最小缩放值
				float _scale = transform.localScale.x;
				_scale = Math.Min (_scale + m_scale, 1);
				transform.localScale = new Vector3 (_scale, _scale, _scale);
		//位置更新
		transform.position = pe;

	}
}
