/*
 * Controls one placed bomb on the grid map: its physics body, how it looks and where it sits, its
 * fuse, the warning marks it puts on nearby cells, being kicked or pushed, and setting off the
 * explosion. createBody must run before initData, because initData reads the cell in _i/_j and may
 * switch off mBody. After that, an outside caller drives mUpdate every tick. The fuse runs through
 * startFire, bombBaozha and CmdCreateFlames to the bomb factory. A hero contact saved by
 * onContactBegin leads to move or bombModelMove, then startMove, then per-tick sliding in mUpdate.
 * destoryBody unregisters the bomb from the map factories.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BombController : MonoBehaviour, IPhysicsEvent
{
	/// <summary>
	/// Null until createBody and again after destoryBody; updatePos, mUpdate's shape step and both
	/// contact handlers check for null before using it.
	/// </summary>
	PhysicsBody mBody;

	public PhysicsBody MBody
	{
		get { return this.mBody; }
	}

	private int teamId;
	
	public int TeamId
	{
		get { return this.teamId; }
		set { this.teamId = value; }
	}

	private String uid;

	public String Uid
	{
		get { return this.uid; }
		set { this.uid = value; }
	}

	/// <summary>
	/// When nonzero, initData starts the bomb off the map on its row (1 means x = -2, any other
	/// value means MapWidth+1), and it flies in an arc to its cell.
	/// </summary>
	public int startId = 0;

	public int bombId = 0;

	public int sId = 0;

	private bool isBomb = false;

	public int flameNum = 2;

	private GameObject bombP;

	public bool alive = false;

	/// <summary>
	/// mUpdate sets the bomb off once delayUpdateTime reaches this many seconds, then raises it by
	/// 2 so the bomb tries again 2 seconds later if it still exists.
	/// </summary>
	float baozhaTime = 3.5f;

	bool removeBody = false;

    /// <summary>
    /// Cell id in the form x*maxMapXi+y; startMove accepts a move only when its old id equals this
    /// value, then replaces it with the target id.
    /// </summary>
    public int Id = 0;
    public int lId = 0;
    public int bombSkinId = 0;

    /// <summary>
    /// Grid cell of the bomb; createBody rounds the spawn position into it, and mUpdate writes the
    /// landing cell back when a slide ends.
    /// </summary>
    public int _i;

    public int _j;

    public float _bodyW;

    public float _bodyH;

	private Dictionary<int, int> moveMapRecod;

	private Dictionary<int, Dictionary<int, int>> baozhalist;

    /// <summary>
    /// Seconds added up since spawn; the fuse reads it, and so does the arrival arc's vertical
    /// speed, which uses it as flight time.
    /// </summary>
    public float delayUpdateTime = 0f;

    /// <summary>
    /// Counts idle ticks, not seconds; it goes up by 1 on each mUpdate call that is not sliding.
    /// </summary>
    float delayUpdateTime2 = 0f;

	float moveUpdateTime = 0f;

	private Vector2 heroPos;

	public HeroController myHero;

	private bool sMove = false;

	public bool canMove = false;

	/// <summary>
	/// Direction codes used throughout: 1 is +x, -1 is -x, 2 is +y, -2 is -y, 0 is not moving. A
	/// nonzero value blocks any new kick in move.
	/// </summary>
	public int MoveDir = 0;

	/// <summary>
	/// Direction taken from the kicking hero in onContactBegin; mUpdate later passes it to move.
	/// </summary>
	private int MoveDirs = 0;

	private GameObject bombYYObj;

	/// <summary>
	/// True while the arrival arc is playing; mUpdate then runs only the flight step.
	/// </summary>
	public bool stopEat = false;

	public const float g = 30f;

	/// <summary>
	/// Starting upward speed g*dist/speed/2. With flight time T = dist/speed, height v0*t - g*t*t/2
	/// comes back to zero at t = 2*v0/g = T. Example: dist 10, speed 15 gives v0 = 30*10/15/2 = 10
	/// and a landing after about 0.67 s.
	/// </summary>
	private float verticalSpeed;

	private float verticalSpeed2;

	void Start(){
        bombP = this.gameObject;
		alive = true;

		// Unity calls Start only before the first frame, so initData repeats this lookup and
		// myHero is set even when initData runs first.
		myHero = HeroManger.Instance.getHeroById(uid);
		moveMapRecod = new Dictionary<int, int> ();
		baozhalist = new Dictionary<int, Dictionary<int, int>>();
	}

	public void setSort ()
	{
		// Rows nearer the bottom (smaller _j) get a higher order and draw on top. Example with
		// MapHeight 13, maxMapXi 100, MapWidth 15: _j=2 gives 11*100+15 = 1115, and _j=3 gives
		// 1015.
		int sort = (Constant.MapHeight - _j) * Constant.maxMapXi + Constant.MapWidth;
		this.GetComponent<SpriteRenderer> ().sortingOrder = sort;
	}

    public void initData(int _flameNum, int id, string _uid, int _bombSkinId)
    {
        flameNum = _flameNum;
        Id = id;
        uid = _uid;
		bombSkinId = _bombSkinId;

		myHero = HeroManger.Instance.getHeroById(uid);

		baozhalist = new Dictionary<int, Dictionary<int, int>>();
        // A bomb on a cell whose mapObj has canDuo is fully invisible. Otherwise, if the owner has
        // isTouMingPP, the bomb is half visible to viewers on its own team and invisible to
        // everyone else.
        if (SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj != null && SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj.canDuo)
        {
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        else if (myHero != null &&  myHero.propHelper != null && myHero.propHelper.isTouMingPP)
        {
            if (AppDelegate.MyBattleTeamId == this.TeamId)
            {
                //透明度一半
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            }
            else
            {
                //完全透明
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
            }

        }

		setSort ();

		this.transform.position = new Vector2 (_i, _j);
		bombYYObj = transform.Find ("sprite").gameObject;
		bombYYObj.SetActive (true);
		bombYYObj.transform.localPosition = new Vector2(0,-0.5f);
		bombYYObj.GetComponent<SpriteRenderer>().sortingOrder = 5;

		// The arrival arc starts here: the body is switched off and stopEat is set, so nothing
		// collides until mUpdate lands the bomb and turns the body back on.
		if (startId != 0) {
			int sX = Constant.getMapXById(id);
			int sY = Constant.getMapYById(id);

			Vector2 start = new Vector2(startId == 1 ? -2 : Constant.MapWidth+1,sY);
			Vector2 endd = new Vector2(sX,sY);
			this.transform.localPosition = start;
			float dist = Vector3.Distance(start,endd);
			verticalSpeed = g * dist / speed / 2;

			mBody.Active = false;
			stopEat = true;
		}
	}

	private void CreateCube(int x,int y,int z, Color color)
	{
		
	}
	
	#region api
	
	/**
 	* @brief 创建body
 	*/ 
	public void createBody(float i,float j,float w=0.8f,float h=0.8f)
	{	
		// Convert.ToInt32 rounds a float to the nearest whole number and sends halves to the even
		// one, so 2.5 gives 2 and 3.5 gives 4.
		_i = Convert.ToInt32(i);
		_j = Convert.ToInt32(j);
		_bodyW = w;
		_bodyH = h;
		this.mBody = PhysicsWorld.Instance.createBody();
		this.mBody.MGameObject = (this.gameObject);
		this.mBody.EventDispter = this;
		this.mBody.IsStatic =true;
		this.mBody.Pos = new Vector2 (i,j);
		float bodyW = w;
		float bodyH = h;
		this.mBody.Width = bodyW;
		this.mBody.Height = bodyH;
		
		ShapeInfo shape = new ShapeInfo();
		shape.type = ShapeType.Rect;
		shape.width = bodyW;
		shape.height = bodyH;
		// The body is in the bullet category, and its mask adds the hero and floor bits; hero
		// contacts are what reach onContactBegin.
		shape.categoryBit = Constant.BulletBit;
			shape.maskBit = Constant.HeroBit + Constant.FloorBit;
		this.mBody.createShape(shape);

		mBody.Active = true;
		alive = true;
	}
	
	/**
 	* @brief 删除body
 	*/ 
	public void destoryBody()
	{
        // The early return makes a second call do nothing, because the object is switched off on
        // the first call before anything else runs.
        if (!this.gameObject.active)
        {
            return;
        }

        this.gameObject.SetActive(false);

        if (myHero)
        {
            // Gives the owner back their bomb count and lets them attack again.
            myHero.propHelper.setBombNum(false);
			myHero.stopAttack = false;
        }

		// The body is released and set to null first, so any updatePos or contact callback that
		// comes later returns at once.
		this.mBody.destory (true);
		this.mBody = null;
		bombYYObj.SetActive (false);

		SingtonMgr.bombFactory.removeWarnListById (_i,_j, false);
		SingtonMgr.bombFactory.removeBombById (Id,lId);
		// Only this component is destroyed; the GameObject itself stays, switched off.
		GameObject.Destroy (this.gameObject.GetComponent<BombController>());
	}

	public void ifbombBaozha()
	{
		//巨型炸弹爆炸
		diffBaozha = true;
	}

	public void bombModelMove(int dir)
	{
		int sId = _i;
		int sId2 = _j;

		int border = 1;

		int j = 0;

		int x = _i;
		int y = _j;
		while (true) {
			j++;
			if (dir == 1) {
				// Football mode wraps inside a one-cell border: with MapWidth 15, a bomb moving +x
				// from column 12 goes to 13 and then back to 1, so the path cycles through columns
				// 1 to 13.
				x = x+1 >= Constant.MapWidth - border ? border : x+1;
			} else if (dir == -1) {
				x = x - 1 < border ? (Constant.MapWidth - 1-border) : x - 1;
			} else if (dir == 2) {
				y = y+1 >= Constant.MapHeight - border ? border : y+1;
			} else if (dir == -2) {

				y = y - 1 < border ? (Constant.MapHeight - 1-border) : y - 1;
			}

			// The bomb must travel at least 8 cells. It lands on the first cell after that with no
			// wall and IsWarn not equal to 101, and it gives up after more than MapWidth steps.
			if (j >= 8) {
				Point pp = SingtonMgr.mapFactory.MapPointList [x, y];
				if (pp.IsWall == 0 && pp.IsWarn != 101) {
					sId = x;
					sId2 = y;
					break;
				}
			}

			if (j > Constant.MapWidth) {
				break;
			}
		}




		// dist is the number of steps taken, so verticalSpeed2 shapes the hop arc that mUpdate
		// plays during the horizontal slide.
		float dist = Vector3.Distance(new Vector2(0,0),new Vector2(j,0));
		verticalSpeed2 = g * dist / speed / 2;

		if (sId != _i || sId2 != _j) {

			MoveDir = dir;
				// Football kicks go straight to startMove, with new id first and old id second,
				// and send no message.
				startMove(sId*Constant.maxMapXi+sId2,_i * Constant.maxMapXi + _j,dir);
		}
	}

	public void move(int dir)
	{
		
		//前面需要被卡的时候就不移动
		if (MoveDir != 0) {
			return;
		}

        if (Constant.battleType == protocol.BATTLE_TYPE.FOOTBALL)
        {
            bombModelMove(dir);
            return;
        }

		int sId = _i;
		int sId2 = _j;

		// x/y is the cell the bomb could stop on, and mooX/mooY is the cell just past it. The bomb
		// stops in front of the first blocked cell past it, or in front of the map edge.
		int x = _i;
		int y = _j;
		int mooX = _i;
		int mooY = _j;
		int j = 0;
		while (true) {
			j++;
			if (dir == 1) {
				x++;
				mooX = x + 1;
			} else if (dir == -1) {
				x--;
				mooX = x - 1;
			} else if (dir == 2) {
				y++;
				mooY = y + 1;
			} else if (dir == -2) {
				y--;
				mooY = y - 1;
			}

			if ((mooX > Constant.MapWidth || mooX < -1) || (mooY > Constant.MapHeight || mooY < -1)) {
				//跳出去就不能走了
				break;
			}

			if (x >= Constant.MapWidth || x < 0 || y >= Constant.MapHeight || y < 0) {
				break;
			}

			bool isWall = false;
			Point tbomb = SingtonMgr.mapFactory.MapPointList [x , y];

				if ((mooX == Constant.MapWidth || mooX == -1 )|| (mooY == Constant.MapHeight || mooY == -1 )) {
					isWall = true;
				}

				//第一个位置不能有泡泡



			//人不能弹进去   目标位置障碍物
				if (j == 1 && (tbomb.bombObj != null || tbomb.IsWall != 0 || tbomb.ifHeroBeing)) {
					break;
				}

				if (!isWall) {
					Point bomb = SingtonMgr.mapFactory.MapPointList [mooX, mooY];

					if (bomb.IsWall > 0 || bomb.bombObj != null || bomb.ifHeroBeing) {
						isWall = true;
					}
				}

				//目标位置不是墙
				if (isWall && tbomb.IsWall==0) {
					sId = x;
					sId2 = y;
					break;
				}

				//没有墙就一直弹

			if (j > Constant.MapWidth) {
				break;
			}

		}

		if (sId != _i || sId2 != _j) {

			MoveDir = dir;
			// Sends message "15" with the old id, the new id and the direction, instead of moving
			// here; MoveDir is already set, so further kicks are ignored until the move ends or is
			// cancelled.
			MsgManager.Instance.send (Constant.UId,"15", _i * Constant.maxMapXi + _j, sId*Constant.maxMapXi+sId2, string.Empty + dir);


		}
	}

	public void renPaoPaoFindSize(int dir,HeroController _hero)
	{
		MoveDir = 0;
		int sId = _i;
		int sId2 = _j;


		int x = _i;
		int y = _j;
		int j = 0;
		while (true) {
			j++;
			if (dir == 1) {
				// Wraps over the whole map with no border, and the bomb must travel at least 10
				// cells before a free cell is accepted.
				x = x+1 >= Constant.MapWidth ? 0 : x+1;
			} else if (dir == -1) {

				x = x - 1 < 0 ? (Constant.MapWidth -1) : x - 1;
			} else if (dir == 2) {
				y = y+1 >= Constant.MapHeight ? 0 : y+1;
			} else if (dir == -2) {
				y = y - 1 < 0 ? (Constant.MapHeight-1) : y - 1;
			}


			if (j >= 10) {
				Point pp = SingtonMgr.mapFactory.MapPointList [x, y];
				if (pp.IsWall == 0 && pp.IsWarn != 101) {
					sId = x;
					sId2 = y;
					break;
				}
			}

			if (j > Constant.MapWidth) {
				break;
			}
		}

		if (sId != _i || sId2 != _j) {

			Debug.Log (  "move  map  dddddd "+ dir + " recodLength" + (sId*Constant.maxMapXi+sId2) + " oldLength" + (_i * Constant.maxMapXi + _j)   +"  dfsdf dsdddddd" + AppDelegate.curFrame);
			// The pushing hero is stored and stops attacking; the arrival branch in mUpdate turns
			// stopAttack back off.
			XJhero = _hero;
			MoveDir = dir;

			XJhero.stopAttack = true;


			// AI-controlled owners start the move directly; all others send the same "15" message
			// as move.
			if (myHero != null && myHero.aiModel) {
				startMove (sId * Constant.maxMapXi + sId2, _i * Constant.maxMapXi + _j, dir);
			} else {
				MsgManager.Instance.send (Constant.UId,"15", _i * Constant.maxMapXi + _j, sId*Constant.maxMapXi+sId2, string.Empty + dir);
			}
		}
	}

	public void startMove(int recodLength,int oldLength,int dir)
	{
		// Calls that are stale or repeated are dropped: after the first call, Id is already the
		// new cell and no longer matches oldLength.
		if (oldLength != Id || !alive) {
			return;
		}

        mbX = Constant.getMapXById(recodLength);
        mbY = Constant.getMapYById(recodLength);

		//检测下前面是否可以移动，有则停止
		if (SingtonMgr.mapFactory.MapPointList [mbX, mbY].bombObj != null) {
			MoveDir = 0;
			sMove = false;
			return;
		}

			SingtonMgr.mapFactory.setMapRecodToObj (recodLength,oldLength,1);

			MoveDir = dir;
			Id = recodLength;

			//检测下泡泡移动后是否会被爆炸
		SingtonMgr.propFactory.ifbombBaozha (new Vector2(mbX,mbY));

			//刷新下炸弹中心列表
		SingtonMgr.bombFactory.changeBombListById(oldLength,recodLength);

			// A high sorting order while sliding; setSort puts the row-based order back when the
			// bomb arrives.
			GetComponent<SpriteRenderer>().sortingOrder = 3000;

			// sMove turns on the sliding branch of mUpdate and also makes startFire do nothing
			// until the bomb arrives.
			sMove = true;

			/**
			 * 人物也停下
			 */ 
			if (XJhero != null) {
				XJhero.setRenAnimator ();
			}
			XJhero.sendReqHero(5,false,0,false);
			XJhero.setstopMoveFrame (15);
			XJhero._heroHYHelper.clearHYState ();
	}

	public void updatePos(float x,float y)
	{
		// Does nothing after destoryBody, which keeps the transform and body from being changed
		// once the body is gone.
		if (mBody == null) {
			return;
		}

		this.transform.position = new Vector2 (x,y);
		mBody.Pos = new Vector2 (x, y);
	}
	#endregion

	private bool diffBaozha = false;

    public float speed = 15f;

	HeroController XJhero;

	int mbX;
	int mbY;

	bool cfBaozha = false;

	public bool delayBaozha = false;

	/// <summary>
	/// Seconds the kicking hero has stayed in contact; mUpdate pushes only after 0.2 s.
	/// </summary>
	float moveDelaytime = 0;

	public void mUpdate(float deltaTime)
	{
		// Goes up before the alive check; it keeps running even while the bomb is flying in or
		// sliding.
		delayUpdateTime += deltaTime;
		if (!this.alive||!AppDelegate.gameStart) {
			destoryBody ();
			return;
		}

		PropController prop = SingtonMgr.mapFactory.MapPointList [_i, _j].propObj;

		if (!this.cfBaozha&&prop!=null && prop.isCtrl && prop._Type==12) {
			//踩到球会爆炸
			startFire ();
			return;
		}

		if (stopEat) {
			// Landing happens once the arc drops below the row: the bomb snaps to its cell, gets
			// its row sort order, registers its warning cells and turns its body on.
			if (this.transform.position.y < _j) {
				setSort ();
				stopEat = false;
				this.transform.position = new Vector2 (_i, _j);

				//包括另外一个障碍检测
				SingtonMgr.bombFactory.addWarnListById (_i, _j);

				mBody.Active = true;
			} else {
				float v = verticalSpeed - g * delayUpdateTime;
				this.transform.Translate ((this.transform.position.x>_i?-1:1) * transform.right * speed * deltaTime,Space.World);
				this.transform.Translate(transform.up * v * deltaTime, Space.World);
			}
			return;
		}

		if (MoveDir == 0 && XJhero!=null) {
			moveDelaytime += deltaTime;

			float dis = Vector2.Distance (XJhero.MBody.Pos, mBody.Pos);

			// The push keeps going only while the hero is moving and stays 0.5 to 1.3 units away;
			// otherwise the hero is forgotten. move is called on every tick after 0.2 s, until it
			// sets MoveDir.
			if (XJhero.isMoving () && dis <= 1.3f && dis > 0.5f) {
				if (moveDelaytime >= 0.2f) {
					//人和跟着移动
					move (MoveDirs);
				}
			} else {
				MoveDir = 0;
				XJhero = null;
			}
		} else {
			moveDelaytime = 0f;
		}

		//处理此泡泡的移动
		if (sMove && MoveDir != 0) {
			moveUpdateTime += deltaTime;

			bool checkIsMoveOk = false;

			//加速
			float _speed = Constant.getDelaySpeed(0.3f);

			float posX = this.transform.position.x;
			float posY = this.transform.position.y;
			if (MoveDir == 1) {
				posX += _speed;

                if (Constant.battleType == protocol.BATTLE_TYPE.FOOTBALL)
                {
                    if (MoveDir == 1 || MoveDir == -1)
                    {
                       
                        float v = verticalSpeed2 - g * moveUpdateTime;
                        posY += v * deltaTime;
                        if (posY < _j)
                        {
                            posY = _j;
                        }
                    }
                }


				// The |posX-mbX|<1 test stops an early snap while the bomb wraps around. Example:
				// sliding +x from 12 toward target 1, posX 12 is already >= 1 but too far away; it
				// passes MapWidth, wraps to 0, and then snaps at 1.
				if (posX >= mbX&&Math.Abs(posX-mbX)<1) {
					posX = mbX;
					posY = mbY;
					checkIsMoveOk = true;
				} else if (posX > Constant.MapWidth+0.05f) {
					posX = 0;
				}
			} else if (MoveDir == -1) {
				posX -= _speed;

                if (Constant.battleType == protocol.BATTLE_TYPE.FOOTBALL)
                {
                    if (MoveDir == 1 || MoveDir == -1)
                    {
                      

                        float v = verticalSpeed2 - g * moveUpdateTime;
                        posY += v * deltaTime;
                        if (posY < _j)
                        {
                            posY = _j;
                        }
                    }
                }

				if (posX <= mbX&&Math.Abs(posX-mbX)<1) {
					posX = mbX;
					posY = mbY;
					checkIsMoveOk = true;
				} else if (posX < -0.05f) {
					posX = Constant.MapWidth;
				}
			} else if (MoveDir == 2) {
				posY += _speed;
				if (posY >= mbY&&Math.Abs(posY-mbY)<1) {
					posX = mbX;
					posY = mbY;
					checkIsMoveOk = true;

                 
				} else if (posY > Constant.MapHeight+0.05f) {
					posY = 0;
				}
			} else if (MoveDir == -2) {
				posY -= _speed;
				if (posY <= mbY&&Math.Abs(posY-mbY)<1) {
					posX = mbX;
					posY = mbY;
					checkIsMoveOk = true;

                 
				} else if (posY < -0.05f) {
					posY = Constant.MapHeight;
				}
			}

			// On arrival the cell is saved, all move state is cleared, the row sort order comes
			// back, the new cell is checked for an explosion, and the pusher can attack again.
			if (checkIsMoveOk) {
				_i = Convert.ToInt32 (posX);
				_j = Convert.ToInt32 (posY);
				MoveDir = 0;
				MoveDirs = 0;
				sMove = false;

				setSort ();

				//检测下移动的位置是否会被炸爆炸
                SingtonMgr.propFactory.ifbombBaozha(new Vector2(_i,_j));


				if (XJhero != null) {
					XJhero.stopAttack = false;
				}
				XJhero = null;
				canMove = false;

			}

			updatePos (posX, posY);
		} else {
			delayUpdateTime2 += 1;
			if (delayUpdateTime2 == 59 || delayUpdateTime2 == 119 || delayUpdateTime2 == 179 || delayUpdateTime2 == 239) {
				// Convert rounds (n+1)/60, so ticks 59, 119, 179 and 239 give 103, 104, 105 and
				// 106, and the cap keeps the last two at 104.
				int lighttime = Math.Min (102 + Convert.ToInt32 (Math.Max ((float)(delayUpdateTime2 + 1) / 60.0f, 0)), 104);
				// Each of the four arms marks up to flameNum cells with that value, stops at a
				// wall or a cell marked 101, and skips cells that already hold the value.
				for (int i = 1; i <= flameNum; i++) {
					var posy = new Vector2 (_i + i, _j);

					if (posy.x <= Constant.MapWidth - 1) {
						Point tt = SingtonMgr.mapFactory.MapPointList [Convert.ToInt32 (posy.x), Convert.ToInt32 (posy.y)];

						if (tt.IsWarn == 101 || tt.IsWall != 0) {
							break;
						}

						if (lighttime != tt.IsWarn) {
							SingtonMgr.mapFactory.setMapAiWall (tt.X, tt.Y, lighttime,uid);
						}
					}
				}
				for (int i = -1; i >= -flameNum; i--) {
					var posy = new Vector2 (_i + i, _j);

					if (posy.x >= 0) {
						Point tt = SingtonMgr.mapFactory.MapPointList [Convert.ToInt32 (posy.x), Convert.ToInt32 (posy.y)];

						if (tt.IsWarn == 101 || tt.IsWall != 0) {
							break;
						}

						if (lighttime != tt.IsWarn) {
							SingtonMgr.mapFactory.setMapAiWall (tt.X, tt.Y, lighttime,uid);
						}
					}
				}

				for (int i = 1; i <= flameNum; i++) {

					var posy = new Vector2 (_i, _j + i);

					if (posy.y <= Constant.MapHeight - 1) {
						Point tt = SingtonMgr.mapFactory.MapPointList [Convert.ToInt32 (posy.x), Convert.ToInt32 (posy.y)];
						if (tt.IsWarn == 101 || tt.IsWall != 0) {
							break;
						}

						if (lighttime != tt.IsWarn) {
							SingtonMgr.mapFactory.setMapAiWall (tt.X, tt.Y, lighttime,uid);
                      
						}
					}
				}
				for (int i = -1; i >= -flameNum; i--) {
					var posy = new Vector2 (_i, _j + i);
					if (posy.y >= 0) {
							Point tt = SingtonMgr.mapFactory.MapPointList [Convert.ToInt32 (posy.x), Convert.ToInt32 (posy.y)];
						if (tt.IsWarn == 101 || tt.IsWall != 0) {
							break;
						}
                    

						if (lighttime != tt.IsWarn) {
							SingtonMgr.mapFactory.setMapAiWall (tt.X, tt.Y, lighttime,uid);
						}
					}
				}

			}

			// The trigger latch is cleared only after the fuse time has passed and on frames
			// divisible by 10.
			if (cfBaozha && delayUpdateTime >= baozhaTime && AppDelegate.curFrame%10==0) {
				cfBaozha = false;
			}

			// The fuse counts only while the bomb is not being pushed; startFire still does
			// nothing while sMove is set.
			if (MoveDir == 0 && delayUpdateTime >= baozhaTime) {
				baozhaTime += 2f;
				startFire ();
			}

			// On the tenth idle tick a second 0.2 by 0.2 rect shape is added to the body.
			if (delayUpdateTime2 == 10 && mBody!=null) {
				ShapeInfo shape = new ShapeInfo();
				shape.type = ShapeType.Rect;
				shape.width = 0.2f;
				shape.height = 0.2f;
				shape.categoryBit = Constant.BulletBit;
				shape.maskBit = Constant.HeroBit + Constant.FloorBit;

				mBody.createShape(shape);
			}
		}
	}

	public void startFire()
	{
		// cfBaozha stops repeat triggers from the fuse, from a ball prop and from outside callers.
		if (cfBaozha || sMove) {
			return;
		}
		cfBaozha = true;
		bombBaozha ();

		if (myHero != null) {
			//爆炸声音
			myHero.playMusic(2);
		}
	}

	public void bombBaozha()
	{
		CmdCreateFlames (this.gameObject.transform.position);
	}

	/// <summary>
	/// bombPos is not used; the explosion comes from the grid cell in _i/_j, and
	/// bombFactory.checkBombBaozha does the work.
	/// </summary>
	private void CmdCreateFlames(Vector2 bombPos){
		SingtonMgr.bombFactory.checkBombBaozha(_i,_j,0);
	}

	void OnDrawGizmos(){
		if (mBody != null) {
			foreach (BaseShape baseShap in mBody.Shapes) {
				if (baseShap.MShapeType == ShapeType.Rect) {
					RectShape shape = baseShap as RectShape;
					Gizmos.color=Color.red;
					Vector3 center=new Vector3(mBody.Pos.x,mBody.Pos.y,0);
					Vector3 size=new Vector3(shape.MRect.width,shape.MRect.height,0);
					Gizmos.DrawWireCube (center, size);
				}
			}
		}
	}

	#region 碰撞处理

	/*
	 * 碰撞逻辑
	 **/ 
	public void onContactBegin(ConcactInfo info)
	{
		if (info.Body1 == null || mBody == null) {
			return;
		}

		PhysicsBody shapeBody;
		if (info.Body1.Id == mBody.Id) {
			shapeBody = info.Body2;
		} else {
			shapeBody = info.Body1;
		}
	
		if (shapeBody != null && alive) {
			HeroController hero = shapeBody.MGameObject.GetComponent<HeroController>();

			// A hero can kick only when the bomb is still, the hero has tiPaoPao, is not in ball
			// mode and is not riding a pet.
			if (hero != null && hero.propHelper != null && MoveDir == 0 && hero.propHelper.tiPaoPao && !hero._modelQBaseHelper.isBall() && hero.propHelper.isPetRide == 0) {
				bool isCanMove = false;
				// The bomb must lie ahead of the hero in the hero's facing direction; a hero
				// facing away does not set up a push.
				if (hero.nowDirection == 1) {
					if (this.transform.position.x > hero.MBody.Pos.x) {
						isCanMove = true;
					}
				} else if (hero.nowDirection == -1) {
					if (this.transform.position.x < hero.MBody.Pos.x) {
						isCanMove = true;
					}
				} else if (hero.nowDirection == 2) {
					if (this.transform.position.y > hero.MBody.Pos.y) {
						isCanMove = true;
					}
				} else if (hero.nowDirection == -2) {
					if (this.transform.position.y < hero.MBody.Pos.y) {
						isCanMove = true;
					}
				}
					
				// Only the pusher and direction are saved here; mUpdate makes the push after the
				// contact lasts 0.2 s.
				if (isCanMove) {
					canMove = true;
					MoveDirs = hero.nowDirection;
					XJhero = hero;
				}
				MoveDir = 0;
				return;
			}
		}
	}

	#endregion


	#region 接口实现 IPhysicsEvent

	public void onContactPre (ConcactInfo info)
	{
	}

	public void onContactPost (ConcactInfo info)
	{
	}

	public void onContactEnd (ConcactInfo info)
	{
		if (info.Body1 == null || mBody == null) {
			return;
		}

		PhysicsBody shapeBody;
		if (info.Body1.Id == mBody.Id) {
			shapeBody = info.Body2;
		} else {
			shapeBody = info.Body1;
		}
	}
	#endregion
}
