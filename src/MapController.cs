/*
 * Drives one tile object on a grid battle map: a pushable box, a grass patch that hides heroes, a
 * team base, or a zombie-mode pillar with health, picked in initData from a numeric type code.
 * createBody reads mtypeName, canDuo and isBase, so initData has to run first for the body size,
 * collision bits and crossability to match the tile. A push starts in onContactBegin, which
 * records the touching hero. mUpdate waits until that hero keeps walking into the box for 0.3 s,
 * then move checks the neighbour cell, startMove updates the shared grid, and mUpdate slides the
 * box one cell. Hiding works through the contact callbacks, which keep a per-hero timer in
 * HideHeroList and a per-hero overlap count, and mUpdate rechecks distance every 0.1 s to set the
 * hidden or in-base state. Grid cells, ball lists and hero helper flags are shared with
 * SingtonMgr.mapFactory, SingtonMgr.propFactory and HeroController.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections.Generic;

using System;
using Random = UnityEngine.Random;

using WebSocketSharp;

public class MapController : MonoBehaviour, IPhysicsEvent{
	
	/*
	 * 物理世界控制
	 */
	private  PhysicsBody mBody;  
	
	public PhysicsBody MBody {  
		get { return mBody; }  
	}

	/// <summary>
	/// Cleared once by destoryBody; every later call to destoryBody, startMove and mUpdate returns
	/// early.
	/// </summary>
	public bool alive = true;
    public int _i;
    public int _j;
    
    public GameObject _gameObject;
    
    /// <summary>
    /// Set by startMove while a one-cell slide is in progress and cleared by mUpdate when the box
    /// reaches its target cell.
    /// </summary>
    private bool sMove;
	
    public bool canMove;
    /// <summary>
    /// Direction of the current push (1 = +x, -1 = -x, 2 = +y, -2 = -y); 0 means idle, and move
    /// ignores new requests while it is non-zero.
    /// </summary>
    private int MoveDir;
    /// <summary>
    /// Direction the touching hero faced at contact; the push only fires while the hero still faces
    /// this way.
    /// </summary>
    private int MoveDirs;

    /// <summary>
    /// Hero currently touching a movable box and possibly pushing it, set in onContactBegin.
    /// </summary>
    private HeroController XJhero;

    // Use this for initialization
    void Start () {
	}
    private int duoMapTimes;
    public bool canDuo;
    private int duoMapFace = 1;
    /// <summary>
    /// Target cell of the current slide, used to compute the sprite sorting order while moving.
    /// </summary>
    private int mbX;
	private int mbY;
	/// <summary>
	/// Time the hero has spent walking into the box; it resets whenever the push conditions stop
	/// holding.
	/// </summary>
	private float moveDelaytime;

    public int mtypeName;
	
	/// <summary>
	/// Set when a box is pushed onto grass, so the box destroys itself on arrival instead of
	/// occupying the cell.
	/// </summary>
	private bool isMoveSuccessDestory;
	
	/// <summary>
	/// Start cell of the last push, cleared in the grid when the box is destroyed after landing in
	/// grass.
	/// </summary>
	private int oldX;
	private int oldY;

	/// <summary>
	/// True only for types 3005 and 3006 during a grab-ball battle; these are the central base
	/// tiles.
	/// </summary>
	public bool getBaseMap(int typeName)
	{
		return (typeName==3005 || typeName==3006)?(Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL):false;
		
	}
	
	/// <summary>
	/// True only for type 3017 during a zombie battle.
	/// </summary>
	public bool getZombieBaseMap(int typeName)
	{
		return (typeName==3017)?(Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE):false;
	}

	//0-p_3001 
    public void initData(int typeName = 0, int i = 0, int j = 0){
        // Types 2001–2999 are pushable boxes, and every other type is marked static for Unity.
        if (typeName > 2000 && typeName < 3000)
        {
            canMove = true;
        }
        else {
        gameObject.isStatic = true;
        }
		// Types 4001–4999 are grass that heroes can hide in.
		if (typeName > 4000 && typeName < 5000)
		{ 
          canDuo = true;
		}
		
		// A zombie-mode pillar starts at full health taken from VariableBaseMap entry 39 and is
		// registered with the map factory.
		if (Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE && typeName == 3899)
		{
			AllBlood = BaseData.VariableBaseMap[39].intValue;
			NowBlood = BaseData.VariableBaseMap[39].intValue;
			isZhuzi = true;
			SingtonMgr.mapFactory.addZombieZhuziObj(this);
		}
		
		if (Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL)
		{
			if (typeName == 3998 || getBaseMap(typeName))
			{
				isBase = true;
				if (getBaseMap(typeName))
				{
					isBaseMiddle = true;
				}
				// Base cells are made walkable in the grid, with the base acting as a crossable
				// trigger instead of a wall.
				SingtonMgr.mapFactory.MapPointList [i, j].setIsWall (0);
			}    
		}
		
		if (Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE)
		{
			if (typeName == 3998 || getZombieBaseMap(typeName))
			{
				isBase = true;
				if (getZombieBaseMap(typeName))
				{
					isBaseMiddle = true;
					SingtonMgr.mapFactory.MapBaseObj = this;
				}
				SingtonMgr.mapFactory.MapPointList[i, j].setIsWall(0);
			}
		}

	  	// Cached here because reloadMapPath and the movement sorting code change this renderer
	  	// later.
	  	_spriteObj = GetComponent<SpriteRenderer>();

		mtypeName = typeName;
		
		if (getBaseMap(typeName))
		{
            // The base belongs to team 1 if it is in the left half of the map, otherwise to team
            // 2; for example, with MapWidth 20, i = 3 gives team 1 and i = 16 gives team 2.
            BaseTeamId = i < Constant.MapWidth / 2 ? 1 : 2;
            // One ball prop is spawned for each team in the battle and attached to this base
            // through addBallObj.
            for (int _time = 0; _time < AppDelegate.nowBattleTeamNum; _time++)
            {
				GameObject item = AppDelegate._resLoadClass.getMapPreFabs(); 
				GameObject _gameObject = item;
                _gameObject.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_31", "prop");
                _gameObject.name = "map_base_prop";
                _gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2900;
                addBallObj(_gameObject, true);
            }
            reloadMapPath();
		}
	    else if (canDuo)
		{
            // Only maps 2 and 4 give grass a rustle effect, each with its own skeleton and
            // vertical offset.
            if (SingtonMgr.mapFactory.nowMapId == 2 || SingtonMgr.mapFactory.nowMapId == 4 )
            {
                string skeletonName = "skeleton_effect_cao1";
                if (SingtonMgr.mapFactory.nowMapId == 2)
                {
                    skeletonName = "skeleton_effect_cao2";
                }
                // skeletonPrefab1 first holds the loaded asset and is then replaced by the spawned
                // instance, which playSpine and hideSkeleton toggle.
                skeletonPrefab1 = View.ui.getSpineAsset(skeletonName,string.Empty); //get asset
                GameObject skeletonObj = (GameObject)Instantiate(skeletonPrefab1, new Vector3(0f, 0f, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                skeletonObj.transform.parent = transform;
                skeletonObj.transform.localPosition = new Vector3(0, SingtonMgr.mapFactory.nowMapId == 2 ? -0.45f : -0.62f, 0);
                skeletonObj.name = skeletonName;
                skeletonAnimation1 = skeletonObj.GetComponent<SkeletonAnimation>();
                skeletonPrefab1 = skeletonObj;
                // Rows nearer the bottom get higher sorting orders so they draw in front; with
                // MapHeight 10 and maxMapXi 20, cell (5,3) gives 7*20+5 = 145, and the effect uses
                // 146 to sit just above its tile.
                int sortI = (Constant.MapHeight - j) * Constant.maxMapXi + i;
                skeletonPrefab1.GetComponent<MeshRenderer>().sortingOrder = sortI + 1;
                skeletonPrefab1.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Gives a base its team-relative look: for example, on map 3 the player's own base uses
    /// "m3_3006" and an enemy base uses "m3_3005".
    /// </summary>
    public void reloadMapPath()
	{
		if (getBaseMap(mtypeName))
		{
			string image_id = "m" + SingtonMgr.mapFactory.nowMapId + "_300";
			if (AppDelegate.MyBattleTeamId == BaseTeamId)
			{
				image_id = image_id + 6;
			}
			else
			{
				image_id = image_id + 5;
			}
			_spriteObj.sprite = View.ui.getMapSpriteAsset(image_id, string.Empty);
		}
	}
    /// <summary>
    /// 添加图腾光环
    /// </summary>
    /// <param name="_ballObj"></param>
    public void addBallObj(GameObject _ballObj, bool isSort = true)
    {
        UnityEngine.Debug.Log("addBallObj");
		// The ball becomes a child of this base, so the local positions set below are relative to
		// the base.
		_ballObj.transform.parent = transform;
        _ballObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        _ballObj.GetComponent<SpriteRenderer>().sortingOrder = 2900;
        _ballObj.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_31_2", "prop");

        // The map factory keeps the ball list per team; this same list is later read back for
        // layout and for stealing.
        SingtonMgr.mapFactory.addBaseBallObjList(BaseTeamId, _ballObj);
        // Lays out all of this team's balls in a row above the base, 0.6 apart: index 0 at x =
        // -0.85, index 2 at x = 0.35, all at y = 1.25.
        if (isSort)
        {
            List<GameObject> objTemp = SingtonMgr.mapFactory.getBaseBallObjListByTid(BaseTeamId);
            for (int a = 0; a < objTemp.Count; a++)
            {
                objTemp[a].transform.localScale = new Vector3(1, 1, 1);
                objTemp[a].transform.localPosition = new Vector3(-0.85f + a * (0.6f), 1.25f, 0);
            }
        }
    }

    public void move(int dir)
    {
        // A push already in progress blocks a new one.
        if (MoveDir != 0)
        {
            return;
        }
        int recodLength = 0;
        // Cells are encoded as one id, i * maxMapXi + j; startMove decodes them with
        // Constant.getMapXById and getMapYById.
        int oldLength = _i * Constant.maxMapXi + _j;
        bool canPush = false;
        if (dir == 1)
        {
            if (_i + 1 < Constant.MapWidth)
            {
                Point p = SingtonMgr.mapFactory.MapPointList[_i + 1, _j];
                // The neighbour must be empty floor, or grass that is currently hideable, and it
                // must be in bounds.
                if (p.IsWall == 0 || (p.IsWall == 2 && p.mapObj.canDuo))
                {
                    // It also must not hold a hero, must not carry warning value 101, and must be
                    // flagged as movable-into.
                    if (!p.ifHeroBeing && p.IsWarn != 101 && p.IfCanMove)
                    {
                        recodLength = (_i + 1) * Constant.maxMapXi + _j;
                        canPush = true;
                    }
                }
            }
        }
        else if (dir == -1)
        {
            if (_i - 1 >= 0)
            {
                Point p = SingtonMgr.mapFactory.MapPointList[_i - 1, _j];
                if (p.IsWall == 0 || (p.IsWall == 2 && p.mapObj.canDuo))
                {
                    if (!p.ifHeroBeing && p.IsWarn != 101 && p.IfCanMove)
                    {
                        recodLength = (_i - 1) * Constant.maxMapXi + _j;
                        canPush = true;
                    }
                }
            }
        }
        else if (dir == 2)
        {
            if (_j + 1 < Constant.MapHeight)
            {
                Point p = SingtonMgr.mapFactory.MapPointList[_i, _j + 1];
                if (p.IsWall == 0 || (p.IsWall == 2 && p.mapObj.canDuo))
                {
                    if (!p.ifHeroBeing && p.IsWarn != 101 && p.IfCanMove)
                    {
                        recodLength = _i * Constant.maxMapXi + (_j + 1);
                        canPush = true;
                    }
                }
            }
        }
        else if (dir == -2)
        {
            if (_j - 1 >= 0)
            {
                Point p = SingtonMgr.mapFactory.MapPointList[_i, _j - 1];
                if (p.IsWall == 0 || (p.IsWall == 2 && p.mapObj.canDuo))
                {
                    if (!p.ifHeroBeing && p.IsWarn != 101 && p.IfCanMove)
                    {
                        recodLength = _i * Constant.maxMapXi + (_j - 1);
                        canPush = true;
                    }
                }
            }
        }

        // A blocked push resets MoveDir, so mUpdate can retry on a later frame.
        if (canPush)
        {
            MoveDir = dir;
            startMove(recodLength, oldLength, dir);
        }
        else
        {
            MoveDir = 0;
        }
    }

    public void startMove(int recodLength, int oldLength, int dir)
    {
        // A destroyed box cannot start a move.
        if (!alive)
        {
            return;
        }
        int toX = Constant.getMapXById(recodLength);
        int toY = Constant.getMapYById(recodLength);
        int fromX = Constant.getMapXById(oldLength);
        int fromY = Constant.getMapYById(oldLength);
        oldX = fromX;
        oldY = fromY;
        Point target = SingtonMgr.mapFactory.MapPointList[toX, toY];
        // Rechecks that the start cell is still this box's cell and that the target holds nothing
        // but hideable grass; otherwise the push is cancelled.
        if (fromX != _i || fromY != _j || (target.mapObj != null && !target.mapObj.canDuo))
        {
            MoveDir = 0;
            return;
        }
        mbX = toX;
        mbY = toY;
        // Both the target and source cells are passed to the prop factory's bomb check before the
        // box moves.
        SingtonMgr.propFactory.ifbombBaozha(new Vector2(toX, toY));
        SingtonMgr.propFactory.ifbombBaozha(new Vector2(fromX, fromY));
        // On an empty target, the grid record moves from the old cell id to the new one; on grass,
        // the box keeps its grid record and is destroyed on arrival.
        if (target.mapObj == null)
        {
            SingtonMgr.mapFactory.setMapRecodToObj(recodLength, oldLength, 2);
        }
        else
        {
            //推入草地后销毁
            isMoveSuccessDestory = true;
            // While the box slides in, the grass stops being a hiding spot and stops letting
            // bodies cross; mUpdate restores both when the box lands.
            target.mapObj.canDuo = false;
            target.mapObj.mBody.Shapes[0].CanCross = false;
        }
        // MoveDir together with sMove makes mUpdate start sliding on its next call.
        MoveDir = dir;
        sMove = true;
    }
	
	public void createBody(float i,float j,float w=1,float h=1,int step=0){
		// Central bases use a 3x3 body so heroes register as inside from a wider area.
		if (getBaseMap(mtypeName)){
			 w=3;
			 h=3;
		}
		_i = (int)i;
		_j = (int)j;
		mBody = PhysicsWorld.Instance.createBody ();
		mBody.MGameObject = gameObject;
		mBody.EventDispter = this;
		mBody.IsStatic = true;
		mBody.Pos = new Vector2 (i, j);
		// Type 3998 gets a non-static body.
		if (mtypeName == 3998)
		{
			mBody.IsStatic = false;
		}
		//矩形
		float realWidth=w;
		float realHeight=h;
		mBody.Width = realWidth;
		mBody.Height = realHeight;
		
		ShapeInfo shapeInfo = new ShapeInfo();  
		shapeInfo.type = ShapeType.Rect;  
		shapeInfo.width =realWidth;  
		shapeInfo.height =realHeight;

        // Layer choice: with step 0, types up to 3000 or from 4000 use WaiWeiBit, and anything
        // else uses FloorBit; for example, 2500 gives WaiWeiBit, 3500 gives FloorBit, and any type
        // with step 1 gives FloorBit.
        shapeInfo.categoryBit = (step == 0 && (mtypeName <= 3000 || mtypeName >= 4000)) ? Constant.WaiWeiBit : Constant.FloorBit;

        //碰撞位
        shapeInfo.maskBit = Constant.HeroBit + Constant.BulletBit + Constant.PropBit;
        	// Grass and bases report contacts but let heroes, bullets and props pass through.
        	if (canDuo || isBase)
		{
			shapeInfo.canCross = true;
		    
		}
		mBody.createShape (shapeInfo);

	}
    	
	//物理检测相交销毁
	public void destoryBody(bool isDel=false,bool isDeltime=true,bool clearPoint=true){
		// The alive flag makes repeated calls harmless and stops mUpdate and startMove afterwards.
		if (!alive)return ;
		alive = false;
		if (mBody!=null)
			mBody.destory (true);
		
		mBody = null;
		
		// Grid cleanup only happens once the game has started; the prop factory is asked to show
		// whatever prop is registered at this cell's id.
		if (AppDelegate.gameStart)
		{
			SingtonMgr.propFactory.showPropById(Constant.getTyId(_i, _j));
			// After landing in grass, the grass now owns the current cell, so only the push's
			// start cell is cleared.
			if (!clearPoint)
			{
				SingtonMgr.mapFactory.MapPointList[oldX, oldY].setMapObj(null);			
			}
			else
			{
				SingtonMgr.mapFactory.MapPointList[_i, _j].setMapObj(null);
			}
        }

		//删除障碍物
		if (isDel)
		{
			// By default the GameObject is removed after a 0.1 s delay rather than at once.
			if (isDeltime)
			{
				Destroy(gameObject, 0.10f);    
			}
			else
			{
				Destroy(gameObject);    
			}
			
		}

        //清除草地效果
        if (canDuo && XJhero!=null)
        {
            // A grass tile with a recorded hero clears that hero's hidden state when it goes away.
            XJhero.propHelper.setDuoCaoMap(false);
        }

    }
    /// <summary>
    /// Does nothing once the body is destroyed, keeping the sprite and the physics position from
    /// drifting apart.
    /// </summary>
    public void updatePos(float x,float y){
		if (mBody == null)
			return;
		transform.position = new Vector2 (x, y);
		//collider
		mBody.Pos = new Vector2 (x,y);
		
	}


    // Update is called once per frame
    public void mUpdate(float deltaTime)
    {
		// Destroyed tiles do no push or hide processing.
		if (!alive)
		{
			return ; 
		}

        // Push trigger: a movable box that is idle and has a touching hero builds up
        // moveDelaytime.
        if (canMove && MoveDir == 0 && XJhero != null)
        {
            moveDelaytime += deltaTime;
            // The hero must not be pushing another box, must be moving, must be within 1.05 units
            // center to center, and must still face the direction recorded at contact.
            if (!XJhero.isTuiBox && XJhero.isMoving() && (Vector2.Distance(XJhero.MBody.Pos, mBody.Pos) <= 1.05f)
					&& MoveDirs == XJhero.faceDir)
            {
				   // move runs only after 0.3 s of steady pushing; after that it is called on each
				   // frame until the push starts.
				   if (moveDelaytime>=0.3f)
					{
					move(MoveDirs);  
					}
					
            }
            else
            {
                // Any break in the conditions drops the hero, so a new contact is needed to push
                // again.
                MoveDir = 0;
                XJhero = null;
            } 
        }else {
            // Moving, immovable or untouched boxes keep the push timer at zero.
            moveDelaytime = 0;  
        }
        // Slide phase: this hero is marked as pushing, and the flag is moved off whichever hero
        // held it before.
        if (sMove && MoveDir != 0){
            if (XJhero != null)
            {
                if(moveBoxHeroCopy != null)
                {
                    moveBoxHeroCopy.isTuiBox = false;
                }
                XJhero.isTuiBox = true;
                moveBoxHeroCopy = XJhero;
            }

            bool isSuccess = false;

            //移动
            float delaySpeed = Constant.getDelaySpeed(0.05f);

            // The position advances by getDelaySpeed(0.05f) per call along MoveDir and is clamped
            // to exactly one cell away, which marks arrival.
            float _xtemp = transform.position.x;
            float _ytemp = transform.position.y;
            if (MoveDir == 1)
            {
                _xtemp = _xtemp + delaySpeed;
                if (_xtemp >= _i + 1)
                {
                    _xtemp = _i + 1;
                    isSuccess = true;
                }
            }
            else if (MoveDir == -1)
            {
                _xtemp = _xtemp - delaySpeed;
                if (_xtemp <= _i - 1)
                {
                    _xtemp = _i - 1;
                    isSuccess = true;
                }
            }
            else if (MoveDir == 2)
            {
                _ytemp = _ytemp + delaySpeed;
                if (_ytemp >= _j + 1)
                {
                    _ytemp = _j + 1;
                    isSuccess = true;
                }
            }
            else if (MoveDir == -2)
            {
                _ytemp = _ytemp - delaySpeed;
                if (_ytemp <= _j - 1)
                {
                    _ytemp = _j - 1;
                    isSuccess = true;
                }
            }

            // The sorting order uses the target cell for the whole slide, so the box draws in its
            // destination row from the first frame.
            int sortI = (Constant.MapHeight - mbY) * Constant.maxMapXi + mbX;
            _spriteObj.sortingOrder = sortI;

            // On arrival the grid coordinates snap to the new cell and every hero's pushing flag
            // is cleared; the hero is kept as pusher only while still moving.
            if (isSuccess)
            {
                _i = (int)_xtemp;
                _j = (int)_ytemp;
                if (XJhero)
                {
                    XJhero.isTuiBox = false;
                    if (!XJhero.isMoving())
                    {
                        XJhero = null;    
                    }
                }

                if (moveBoxHeroCopy)
                {
                    moveBoxHeroCopy.isTuiBox = false;
                    moveBoxHeroCopy = null;
                }

                sMove = false;
                MoveDir = 0;

                // A box that landed in grass gives the grass back its hiding and crossing, then
                // destroys itself without clearing the grass cell.
                if (isMoveSuccessDestory)
                {
                    var grassObj = SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj;
                    if (grassObj != null && grassObj.mBody != null)
                    {
                        grassObj.canDuo = true;
                        grassObj.mBody.Shapes[0].CanCross = true;
                    }
                    destoryBody(true, true, false);
                }

            }

            // Runs every slide frame, including the arrival frame, so the final snapped position
            // is applied.
            updatePos(_xtemp, _ytemp);
        }

        //草地和大本营的躲藏检测
        if (canDuo || isBase)
        {
            // Hide check: only heroes that have an entry in HideHeroList and a non-negative timer
            // are processed; -1 marks a hero that has left.
            for (int h = 0; h < HeroManger.Instance.heroMapsKey.Count; h++)
            {
                string heroKey = HeroManger.Instance.heroMapsKey[h];
                HeroController hero = HeroManger.Instance.heroMaps[heroKey];
                if (!HideHeroList.ContainsKey(hero.Uid) || HideHeroList[hero.Uid] < 0f)
                {
                    continue;
                }

                // A hero already hidden with a timer at 0, or one overlapping more than one grass
                // patch, stays hidden without a distance check.
                if (!isBase && canDuo)
                {
                    if ((hero.propHelper.isDuoCaoMap && HideHeroList[hero.Uid] == 0f) || hero.propHelper.DuoCaoNum > 1)
                    {
                        hero.propHelper.setDuoCaoMap(true);
                        continue;
                    }
                }

                // The timer is reset each time it reaches 0.1 s, so distance is rechecked about
                // ten times a second.
                HideHeroList[hero.Uid] += deltaTime;
                float hideTime = HideHeroList[hero.Uid];
                if (hideTime >= 0.1f)
                {
                    HideHeroList[hero.Uid] = 0f;
                    Vector2 myPos = transform.position;
                    // Bases count a hero as inside within 1.5 units of the tile center, and grass
                    // within 0.5.
                    bool inRange = isBase
                        ? Vector2.Distance(hero.MBody.Pos, myPos) <= 1.5f
                        : Vector2.Distance(hero.MBody.Pos, myPos) <= 0.5f;
                    if (inRange)
                    {
                        // On first entry to a base, zombie mode releases the hero's people, and in
                        // other modes a carried ball moves from the hero onto this base.
                        if (isBase && !hero.propHelper.isDuoBaseMap)
                        {
                            hero.propHelper.setDuoBaseMap(true);
                            if (Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE)
                            {
                                hero._modelZombieHelper.releasePeople(true);
                            }
                            else if (hero._modelQBaseHelper.isBall())
                            {
                                // With the ball attached to this base, the hero's reference to it
                                // is then removed.
                                addBallObj(hero._modelQBaseHelper.ballObj, true);
                                hero._modelQBaseHelper.removeBallObj();
                            }
                        }
                        else if (!hero.propHelper.isDuoCaoMap)
                        {
                            // Entering grass hides the hero and plays the rustle effect; when a
                            // hero has already entered a base, this branch runs for the base tile
                            // as well.
                            hero.propHelper.setDuoCaoMap(true);
                            playSpine();
                        }
                    }
                    else
                    {
                        // Out of range clears only the grass-hidden flag, even for a base.
                        hero.propHelper.setDuoCaoMap(false);
                    }
                }
            }
        }
        
    }
    
/***草地需要监听进入和离开*/
    public void onContactBegin(ConcactInfo info)
    {
        //目的:角色
        if (info.Body1 == null || mBody == null)
        {
            return;
        }

        // The body that is not this tile's body is the other party in the contact.
        PhysicsBody body;
        // info.Body2 may be null here, and a null body ends the handler.
        if (info.Body1.Id == mBody.Id)
        {
            body = info.Body2;
        }else{
            body = info.Body1;
        }
        
        if (body != null)
        {
            // Contacts with anything other than a hero are ignored.
            HeroController tempHero = body.MGameObject.GetComponent<HeroController>();
            if (tempHero == null)
            {
                return;
            }
            // A hero riding the horse pet, or one flagged isBranana, cannot push, and neither can
            // anyone while the box is already moving.
            if (canMove && tempHero.propHelper.isPetRide != (int)PetType.PET_HORSE && MoveDir == 0 && !tempHero.propHelper.isBranana)
            {
                XJhero = tempHero;	
                MoveDirs = tempHero.nowDirection;
                MoveDir = 0;	
            }
            else if (canDuo || isBase)
            {
                //疏开神草
                tempHero.propHelper.DuoCaoNum++;

                // DuoCaoNum counts how many grass or base tiles the hero overlaps; the hide timer
                // only starts at 0 if the hero was not already hidden.
                if (!tempHero.propHelper.isDuoCaoMap)
                {
                    transform.position = mBody.Pos;

                    // Setting 0 here lets mUpdate start its 0.1 s distance checks for this hero.
                    HideHeroList[tempHero.Uid] = 0;
                }
            }
        }

    }
	public void onContactPre(ConcactInfo info){
		
	}
	public void onContactPost(ConcactInfo info){
	}

    /// <summary>
    /// Per-hero hide timer keyed by hero Uid: a value of 0 or more means inside and being checked,
    /// and -1 means the hero has left.
    /// </summary>
    public Dictionary<string, float> HideHeroList = new Dictionary<string, float>();

    /**
	 * 离开
	 */
	public void onContactEnd(ConcactInfo info){

        //目的:角色
        if (info.Body1 == null || mBody==null)
        {
            return;
        }

        // The same body selection as in onContactBegin; null bodies and non-hero objects are
        // ignored.
        PhysicsBody body;
        if (info.Body1.Id == mBody.Id)
        {
            body = info.Body2;
        }else{
            body = info.Body1;
        }
        
        if (body != null)
        {
            HeroController tempHero = body.MGameObject.GetComponent<HeroController>();
            if (tempHero == null)
            {
                return;
            }
			
            // Leaving grass decrements the overlap count, floored at 0, and the hero is unhidden
            // only when no overlapping grass remains.
            if (canDuo)
            {
                transform.position = new Vector2(mBody.Pos.x, mBody.Pos.y);
                //疏开神草
                tempHero.propHelper.DuoCaoNum = Math.Max(0, tempHero.propHelper.DuoCaoNum - 1);
                if (tempHero.propHelper.DuoCaoNum <= 0)
                {
                    tempHero.propHelper.setDuoCaoMap(false);
                }
                // -1 stops mUpdate from rechecking this hero until a new contact begins.
                HideHeroList[tempHero.Uid] = -1;

            }else if(isBase){

                // In grab-ball mode, an enemy hero who had entered this base and carries no ball
                // takes one of this base's balls on the way out.
                if (Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL &&  BaseTeamId != tempHero.TeamId && 
                    tempHero.propHelper.isDuoBaseMap && !tempHero._modelQBaseHelper.isBall()) {
                    //抢球
                    SingtonMgr.mapFactory.getBaseBallObjByTeamid(BaseTeamId, tempHero);
                }

                // Leaving a base also clears the in-base flag and has the hero receive its speed
                // again.
                tempHero.propHelper.DuoCaoNum = Math.Max(0, tempHero.propHelper.DuoCaoNum - 1);
                tempHero.propHelper.setDuoBaseMap(false);
                HideHeroList[tempHero.Uid] = -1f;
                tempHero.reReceiveSpeed();
            }
        }
	}
	/// <summary>
	/// Editor-only view of each rectangular shape as a red wire box at the body position.
	/// </summary>
	private void OnDrawGizmos(){
		if (mBody != null){
			foreach (BaseShape shape in mBody.Shapes){  
				if (shape.MShapeType == ShapeType.Rect){  
					RectShape _shape = (RectShape)shape; 
					Gizmos.color = Color.red;
					Vector3 centerPos = new Vector3(mBody.Pos.x, mBody.Pos.y, 0); 
					Vector3 size = new Vector3(_shape.MRect.width, _shape.MRect.height, 0);
					Gizmos.DrawWireCube(centerPos, size);  
				}  
			} 
		}
		
	}

    #region zhuzi
    /// <summary>
    /// Set for grab-ball and zombie bases in initData; it makes the tile crossable and enables base
    /// hide checks.
    /// </summary>
    public bool isBase;
    /// <summary>
    /// Team that owns this base (1 or 2), from which half of the map it sits in.
    /// </summary>
    public int BaseTeamId;
    public bool isBaseMiddle;
    public int AllBlood;
    /// <summary>
    /// Float, so the ratio for the health bar can be computed directly.
    /// </summary>
    public float NowBlood;
    public bool isZhuzi;
    UIProgressBar ZhuziBloodBar;
    GameObject ZhuziBloodBarObj;
    /// <summary>
    /// The pillar needs both the bar and its GameObject before subZhuziBlood runs, because it
    /// writes to both without null checks.
    /// </summary>
    public void setZhuziBloodBar(UIProgressBar _bar,GameObject _obj)
    {
        ZhuziBloodBar = _bar;
        ZhuziBloodBarObj = _obj;
    }
    /// <summary>
    /// Each call removes one health point from a zombie-mode pillar and updates its bar and sprite.
    /// </summary>
    public void subZhuziBlood()
    {
        if (!isZhuzi)
            return;
		// A pillar already at 0 ignores further hits.
		if (NowBlood == 0)
			return;
        NowBlood = Math.Max(0, NowBlood - 1);
        // With AllBlood 10, one hit leaves 9 and the bar shows 0.9.
        ZhuziBloodBar.value = NowBlood / (float)AllBlood;
        if (NowBlood == 0)
        {
            ZhuziBloodBarObj.SetActive(false);
        }
        // AllBlood / 2 uses integer division, so with AllBlood 7 the damaged sprite "_2" appears
        // at exactly 3 health.
        if (NowBlood <= AllBlood / 2)
        {
            string image_id = "m" + SingtonMgr.mapFactory.nowMapId + "_" + mtypeName;
            if (NowBlood == AllBlood / 2)
            {
                image_id = image_id + "_2";
                gameObject.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset(image_id, string.Empty);
            }
            else if (NowBlood == 0)
            {
                image_id = image_id + "_3";
                gameObject.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset(image_id, string.Empty);
                // At 0 health the pillar shows sprite "_3" and flags the battle result for
                // reloading.
                AppDelegate.reloadBattleResult = true;
                
            }
        }
        Debug.Log("subZhuziBlood i:" + _i + " j:" + _j + " blood:" + NowBlood);
    }

    #endregion zhuzi

    /// <summary>
    /// Returns false for tiles without a rustle effect; otherwise it restarts the one-shot
    /// animation on track 0.
    /// </summary>
    public bool playSpine()
    {
        if (skeletonAnimation1 == null)
            return false;

        skeletonAnimation1.state.ClearTracks();
        skeletonAnimation1.state.SetAnimation(0, "animation", false);
        skeletonPrefab1.SetActive(true);
        // Cancelling the pending hide first means repeated triggers keep the effect visible 0.5 s
        // after the last one.
        CancelInvoke("hideSkeleton");
        Invoke("hideSkeleton", 0.5f);
        return true;
    }
    void hideSkeleton()
    {
        skeletonPrefab1.SetActive(false);
    }


    #region OccupyTime
    /// <summary>
    /// Renderer of this tile, reused for sorting order changes and base sprite swaps.
    /// </summary>
    private SpriteRenderer _spriteObj;
    GameObject skeletonPrefab1;
    SkeletonAnimation skeletonAnimation1;

    /// <summary>
    /// Hero last marked as pushing this box, kept so its flag can be cleared when another hero
    /// takes over or the slide ends.
    /// </summary>
    HeroController moveBoxHeroCopy;
    #endregion OccupyTime

}
