/*
 * Per-hero helper for a HeroController. It draws the hero's overlays: the crown, the local
 * player's marker arrow, a direction sprite and a floating score label. It also runs a spring jump
 * across blocking cells and slides a blocked hero around corners, and it keeps the hero's in-match
 * counters, score and score rank. mUpdate must be called once per frame; it moves the jump target
 * that useTanHuang/TanHuangHelper store in mbPropPoint and the sidestep targets it writes to
 * samePos/samePos2 for phMove1/phMove2. The counters are stored as strings made by
 * Constant.enSecretByNum, and every read decodes them again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
public class HeroHelper1 
{
	public HeroController owner;
	public HeroPropHelper propHelper;
	GameObject heroActionObj;
	public int DeadTimes = 0; //死亡次数
	public int KillNum = 0;  //击杀次数
	public int CaptiveNum = 0;  //俘虏次数
	public int KillBoxNum = 0;  //破箱次数
	public int GetPropNum = 0;  //获取道具次数
	public int LSkillNum = 0;  //大招次数

	/// <summary>
	/// Encoded counter values. The get and add methods read only these strings, so the int fields
	/// above are copies refreshed on each add.
	/// </summary>
	public string deadTimesStr = string.Empty;
	public string killNumStr = string.Empty;
	public string CaptiveNumStr = string.Empty;
	public string KillBoxNumStr = string.Empty;
	public string GetPropNumStr = string.Empty;
	public string LSkillNumStr = string.Empty;
	public int myBombNum = 0;

	public int ScoreNum = 0;  //玩家X云海战局中累计获取积分（局内）
	public int ScoreRank = 0;  //玩家在云海战局中获取积分累计第X名（局内）
	public int RankNum = 0;   //玩家X段位等级（局外）
	public int RankNum2 = 0;   //玩家X段位等级（局外）
	/// <summary>
	/// Cell where the current spring jump started; a horizontal jump uses it to decide whether the
	/// arc is still rising.
	/// </summary>
	Vector2 oldStartPoint = new Vector2(0, 0);
	/// <summary>
	/// Target cell of the current spring jump; (0,0) means no jump is under way, which is how
	/// mUpdate and useTanHuang test for one.
	/// </summary>
	Vector2 mbPropPoint = new Vector2(0, 0);
	/// <summary>
	/// Frames since the jump started; after 60 the hero is forced onto the target.
	/// </summary>
	int mbPropMoveTimes = 0;
	/// <summary>
	/// Facing at jump start (1/-1 horizontal, 2/-2 vertical, 0 when idle); TanHuangHelper will not
	/// start a new jump while it is nonzero.
	/// </summary>
	int mbPropFace =0;
	/// <summary>
	/// Position at the previous mUpdate, compared to two decimals to detect a blocked hero; set to
	/// -1 while the hero is not moving.
	/// </summary>
	float oldPosX = 0;
	float oldPosY = 0;
	/// <summary>
	/// Consecutive frames a horizontal move made no progress; moveSameTimes3 counts the same for
	/// vertical moves.
	/// </summary>
	public int moveSameTimes = 0;
	public int moveSameTimes3 = 0;
	/// <summary>
	/// Sidestep target for phMove1 (horizontal moves) and, below, for phMove2 (vertical moves);
	/// (-1,-1) means none pending.
	/// </summary>
	public Vector2 samePos = new Vector2(-1, -1);
	public Vector2 samePos2 = new Vector2(-1, -1);
	bool HeroJTMoveFaceBool;
	GameObject jtImage;
	GameObject faceSprite;
	SpriteRenderer huangguanSpriteObj;
	GameObject huangguangObj;
	public Transform addScoreObj;
	public Transform nameCanvasTransform;
	public int uiSortId1 = 0;
	public int uiSortId2 = 0;
	/// <summary>
	/// Largest off-axis distance from a cell line at which a blocked hero is slid around a corner;
	/// kMoveXi2 is the tighter limit used when the blocker is a bomb.
	/// </summary>
	float kMoveXi = 0.8f;
	float kMoveXi2 = 0.7f;
	/// <summary>
	/// Score gained by the local player in ONE_VS_ALL since the label was last shown;
	/// setAddScoreLabel resets it.
	/// </summary>
	public int OneVOneAddScore = 0;
	/// <summary>
	/// Looks up the hero's child objects by path, so the hero must have canvas, canvas/huangguan,
	/// canvas/addScore, jtSprite and faceSprite children. huangguangObj and nameCanvasTransform are
	/// assigned before setHuangGuanShow, which uses both. The arrow is shown only on the local
	/// player's hero. In runModel 2 both corner thresholds drop by 0.1.
	/// </summary>
	public HeroHelper1(HeroController _owner)
	{
		owner = _owner;
		propHelper = _owner.propHelper;
		heroActionObj = _owner.heroActionObj;
		huangguangObj = _owner.transform.Find("canvas/huangguan").gameObject;
		huangguanSpriteObj = huangguangObj.GetComponent<SpriteRenderer>();
		nameCanvasTransform = owner.transform.Find("canvas").transform;
		huangguanSpriteObj.sortingOrder = 3000;
		setHuangGuanShow(false);
		jtImage = _owner.transform.Find("jtSprite").gameObject;
		if (Constant.UId != owner.Uid)
		{
			setJTImageShow(false);
		}
		else
		{
			setJTImageShow(true);
		}

		addScoreObj = _owner.transform.Find("canvas/addScore");
		addScoreObj.gameObject.SetActive(false);

		faceSprite = _owner.transform.Find("faceSprite").gameObject;
		reloadFaceSprite();
		samePos = new Vector2(-1, -1);
		samePos2 = new Vector2(-1, -1);

		if (Constant.runModel == 2)
		{
			 kMoveXi = 0.7f;
			 kMoveXi2 = 0.6f;
		}
	}
	
	public void init()
	{

	}

	public void setSortLayer(int sortVal)
	{
	}

	/// <summary>
	/// Shows or hides the hero object. Every request is ignored during the revive countdown.
	/// Showing is also refused while the zombie death countdown runs, and unless propHelper.hide is
	/// set. The HY display follows: it is shown only when the hero is being shown and its isShow is
	/// set, and hidden otherwise.
	/// </summary>
	public void setHeroActive(bool _bool)
	{
		if (owner.ifReviveDownTime)
		{
			return;
		}
		if (_bool && owner._modelZombieHelper.deadDownTimeFrame > 0)
		{
			return;
		}
		if (_bool && !owner.propHelper.hide)
		{
			return;
		}
		owner.gameObject.SetActive(_bool);
		if (_bool && owner._heroHYHelper.isShow)
		{
			owner._heroHYHelper.setHYShow(true);
		} else
		{
			owner._heroHYHelper.setHYShow(false);
		}
	}

	/// <summary>
	/// 0 means the sprite is hidden; keeping the last direction stops the sprite from being posed
	/// again while the direction stays the same.
	/// </summary>
	int lastShowMoveFace = 0; //上次显示的移动方向4个方向
	/// <summary>
	/// Poses the direction sprite only in runModel 2, for the local player's hero while it moves.
	/// faceDir 2 is up (rotated 90, placed at (0,2)), -2 is down (-90, (0,-0.5)), 1 is right (0,
	/// (1,0.5)) and -1 is left (180, (-1,0.5)). In every other case the sprite is hidden.
	/// </summary>
	public void reloadFaceSprite()
	{
		if (Constant.runModel != 2 || owner.Uid != Constant.UId || !owner.isMoving())
		{
			lastShowMoveFace = 0;
			faceSprite.SetActive(false);
			return;
		}
		int faceDir = owner.faceDir;
		if(owner.isMoving())
		{
			if (lastShowMoveFace != faceDir)
			{
				faceSprite.SetActive(true);
				float len = 1;
				if (faceDir == 2)
				{
					faceSprite.transform.rotation = Quaternion.Euler(0, 0, 90);
					faceSprite.transform.localPosition = new Vector2(0, len * 2);
				}
				else if (faceDir == -2)
				{
					faceSprite.transform.rotation = Quaternion.Euler(0, 0, -90);
					faceSprite.transform.localPosition = new Vector2(0, -len / 2);
				}
				else if (faceDir == 1)
				{
					faceSprite.transform.rotation = Quaternion.Euler(0, 0, 0);
					faceSprite.transform.localPosition = new Vector2(len, 0.5f);
				}
				else if (faceDir == -1)
				{
					faceSprite.transform.rotation = Quaternion.Euler(0, 0, 180);
					faceSprite.transform.localPosition = new Vector2(-len, 0.5f);
				}
				lastShowMoveFace = faceDir;
			}
		} else
		{
			lastShowMoveFace = 0;
			faceSprite.SetActive(false);
		}

	}

	public void setJTImageShow(bool _bool)
	{
		jtImage.SetActive(_bool);
	}
	/// <summary>
	/// Per-frame driver. It returns at once for a dead hero. Otherwise it runs, in order: the
	/// spring jump, the AI, horizontal then vertical blocked-move handling, the reset of the stored
	/// position, and a direction-sprite refresh on even frames.
	/// </summary>
	public void mUpdate(float _deltatime)
	{
		if (!owner.alive)
		{
			return;
		}
		// A jump is under way, so the hero is moved along its arc rather than by input.
		if (mbPropPoint.x > 0 || mbPropPoint.y > 0)
		{

			// Only the first jump frame starts the jump animation.
			if (mbPropMoveTimes == 0)
			{
				owner.setJumpAnimator();
			}
			mbPropMoveTimes++;
			// Each frame the hero advances 0.1 along the jump and drifts 0.05 across it to form
			// the arc.
			float nextMoveLen = 0.1f;
			float sideMoveLen = 0.05f;
			float px = 0;
			float py = 0;
			if (mbPropFace == 1 || mbPropFace == -1)
			{
				int faceX = mbPropFace > 0 ? 1 : -1;
				px = owner.MBody.Pos.x + nextMoveLen * faceX;
				// The arc rises during the first half of the horizontal distance and falls after
				// it. Example: start x=3, target x=6; the hero rises while the next x is within
				// 1.5 of 3, then descends. It rises only while it is within 2 of the start row.
				if (Math.Abs(oldStartPoint.x - px) < Math.Abs(oldStartPoint.x - mbPropPoint.x) / 2)
				{
					if (Math.Abs(owner.MBody.Pos.y - oldStartPoint.y) < 2)//增加Y 值修正
					{
						py = owner.MBody.Pos.y + sideMoveLen; 
					} 
					else
					{
						py = owner.MBody.Pos.y - sideMoveLen;
					}
				}
				else
				{
					py = owner.MBody.Pos.y - sideMoveLen;
				}

				// Landing happens once the hero passes the target, drops below its row, or exceeds
				// 60 frames. The hero snaps to the target, the target cell locked by
				// TanHuangHelper is released, invincibility ends, and the jump state clears.
				if ((px >= mbPropPoint.x && mbPropFace == 1) //传送点到了
					|| (px <= mbPropPoint.x && mbPropFace == -1)
					|| py < mbPropPoint.y || mbPropMoveTimes > 60)
				{
					px = mbPropPoint.x;
					py = mbPropPoint.y;


					SingtonMgr.mapFactory.MapPointList[(int)mbPropPoint.x, (int)mbPropPoint.y].setIfCanMove(true);

					mbPropPoint = new Vector2(0, 0);
					owner.setwudiState(false);
					mbPropFace = 0;
					owner.setStopAnmator(0);
				}
			}
			else if (mbPropFace == 2 || mbPropFace == -2)
			{
				// A vertical jump first moves 0.03 per frame against its direction for 10 frames,
				// then 0.1 per frame toward the target, with x held on the target column.
				int sideMove = mbPropFace > 0 ? 1 : -1;
				if (mbPropMoveTimes <= 10)
				{
					py = owner.MBody.Pos.y - (0.03f * sideMove);
				}
				else
				{
					py = owner.MBody.Pos.y + (nextMoveLen * sideMove);
				}


				px = mbPropPoint.x;

				if ((py >= mbPropPoint.y && mbPropFace == 2) //传送点到了
					|| (py <= mbPropPoint.y && mbPropFace == -2)
					|| mbPropMoveTimes > 60)
				{
					py = mbPropPoint.y;
					px = mbPropPoint.x;
					SingtonMgr.mapFactory.MapPointList[(int)mbPropPoint.x, (int)mbPropPoint.y].setIfCanMove(true);

					mbPropPoint = new Vector2(0, 0);
					owner.setwudiState(false);
					mbPropFace = 0;
					owner.setStopAnmator(0);
				}
			}

			// Ordinary movement is cancelled and stopHeroMove is set so player input does not
			// fight the jump.
			if (owner.isMoving())
			{
				owner.resetXYSpeed(false);
			}
			owner.stopHeroMove = true;
			owner.updatePos(px, py);
		}
		else
		{
			// With no jump under way, the facing is cleared and normal movement is allowed again.
			mbPropFace = 0;
			owner.stopHeroMove = false;
		}
		{
			// The AI starts only more than 10 frames after the battle's start frame.
			if (owner.aiModel && owner.ai != null && owner._alive && AppDelegate.curFrame > AppDelegate.startFrame+10)
			{
				owner.ai.mUpdate(_deltatime);
			}
		}
		// Position after the jump step, before any sidestep this frame; it is compared with last
		// frame's position.
		float oPosX = owner.MBody.Pos.x;
		float oPosY = owner.MBody.Pos.y;
		// A pending sidestep takes priority over detecting a new block.
		if (samePos.x != -1 || samePos.y != -1)
		{
			phMove1();
		}
		else
		if (owner.moving)
		{
			// Positions are compared as two-decimal strings, so 3.004 and 3.001 both read "3.00"
			// and count as no progress.
			if (oldPosX.ToString("f2") == oPosX.ToString("f2")
				&& oldPosY.ToString("f2") == oPosY.ToString("f2"))
			{
				// Acts on the second blocked frame, then only on frames divisible by 30.
				if (moveSameTimes > 0)
				{
					if (moveSameTimes == 1 || AppDelegate.curFrame % 30 == 0)
					{
						// ox is the column ahead; oyl and oyh are the two rows the hero straddles.
						// Example: oldPos (4.2, 2.3) moving right gives ox=5, oyl=2, oyh=3, and
						// sidestep targets (4,2) and (4,3); moving left gives ox=3, with the same
						// targets.
						int ox = Convert.ToInt32(Math.Floor(oldPosX) + (owner.movingDir == -1 ? -1 : 1));
						int oyl = Convert.ToInt32(Math.Floor(oldPosY));
						int oyh = Convert.ToInt32(Math.Ceiling(oldPosY));
						Vector2 skipToHeroPosL = new Vector2(ox + (owner.movingDir == -1 ? 1 : -1), oyl);
						Vector2 skipToHeroPosH = new Vector2(ox + (owner.movingDir == -1 ? 1 : -1), oyh);

						int nextTyIdL = Constant.getTyId(ox, oyl);
						int nextTyIdH = Constant.getTyId(ox, oyh);
						//判断是否可以移动
						bool meIfCanMove1 = false;
						Point head1 = null;
						// Cells outside the map leave head1 null, which disables the sidestep
						// below.
						if (ox < Constant.MapWidth && ox >= 0 && oyl < Constant.MapHeight && oyl >= 0)
						{
							head1 = SingtonMgr.mapFactory.MapPointList[ox, oyl];
						}
						if (head1 != null)
						{
							// A cell is passable if it is empty, or if it is a wall whose object
							// is canDuo, canMove or isBase. A movable block (IsWall 2) is passable
							// only if the cell beyond it is on the map, empty, not IsWarn 101 and
							// free of heroes.
							if (head1.IsWall == 0 || (head1.IsWall != 0 && (head1.mapObj.canDuo || head1.mapObj.canMove || head1.mapObj.isBase)))
							{
								meIfCanMove1 = true;
								//左右移动障碍的情况
								if (head1.IsWall == 2 && head1.mapObj.canMove)
								{
									int nextX = owner.movingDir == 1 ? (ox + 1) : (ox - 1);
									int nextY = oyl;
									if (nextX >= Constant.MapWidth || nextX < 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWall != 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWarn == 101 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].ifHeroBeing)
									{
										meIfCanMove1 = false;
									}
								}
							}
						}
						// A hero in plane state treats the cell as passable whatever it holds.
						if (!meIfCanMove1 && propHelper.isPlane())
						{
							//飞行状态可以穿障碍
							meIfCanMove1 = true;
						}





						//判断是否可以移动
						bool meIfCanMove2 = false;
						Point head2 = null;
						if (ox < Constant.MapWidth && ox >= 0 && oyh < Constant.MapHeight && oyh >= 0)
						{
							head2 = SingtonMgr.mapFactory.MapPointList[ox, oyh];
						}

						if (head2 != null)
						{
							if (head2.IsWall == 0 || (head2.IsWall != 0 && (head2.mapObj.canDuo || head2.mapObj.canMove || head2.mapObj.isBase)))
							{
								meIfCanMove2 = true;
								//左右移动障碍的情况
								if (head2.IsWall == 2 && head2.mapObj.canMove)
								{
									int nextX = owner.movingDir == 1 ? (ox + 1) : (ox - 1);
									int nextY = oyh;
									if (nextX >= Constant.MapWidth || nextX < 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWall != 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWarn == 101 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].ifHeroBeing)
									{
										meIfCanMove2 = false;
									}
								}
							}
						}
						if (!meIfCanMove2 && propHelper.isPlane())
						{
							//飞行状态可以穿障碍
							meIfCanMove2 = true;
						}

						// Looks for a bomb in the hero's own or next column (ceil for right, floor
						// for left), only in rows already judged passable; if both rows hold one,
						// the upper row's bomb is kept.
						BombController bombObj = null;
						bool ifNearBomb = false;
						if (owner.movingDir == 1)
						{
							int bombX = (int)Math.Ceiling(oPosX);
							if (meIfCanMove1 && SingtonMgr.mapFactory.MapPointList[bombX, oyl].bombObj != null)
							{
								bombObj = SingtonMgr.mapFactory.MapPointList[bombX, oyl].bombObj;
								ifNearBomb = true;
							}
							if (meIfCanMove2 && SingtonMgr.mapFactory.MapPointList[bombX, oyh].bombObj != null)
							{
								bombObj = SingtonMgr.mapFactory.MapPointList[bombX, oyh].bombObj;
								ifNearBomb = true;
							}
						}
						else if (owner.movingDir == -1)
						{
							int bombX = (int)Math.Floor(oPosX);
							if (meIfCanMove1 && SingtonMgr.mapFactory.MapPointList[bombX, oyl].bombObj != null)
							{
								bombObj = SingtonMgr.mapFactory.MapPointList[bombX, oyl].bombObj;
								ifNearBomb = true;
							}
							if (meIfCanMove2 && SingtonMgr.mapFactory.MapPointList[bombX, oyh].bombObj != null)
							{
								bombObj = SingtonMgr.mapFactory.MapPointList[bombX, oyh].bombObj;
								ifNearBomb = true;
							}
						}
						// With tiPaoPao set, bombs are ignored, so the wall threshold kMoveXi
						// applies.
						if (owner.propHelper.tiPaoPao) // 穿足球靴
						{
							ifNearBomb = false;
						}
						if (head1 != null && head2 != null)
						{
							//右侧障碍
							if (meIfCanMove1 && ((head2.IsWall != 0 || (ifNearBomb && oldPosY < bombObj.MBody.Pos.y)) && (oldPosY - oyl) > 0 && ((oldPosY - oyl) <= (ifNearBomb ? kMoveXi2 : kMoveXi))))
							{
								samePos = skipToHeroPosL;
							}
							//左侧障碍
							else if (meIfCanMove2 && ((head1.IsWall != 0 || (ifNearBomb && oldPosY > bombObj.MBody.Pos.y)) && (oyh - oldPosY) > 0 && (oyh - oldPosY) <= (ifNearBomb ? kMoveXi2 : kMoveXi)))
							{
								samePos = skipToHeroPosH;
							}

							// Starts the slide in the same frame as it is chosen.
							phMove1();
						}
					}
				}
				moveSameTimes++;
			}
			else
			{
				moveSameTimes = 0;
			}
			// Stored for the next frame's progress comparison.
			oldPosX = owner.MBody.Pos.x;
			oldPosY = owner.MBody.Pos.y;
		}
		else
		{
			moveSameTimes = 0;
		}

		/////movingY
		if (samePos2.x != -1 || samePos2.y != -1)
		{
			phMove2();
		}
		else
		if (owner.movingY || owner.movingY2)
		{
			if (oldPosX.ToString("f2") == oPosX.ToString("f2")
				&& oldPosY.ToString("f2") == oPosY.ToString("f2"))
			{
				if (moveSameTimes3 > 0)
				{
					if (moveSameTimes3 == 1 || AppDelegate.curFrame % 30 == 0)
					{
						// Vertical mirror of the block above. oy is the row ahead (up for movingY,
						// down for movingY2) and oxl/oxh are the columns straddled; the sidestep
						// targets stay in the hero's current row.
						int oy = Convert.ToInt32(Math.Floor(oldPosY) + (owner.movingY2 ? -1 : 1));
						int oxl = Convert.ToInt32(Math.Floor(oldPosX));
						int oxh = Convert.ToInt32(Math.Ceiling(oldPosX));
						Vector2 skipToHeroPosL = new Vector2(oxh, oy + (owner.movingY2 ? 1 : -1));
						Vector2 skipToHeroPosH = new Vector2(oxl, oy + (owner.movingY2 ? 1 : -1));
						int nextTyIdL = Constant.getTyId(oxl, oy);
						int nextTyIdH = Constant.getTyId(oxh, oy);
						//判断是否可以移动
						bool meIfCanMove1 = false;
						Point head1 = null;
						if (oy < Constant.MapHeight && oy >= 0 && oxl < Constant.MapWidth && oxl >= 0)
						{
							head1 = SingtonMgr.mapFactory.MapPointList[oxl, oy];
						}
						if (head1 != null)
						{
							if (head1.IsWall == 0 || (head1.IsWall != 0 && (head1.mapObj.canDuo || head1.mapObj.canMove || head1.mapObj.isBase)))
							{
								meIfCanMove1 = true;
								//上下移动障碍的情况
								if (head1.IsWall == 2 && head1.mapObj.canMove)
								{
									int nextX = oxl;
									int nextY = owner.movingY ? (oy + 1) : (oy - 1);
									if (nextY >= Constant.MapHeight || nextY < 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWall != 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWarn == 101 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].ifHeroBeing)
									{
										meIfCanMove1 = false;
									}
								}
							}
						}
						if (!meIfCanMove1 && propHelper.isPlane())
						{
							//飞行状态可以穿障碍
							meIfCanMove1 = true;
						}





						//判断是否可以移动
						bool meIfCanMove2 = false;
						Point head2 = null;
						if (oy < Constant.MapHeight && oy >= 0 && oxh < Constant.MapWidth && oxh >= 0)
						{
							head2 = SingtonMgr.mapFactory.MapPointList[oxh, oy];
						}
						if (head2 != null)
						{
							if (head2.IsWall == 0 || (head2.IsWall != 0 && (head2.mapObj.canDuo || head2.mapObj.canMove || head2.mapObj.isBase)))
							{
								meIfCanMove2 = true;
								//上下移动障碍的情况
								if (head2.IsWall == 2 && head2.mapObj.canMove)
								{
									int nextX = oxh;
									int nextY = owner.movingY ? (oy + 1) : (oy - 1);
									if (nextY >= Constant.MapHeight || nextY < 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWall != 0 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].IsWarn == 101 || SingtonMgr.mapFactory.MapPointList[nextX, nextY].ifHeroBeing)
									{
										meIfCanMove2 = false;
									}
								}
							}
						}
						if (!meIfCanMove2 && propHelper.isPlane())
						{
							//飞行状态可以穿障碍
							meIfCanMove2 = true;
						}

						BombController bombObj = null;
						bool ifNearBomb = false;
						if (owner.movingY)
						{
							int bombY = (int)Math.Ceiling(oPosY);
							if (meIfCanMove1 && SingtonMgr.mapFactory.MapPointList[oxl, bombY].bombObj != null)
							{
								ifNearBomb = true;
								bombObj = SingtonMgr.mapFactory.MapPointList[oxl, bombY].bombObj;
							}
							if (meIfCanMove2 && SingtonMgr.mapFactory.MapPointList[oxh, bombY].bombObj != null)
							{
								ifNearBomb = true;
								bombObj = SingtonMgr.mapFactory.MapPointList[oxh, bombY].bombObj;
							}
						}
						else if (owner.movingY2)
						{
							int bombY = (int)Math.Floor(oPosY);
							if (meIfCanMove1 && SingtonMgr.mapFactory.MapPointList[oxl, bombY].bombObj != null)
							{
								ifNearBomb = true;
								bombObj = SingtonMgr.mapFactory.MapPointList[oxl, bombY].bombObj;
							}
							if (meIfCanMove2 && SingtonMgr.mapFactory.MapPointList[oxh, bombY].bombObj != null)
							{
								ifNearBomb = true;
								bombObj = SingtonMgr.mapFactory.MapPointList[oxh, bombY].bombObj;
							}
						}
						if (owner.propHelper.tiPaoPao) // 穿足球靴
						{
							ifNearBomb = false;
						}
						if (head1 != null && head2 != null)
						{
							//右侧障碍
							if (meIfCanMove2 && ((head1.IsWall != 0 || (ifNearBomb && bombObj.MBody.Pos.x < oldPosX)) && (oxh - oldPosX) > 0 && (oxh - oldPosX) <= (ifNearBomb ? kMoveXi2 : kMoveXi)))
							{
								samePos2 = skipToHeroPosL;
							}
							//左侧障碍
							else if (meIfCanMove1 && ((head2.IsWall != 0 || (ifNearBomb && bombObj.MBody.Pos.x > oldPosX)) && (oldPosX - oxl) > 0 && (oldPosX - oxl) <= (ifNearBomb ? kMoveXi2 : kMoveXi)))
							{
								samePos2 = skipToHeroPosH;
							}
							phMove2();
						}
					}
				}
				moveSameTimes3++;
			}
			else
			{
				moveSameTimes3 = 0;
			}
			oldPosX = owner.MBody.Pos.x;
			oldPosY = owner.MBody.Pos.y;
		}
		else
		{
			moveSameTimes3 = 0;
		}
		// With no movement on either axis the stored position becomes -1, so the first frame of a
		// new move does not match it.
		if (!owner.moving && !owner.movingY && !owner.movingY2) //没移动
		{
			oldPosX = -1;
			oldPosY = -1;
		}

		/////movingY
		if (AppDelegate.curFrame % 2 == 0)
		{
			reloadFaceSprite();
		}
	}

	/// <summary>
	/// Cancels both pending sidesteps.
	/// </summary>
	public void resetPhMovePos()
	{
		samePos = new Vector2(-1, -1);
		samePos2 = new Vector2(-1, -1);
	}

	/// <summary>
	/// Moves y toward samePos.y by getSpeed()/60 per call and snaps once within 0.1; x is
	/// unchanged. Example: speed 6 moves 0.1 per frame, so 2.3 reaches 2 in about three calls.
	/// While sliding, both velocities are zeroed. On arrival the movement the hero had is
	/// restarted, horizontal first, and the target and counter clear.
	/// </summary>
	public void phMove1()
	{
		if (samePos.x != -1 || samePos.y != -1)
		{
			Vector2 newPos = owner.MBody.Pos;
			Vector2 movePos = samePos;
			if (Mathf.Abs(newPos.y - movePos.y) > 0.1f)
			{
				if (newPos.y < movePos.y)
				{
					newPos.y += ((owner.getSpeed() * 1) / 60f);
				}
				else
				{
					newPos.y -= ((owner.getSpeed() * 1) / 60f);
				}
			}
			else
			{
				newPos.y = movePos.y;
			}
			if (newPos.y == movePos.y)
			{
				if (owner.moving)
				{
					owner.setMoving(true, owner.movingDir, 0f);
				}
				else if (owner.movingY)
				{
					owner.movingUp(true);
				}
				else if (owner.movingY2)
				{
					owner.movingDown(true);
				}
				moveSameTimes = 0;
				samePos = new Vector2(-1, -1);
			}
			else
			{
				owner.setVelocityX(0);
				owner.setVelocityY(0);
			}
			owner.updatePos(newPos.x, newPos.y);
		}
	}

	/// <summary>
	/// Horizontal counterpart of phMove1 for vertical moves. It slides x toward samePos2.x and, on
	/// arrival, restarts vertical movement before horizontal.
	/// </summary>
	public void phMove2()
	{
		if (samePos2.x != -1 || samePos2.y != -1)
		{
			Vector2 newPos = owner.MBody.Pos;
			Vector2 movePos = samePos2;
			if (Mathf.Abs(newPos.x - movePos.x) > 0.1f)
			{
				if (newPos.x < movePos.x)
				{
					newPos.x += ((owner.getSpeed() * 1) / 60f);
				}
				else
				{
					newPos.x -= ((owner.getSpeed() * 1) / 60f);
				}
			}
			else
			{
				newPos.x = movePos.x;
			}
			if (newPos.x == movePos.x)
			{
				if (owner.movingY)
				{
					owner.movingUp(true);
				}
				else if (owner.movingY2)
				{
					owner.movingDown(true);
				}
				else if (owner.moving)
				{
					owner.setMoving(true, owner.movingDir, 0f);
				}

				moveSameTimes3 = 0;
				samePos2 = new Vector2(-1, -1);
			}
			else
			{
				owner.setVelocityX(0);
				owner.setVelocityY(0);
			}
			owner.updatePos(newPos.x, newPos.y);
		}
	}


	/// <summary>
	/// Tests one candidate landing cell. Each on-map cell examined adds one to tiaoJie. A cell with
	/// no bomb that is empty or a canDuo wall starts the jump: it records the start and target,
	/// snaps the hero to the start cell, makes it invincible, takes its facing and marks the target
	/// as not movable. It returns 0 at once while a jump is active.
	/// </summary>
	public int TanHuangHelper(int x2, int y2, int ox, int oy, int tiaoJie)
	{

		if (mbPropFace != 0)
		{
			return 0;
		}
		if (x2 < Constant.MapWidth && x2 >= 0 && y2 < Constant.MapHeight && y2 >= 0)
		{
			Point head = SingtonMgr.mapFactory.MapPointList[x2, y2];
			if (head != null)
			{
				tiaoJie++;
				if (head.bombObj == null)
				{
					if (head.IsWall == 0 || (head.IsWall == 2 && head.mapObj.canDuo))
					{
						oldStartPoint = new Vector2(ox, oy);
						mbPropPoint = new Vector2(x2, y2);
						owner.updatePos(ox, oy);
						owner.setwudiState(true);
						mbPropMoveTimes = 0;
						mbPropFace = owner.faceDir;
						SingtonMgr.mapFactory.MapPointList[x2, y2].setIfCanMove(false);
					}
				}
			}
		}
		Debug.Log("TanHuangHelperTanHuangHelperTanHuangHelperTanHuangHelper " + x2 + " y2" + y2 + " tiaoJie" + tiaoJie);
		return tiaoJie;
	}
	/// <summary>
	/// Starts a spring jump over an obstacle directly ahead. The hero must be closer than 0.5 to
	/// its rounded cell, and the adjacent cell in the facing direction must hold a wall or a bomb.
	/// Candidates run from 2 cells away out to useTimes+1 cells, and the first free one is taken.
	/// Example: ox=3 facing right with useTimes 2 tries x=5, then x=6.
	/// </summary>
	public int useTanHuang(int useTimes)
	{
		int tiaoJie = 0;
		int ox;
		int oy;

		//判断是否到达之前出发的那个点点在移动了
		ox = Convert.ToInt32(Math.Round(owner.MBody.Pos.x));
		oy = Convert.ToInt32(Math.Round(owner.MBody.Pos.y));
		Point head = SingtonMgr.mapFactory.MapPointList[ox, oy];
		// No new jump starts while one is in progress.
		if (mbPropPoint.x != 0 || mbPropPoint.y != 0)
		{
			return tiaoJie;
		}
		if (Math.Abs(ox - owner.MBody.Pos.x) < 0.5f)
		{
			if (Math.Abs(oy - owner.MBody.Pos.y) < 0.5f)
			{
				if (owner.faceDir == 1 || owner.faceDir == -1)
				{
					int faceX = owner.faceDir > 0 ? 1 : -1;
					int x = ox + faceX;
					int y = oy;
					if (x < Constant.MapWidth && x >= 0)
					{
						Point b = SingtonMgr.mapFactory.MapPointList[x, y];
						if (b != null)
						{
							if (b.IsWall != 0 || b.bombObj != null)
							{
								if (faceX > 0)
								{
									for (int a = 2 * faceX; a <= (useTimes + 1) * faceX; a++)
									{
										int tox = ox + a;
										int toy = oy;

										tiaoJie = TanHuangHelper(tox, toy, ox, oy, tiaoJie);
										if (mbPropPoint.x > 0 || mbPropPoint.y > 0)
										{
											break;
										}
									}
								}
								else
								{
									for (int a = 2 * faceX; a >= (useTimes + 1) * faceX; a--)
									{
										int tox = ox + a;
										int toy = oy;

										tiaoJie = TanHuangHelper(tox, toy, ox, oy, tiaoJie);
										if (mbPropPoint.x > 0 || mbPropPoint.y > 0)
										{
											break;
										}
									}
								}
							}
						}
					}
				}
				else if (owner.faceDir == 2 || owner.faceDir == -2)
				{
					int faceX = owner.faceDir > 0 ? 1 : -1;
					int x = ox;
					int y = oy + faceX;
					if (y < Constant.MapHeight && y >= 0)
					{
						Point b = SingtonMgr.mapFactory.MapPointList[x, y];
						if (b != null)
						{
							if (b.IsWall != 0 || b.bombObj != null)
							{
								if (faceX > 0)
								{
									for (int a = 2 * faceX; a <= (useTimes + 1) * faceX; a++)
									{
										int tox = ox;
										int toy = oy + a;

										tiaoJie = TanHuangHelper(tox, toy, ox, oy, tiaoJie);
										if (mbPropPoint.x > 0 || mbPropPoint.y > 0)
										{
											break;
										}
									}
								}
								else
								{
									for (int a = 2 * faceX; a >= (useTimes + 1) * faceX; a--)
									{
										int tox = ox;
										int toy = oy + a;

										tiaoJie = TanHuangHelper(tox, toy, ox, oy, tiaoJie);
										 if (mbPropPoint.x > 0 || mbPropPoint.y > 0) 
										{
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// The result is the number of cells examined only when a jump actually started; otherwise
		// it is 0.
		if (!(mbPropPoint.x > 0 || mbPropPoint.y > 0))
		{
			tiaoJie = 0;
		}
		return tiaoJie;
	}

	public void changeWudiAction(bool _bool)
	{
		owner.animatorGameObj[3].SetActive(_bool);
	}

	/// <summary>
	/// Shifts the name canvas left by nametotalLength/95, and by another 0.1 when the crown is
	/// hidden. Example: length 190 gives -2 shown or -2.1 hidden.
	/// </summary>
	public void setHuangGuanShow(bool _bool)
	{
		huangguangObj.SetActive(_bool);
		float addLen = -(owner.nametotalLength / 95);
		if (!_bool)
		{
			addLen = addLen - 0.1f;
		}
		nameCanvasTransform.localPosition = new Vector2(addLen, 0.5f);
	}

	/// <summary>
	/// Returns early when the two arguments are equal; setScoreNum passes the score and the new
	/// rank. Rank 1 shows the crown here and hides it on every other hero; any other rank hides it.
	/// </summary>
	public void reloadHuangGuanShow(int rank1, int rank2)
	{
		if (rank1 == rank2)
		{
			return;
		}
		float addLen = -(owner.nametotalLength / 95);
		if (rank2 != 1)
		{
			setHuangGuanShow(false);
		}
		else
		{
			setHuangGuanShow(true);
		}

		if (rank2 == 1)
		{
			for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
			{
				string _uid = HeroManger.Instance.heroMapsKey[i];
				HeroController heroC = HeroManger.Instance.heroMaps[_uid];
				if (heroC.Uid != owner.Uid)
				{
					heroC._heroHelper1.setHuangGuanShow(false);
				}
			} 
		}
	}
	/// <summary>
	/// Shows "+N" for positive values and the bare number otherwise. Cancelling the pending hide
	/// first keeps the label up for a full second after the latest call.
	/// </summary>
	public void setAddScoreLabel(int val)
	{
		addScoreObj.gameObject.SetActive(true);
		addScoreObj.GetComponent<Text>().text = (val > 0 ? "+" : string.Empty)+val;
		owner.CancelInvoke("hideAddScoreLabel");
		owner.Invoke("hideAddScoreLabel", 1f);
		OneVOneAddScore = 0;
	}
	//====SetData
	/// <summary>
	///  获取死亡次数
	/// </summary>
	public int getDeadTimes()
	{
		return Constant.deSecretByNum(this.deadTimesStr);
	}

	/// <summary>
	///  获取击杀次数
	/// </summary> 

	public int getKillNum()
	{
		Debug.Log("getKillNum " + Constant.deSecretByNum(this.killNumStr)+" uid"+owner.Uid);
		return Constant.deSecretByNum(this.killNumStr);
	} 
	/// <summary>
	///  获取大招次数
	/// </summary>
	public int getLSkillNum()
	{
		return Constant.deSecretByNum(this.LSkillNumStr);
	}
	/// <summary>
	/// 获取俘虏次数
	/// </summary>
	/// <returns></returns>
	public int getCaptiveNum()
	{
		return Constant.deSecretByNum(this.CaptiveNumStr);
	}

	/// <summary>
	/// 获取破箱次数
	/// </summary>
	/// <returns></returns>
	public int getKillBoxNum()
	{
		return Constant.deSecretByNum(this.KillBoxNumStr);
	}

	/// <summary>
	///  获取获取道具次数
	/// </summary>
	public int getGetPropNum()
	{
		return Constant.deSecretByNum(this.GetPropNumStr);
	}
	//========================================
	//===AddData
	/// <summary>
	///  增加死亡次数
	/// </summary>
	public void addDeadTimes()
	{ 
		// Each add decodes, adds one, refreshes the int copy and re-encodes.
		int ndeadNum = Constant.deSecretByNum(this.deadTimesStr);
		this.DeadTimes = ndeadNum + 1;
		this.deadTimesStr = Constant.enSecretByNum(this.DeadTimes);
	}

	//===AddData
	/// <summary>
	///  增加击杀次数
	/// </summary>
	public void addKillNum(string _deadUid)
	{
		Debug.Log("addKillNum " + KillNum + " uid " + owner.Uid+ "  dfsdfsdf"+AppDelegate.curFrame);
		int nkillNum = Constant.deSecretByNum(this.killNumStr);
		this.KillNum = nkillNum + 1;

		this.killNumStr = Constant.enSecretByNum(this.KillNum);

		//远程玩家击杀头像
		 setLSkillNum(1);
		BattleUIController.Instance.reloadLKillImage(LSkillNum, owner.Uid, _deadUid);
		//攻方破箱数=每局每个玩家击杀数总和
		int mykillNum = 0;
		int myTeamId = owner.TeamId;
		for(int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
		{
			string _uid = HeroManger.Instance.heroMapsKey[i];
			HeroController heroC = HeroManger.Instance.heroMaps[_uid];
			if(heroC.TeamId == myTeamId)
			{
				mykillNum += heroC._heroHelper1.getKillNum();
			}
		}

		//更新击杀数
		BattleUIController.Instance._uiController2.reloadRightHeroKillNum(uiSortId1, uiSortId2, KillNum);
		Debug.Log("mykillNum " + mykillNum);
		// 1 stands for the local player's team, 2 for the other.
		BattleUIController.Instance._uiController2.reloadBombModelUi(AppDelegate.MyBattleTeamId == myTeamId ? 1 : 2, mykillNum);

		if (Constant.battleType == protocol.BATTLE_TYPE.Unlimit 
			&& mykillNum >= BaseData.VariableBaseMap[15].intValue)
		{
			//达到指定河蟹值
			HeroManger.Instance.setEnoughKillNumTeamid(myTeamId);
			BattleUIController.Instance.setBattleResult(myTeamId == AppDelegate.MyBattleTeamId ? 1 : 2, 0);
		}
		setScoreNum(1);

	}

	/// <summary>
	///  增加大招次数
	/// </summary>
	public void setLSkillNum(int anum=1)
	{
		int nlSkillNum = Constant.deSecretByNum(this.LSkillNumStr);
		this.LSkillNum = anum == 0 ? 0 : nlSkillNum + anum;
		Debug.Log("LSkillNumLSkillNumLSkillNum " + this.LSkillNum);
		this.LSkillNumStr = Constant.enSecretByNum(this.LSkillNum);
	}

	/// <summary>
	///  增加俘虏次数
	/// </summary>
	public void addCaptiveNum()
	{
	 int nCaptiveNum = Constant.deSecretByNum(this.CaptiveNumStr);
		this.CaptiveNum = nCaptiveNum + 1;
		this.CaptiveNumStr = Constant.enSecretByNum(this.CaptiveNum);

		Debug.Log("addCaptiveNum"+this.CaptiveNum);
	}

	/// <summary>
	///  增加破箱次数
	/// </summary>
	public void addKillBoxNum()
	{
		int nKillBoxNum = Constant.deSecretByNum(this.KillBoxNumStr);
		this.KillBoxNum = nKillBoxNum + 1;
		this.KillBoxNumStr = Constant.enSecretByNum(this.KillBoxNum);

		setScoreNum(2);
	}

	/// <summary>
	///  增加获取道具次数
	/// </summary>
	public void addGetPropNum(int _type)
	{
		int oldGetPropNum = Constant.deSecretByNum(this.GetPropNumStr); ;
		this.GetPropNum = oldGetPropNum + 1;
		this.GetPropNumStr = Constant.enSecretByNum(this.GetPropNum);

		setScoreNum(3, _type);
	}

	//====================
	public void setmyBombNum(int num)
	{
		this.myBombNum = num;
	}

	public int getmyBombNum()
	{
		return this.myBombNum;
	}

	/// <summary>
	/// Gives each hero a rank of 1 plus the number of heroes with a strictly higher score. Tied
	/// heroes of the same team share a rank. A hero whose rank is already held by a different team
	/// moves to the next free rank, so key order decides who moves. Example: A(team 1)=10, B(team
	/// 2)=10, C=5 ranks A 1, B 2, C 3.
	/// </summary>
	public void reloadScoreRank()
	{
		//局内获得的积分不相等，获得积分多的角色排名更高
		Dictionary<int, int> rankData = new Dictionary<int, int>();
		for (int j = 0; j < HeroManger.Instance.heroMapsKey.Count; j++)
		{
			string _uid = HeroManger.Instance.heroMapsKey[j];
			HeroController heroC = HeroManger.Instance.heroMaps[_uid];
			int rank = 1;
			for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
			{
				string _uid1 = HeroManger.Instance.heroMapsKey[i];
				HeroController heroC1 = HeroManger.Instance.heroMaps[_uid1];
				if (heroC1.Uid != heroC.Uid && heroC1._heroHelper1.getScoreNum() > heroC._heroHelper1.getScoreNum())
				{
					rank++;
				}
			}
			if (rankData.ContainsKey(rank))
			{
				//存在该rank来自不同unity,+1
				if (rankData[rank] != heroC.TeamId)
				{
					do
					{
						rank++;
					} while (rankData.ContainsKey(rank));
				}
			}
			rankData[rank] = heroC.TeamId;
			heroC._heroHelper1.setScoreRank(rank);
		}
 
	}

	/// <summary>
	///  局内获得积分
	/// </summary>
	public void setScoreNum(int val, int _type=0)
	{
		int TemporarilyScore = this.ScoreNum;
		//TemporarilyScore 表示变化前的积分    this.ScoreNum  表示变化后的积分
		if (val == 1)
		{ 
			this.ScoreNum += BaseData.VariableBaseMap[33].intValue; //击杀分数
		}
		else if (val == 2)
		{
			this.ScoreNum += BaseData.VariableBaseMap[34].intValue; //破箱分数
		}
		else if (val == 3 && BaseData.ToolBaseMap.ContainsKey(_type))
		{
			this.ScoreNum += BaseData.ToolBaseMap[_type].Score; 
		}
		else if (val == 4)
		{
			this.ScoreNum = Convert.ToInt32(this.ScoreNum / 2); 
		}
		this.ScoreNum = Math.Max(this.ScoreNum, 0);
		int oldScoreRank = this.ScoreRank;
		if(Constant.battleType == protocol.BATTLE_TYPE.ONE_VS_ALL)
		{
			//start 自己的排名值更新
			int myRank = 1;
			for(int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
			{
				string _uid1 = HeroManger.Instance.heroMapsKey[i];
				HeroController heroC1 = HeroManger.Instance.heroMaps[_uid1];
				if (heroC1.Uid != owner.Uid && heroC1._heroHelper1.getScoreNum() > getScoreNum())
				{
					myRank++;
				}
			}
			// ScoreRank still holds the old rank here, so the crown is refreshed when the hero
			// gains or loses first place.
			if(myRank == 1 || ScoreRank == 1)
			{
				reloadHuangGuanShow(ScoreNum, myRank);
			}
			//刷新段位
			if (myRank != oldScoreRank) //不同段位相互替换
			{
				reloadScoreRank();
			}

			BattleUIController.Instance._uiController2.reloadRightHeroCore();
			//单挑积分
			if (owner.Uid == Constant.UId)
			{
				OneVOneAddScore += ScoreNum - TemporarilyScore;
			}
		}

		//远程玩家积分增长提示
		if (owner.Uid == Constant.UId)
		{
			BattleUIController.Instance._uiController2.reloadAloneGetScoreUi(ScoreNum, ScoreNum - TemporarilyScore);
		}

	}

	public int getScoreNum()
	{
		return this.ScoreNum;
	}

	public int getScoreRank()
	{
		return this.ScoreRank;
	}

	public void setScoreRank(int _val)
	{
		this.ScoreRank = _val;
	}

	//==========================
	public void setRankNum(int _rank)
	{
		RankNum = _rank;
	}

	public int getRankNum()
	{
		return this.RankNum;
	}

	public void setRankNum2(int _rank)
	{
		RankNum2 = _rank;
	}

	public int getRankNum2()
	{
		return this.RankNum2;
	}
}
