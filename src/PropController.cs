/*
 * Runs one pickup item on the map grid. PropFactory.createProp calls createBody and then initData,
 * which leaves the item at zero scale until mUpdate counts down showPropTime and calls setVisible;
 * from then on Unity's Update grows it to full size and bobs it. A hero touching its static,
 * crossable body gets it through eatProp. Most paths stop while the cell at (_i, _j) holds a
 * mapObj, and setTouShiAction acts only in that case. Controlled type 19 items fly along fightFace
 * inside mUpdate and flag themselves with setDel, which the next mUpdate turns into destoryBody.
 */
using System;
using UnityEngine;
public class PropController : MonoBehaviour, IPhysicsEvent {
    // 物理body模块
    private PhysicsBody mBody;
    /// <summary>
    /// Null until createBody runs and again after destoryBody; updatePos and onContactEnd check for
    /// that.
    /// </summary>
    public PhysicsBody MBody {
        get { return mBody; }
    }

    // 地图位置
    private int pos;
    public int Pos {
        set { pos = value; }
        get { return pos; }
    }
    // 是否自己
    public bool isCtrl = false;
    /// <summary>
    /// Set by setHero. A hero whose Uid matches cannot eat this item until onContactEnd clears this
    /// field when that hero's body stops touching.
    /// </summary>
    public HeroController ctrlHero = null;
    /// <summary>
    /// Travel direction for a controlled type 19 item: 1 is +x, -1 is -x, 2 is +y, -2 is -y; any
    /// other value leaves the position unchanged in mUpdate.
    /// </summary>
    public int fightFace = 0;
    /// <summary>
    /// Hero body position captured in setHero; mUpdate measures flight range from it.
    /// </summary>
    Vector2 startPoint;
    private int id;
    /// <summary>
    /// Set in initData as i * Constant.maxMapXi + j; PropFactory maps it back to a cell with
    /// Constant.getMapXById/getMapYById, and it is the id passed to removeProp and eatProp.
    /// </summary>
    public int Id {
        set { id = value; }
        get { return id; }
    }

    public int _i;
    public int _j;
    /// <summary>
    /// Cleared when a hero takes the item or destoryBody runs; after that setvisibles will not show
    /// it and contacts are ignored.
    /// </summary>
    public bool alive = true;
    void Start () {
    }

    public void setShowPropTime(float _time) {
        showPropTime = _time;
    }

    public int _Type=0;
    public int wId = 0;

    //推送的变量
    bool moveFace = false;
    /// <summary>
    /// Deferred removal flag, consumed at the start of the next mUpdate.
    /// </summary>
    bool removeBody = false;
    /// <summary>
    /// Seconds left before the item appears; Update does nothing while this is above zero.
    /// </summary>
    public float showPropTime = 0;
    /// <summary>
    /// Lets setTouShiAction skip calls that repeat the current state.
    /// </summary>
    bool nowTouShiType = false;
    int updateTimes = 0;
    /// <summary>
    /// Set by setDeadDownPos; blocks eating and routes every update to the paowuxian motion.
    /// </summary>
    public bool stopEat = false;
    bool notmoveProping1 = false;
    bool notmoveProping2 = false;
    int maxMoveFrames = 0;
    int deadMoveFace = 0;
    float moveSpeedX = 0;
    float moveSpeedY = 0;
    paowuxian paowuxianObj;

	public GameObject ballObj = null;
    /// <summary>
    /// Only the row counts: each step up in _j lowers the order by Constant.maxMapXi, so items on
    /// lower rows draw over higher ones; add of 1 lifts the item one step above its row.
    /// </summary>
    public void setSort(int add = 0) {
        int _sortingOrder = (Constant.MapHeight - _j) * Constant.maxMapXi + Constant.MapWidth;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = _sortingOrder + add; 
    }

    GameObject propYYObj = null;
    /// <summary>
    /// Needs createBody first because setvisibles toggles mBody.Active. The item ends active but at
    /// zero scale with a 0.6 second delay.
    /// </summary>
    public void initData(int i,int j,int type, int wid) {

        _i = i;
        _j = j;
        wId = wid;
        Id = i * Constant.maxMapXi + j;
        _Type = type;
        setSort();
        // Type 31 items skip the "sprite" child; other types enable it half a unit below with a
        // fixed sortingOrder of 5.
        if (type != 31) {
            propYYObj = transform.Find("sprite").gameObject;
            propYYObj.SetActive(true);
            propYYObj.transform.localPosition = new Vector2(0.0f,-0.5f);
            propYYObj.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }

        gameObject.SetActive(true);
        transform.localScale = new Vector2(0f,0f);
        setvisibles(true);
        setShowPropTime(0.6f);
    }
    public void setBallPropObj(GameObject _obj) {
		ballObj = _obj;
		ballObj.transform.parent = transform ;
		ballObj.transform.localScale = new Vector2(0f,0f);
	}


    public void updatePos(float x,float y)
    {
        if (mBody != null)
        {
            transform.position = new Vector2(x, y);
            mBody.Pos = new Vector2(x, y);
        }
    }
    /// <summary>
    /// Type 19 items snap to the hero's body position and keep it as the start point for the range
    /// check.
    /// </summary>
    public void setHero(HeroController _hero) {
        ctrlHero = _hero;
        if (_Type == 19) {
            updatePos(_hero.MBody.Pos.x,_hero.MBody.Pos.y);
            startPoint = _hero.MBody.Pos;
        }
    }
    /// <summary>
    /// Does nothing for a dead item being shown or while the cell holds a mapObj. Only controlled
    /// items jump straight to full scale.
    /// </summary>
    public void setvisibles(bool _bool) {

        if(alive == false && _bool == true) {
            return;
        }
        if (SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj != null )
        {
            return;
        }
        this.gameObject.SetActive(_bool);
        if (mBody != null) {
            this.mBody.Active = _bool;
        }
        if (_bool == true) {
            if (this.isCtrl == true) {
                this.transform.localScale = new Vector2(1f, 1f);
            }
        }
    }
	/// <summary>
	/// At full alpha the item restarts at 0.3 scale; Update then adds 0.2 to x and 0.15 to y per
	/// frame, so x reaches 1 after four frames (0.5, 0.7, 0.9, 1) and y after five.
	/// </summary>
	public void setVisible(bool _bool,float toumingdu = 1f) {
		if (SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj != null )
		{
			return;
		}
        setSort();
        nowTouShiType = false;
        this.setvisibles(_bool);
        this.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,toumingdu);
        if (_bool == true) {
            if (toumingdu == 1f) {
                this.transform.localScale = new Vector2(0.3f, 0.3f);
            }
        }
    }
    /// <summary>
    /// On: full size, 60 percent alpha, one sorting step up. Off: shrunk to zero scale.
    /// </summary>
    public void setTouShiAction(bool _bool) {
        if(nowTouShiType == _bool || SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj == null ) {
            return;
        }
        nowTouShiType = _bool;
        
        if (_bool == true)
        {
            setSort(1);
            this.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.6f);
            this.transform.localScale = new Vector2(1f, 1f);
        }
        else
        {
            setSort();
            this.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
            this.transform.localScale = new Vector2(0f, 0f);
        }
    }
    /// <summary>
    /// Static rect with category PropBit and mask HeroBit, crossable, so heroes trigger the contact
    /// callbacks without being blocked.
    /// </summary>
    public void createBody(float i,float j,float w = 0.4f,float h = 0.4f) {
        mBody = PhysicsWorld.Instance.createBody();
        mBody.MGameObject = this.gameObject;
        mBody.EventDispter = this;
        mBody.IsStatic = true;

        this.mBody.Pos = new Vector2(i,j);

        float _w = w;
        float _h = h;

        mBody.Width = _w;
        mBody.Height = _h;
        ShapeInfo sinfo = new ShapeInfo ();
        sinfo.type = ShapeType.Rect;
        sinfo.width = _w;
        sinfo.height = _h;
        sinfo.categoryBit = Constant.PropBit;
        sinfo.maskBit = Constant.HeroBit;
        sinfo.canCross = true;
        mBody.createShape(sinfo);
    }

    /// <summary>
    /// Removing the PropController component lets getMapPreFabs, which skips objects that still
    /// carry one, reuse the pooled object; the factory then clears the cell's propObj.
    /// </summary>
    public void destoryBody() {
        alive = false;
        if (mBody != null)
        {
            mBody.Active = false;
            mBody.destory(true);
            mBody = null;
        }
        gameObject.SetActive(false);
        if (paowuxianObj != null) {
            Destroy(paowuxianObj);
        }
        if (gameObject.GetComponent<PropController>() != null)
        {
            Destroy(gameObject.GetComponent<PropController>());
        }
        SingtonMgr.propFactory.removeProp(id);

        if (propYYObj != null) {
            propYYObj.SetActive(false);
        }
    }

    public void setDel() {
        removeBody = true;
    }


    // Update is called once per frame
    void Update() {

        if (stopEat == true) {
            if (AppDelegate.gameStart == false)
            {
                runDownAction(Time.deltaTime);
            }
            return;
        }
        
        if (showPropTime > 0 || alive == false) {
            return;
        }
        if (SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj != null)
        {
            return;
        }
        updateTimes ++;
        if (gameObject.active == true && gameObject.transform.localScale.x != 1f || gameObject.transform.localScale.y != 1f) { //放大
            float sX = Math.Min(gameObject.transform.localScale.x + 0.2f,1f);
            float sY = Math.Min(gameObject.transform.localScale.y + 0.15f,1f);
            gameObject.transform.localScale = new Vector2(sX,sY);
        } else {
            if (gameObject.active == true && isCtrl == false && nowTouShiType == false) {
                // One step every third frame when Constant.runModel is 1, every fifth otherwise.
                if (updateTimes % ( Constant.runModel == 1 ? 3 : 5) == 0) {
                    // Moves 0.01 per step between _j + 0.2 and _j + 0.4; from _j + 0.3 it takes
                    // about ten steps to reach the top.
                    float _up_ = 0.1f;
                    float v = 0.01f;
                    float _x = transform.position.x;
                    float _y = transform.position.y;

                    if (moveFace == false) {
                        if (_y > _j + 0.3f + _up_) {
                            moveFace = true;
                            _y = _j + 0.3f + _up_;
                        } else {
                            _y += v;
                        }
                    } else {

                        if (_y < _j + 0.3f - _up_) {
                            moveFace = false;
                            _y = _j + 0.3f - _up_;
                        } else {
                            _y -= v;
                        }

                    }
                    transform.position = new Vector2(_x,_y);
                }
            }
        }
    }

    /// <summary>
    /// The paowuxian component moves the item from _pos toward its own cell, drawn at sortingOrder
    /// 3000 from zero scale.
    /// </summary>
    public void setDeadDownPos(Vector2 _pos)
    {
        stopEat = true;
        
        paowuxianObj = gameObject.AddComponent<paowuxian>();
        paowuxianObj.init(this, _pos, new Vector3(_i, _j, 0f), null);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3000;
        transform.localScale = new Vector3(0f,0f,0f);
        setShowPropTime(0f);
    }

    /// <summary>
    /// Needs paowuxianObj, which only setDeadDownPos creates.
    /// </summary>
    public void runDownAction(float deltaTime)
    {
        updateTimes ++;
        paowuxianObj.mUpdate(deltaTime);
    }

    /// <summary>
    /// Counts mUpdate calls; a controlled item cannot be eaten before it reaches 30.
    /// </summary>
    int startTimeFrame = 0;
    /// <summary>
    /// Called from outside each tick. A removal flagged on the previous tick runs first. A falling
    /// item then advances only its motion. Otherwise the appear delay counts down, and controlled
    /// type 19 items fly.
    /// </summary>
    public void mUpdate(float deltaTime)
    {
        startTimeFrame ++;
        if (removeBody == true)
        {
            destoryBody();
        }

        if(stopEat == true && alive == true) {
            runDownAction(deltaTime);
            return;
        }

        if (SingtonMgr.mapFactory.MapPointList[_i, _j].mapObj != null)
        {
            return;
        }

        if (showPropTime > 0 && alive == true)
        {
            // Clamping at zero makes the equality test fire once, on the tick that ends the delay.
            showPropTime = Math.Max((showPropTime - deltaTime),0);
            if (showPropTime == 0)
            {
                setVisible(true);
            }
        }


        if (alive == true && isCtrl == true && _Type == 19) {
            float windSpeed = Constant.getDelaySpeed(0.3f);
            
            float _x = transform.position.x;
            float _y = transform.position.y;
            if (fightFace == 1)
            {
                _x = _x + windSpeed;
                transform.rotation = Quaternion.Euler(0f,0f,180f);
            }
            else if (fightFace == -1)
            {
                _x = _x - windSpeed;
            }
            else if (fightFace == 2)
            {
                _y = _y + windSpeed;
                transform.rotation = Quaternion.Euler(0f,0f,-90f);
            }
            else if (fightFace == -2)
            {
                _y = _y - windSpeed;
                transform.rotation = Quaternion.Euler(0f,0f,90f);
            }
            // The clamp works on the rounded cell: _x of MapWidth - 0.4 rounds to MapWidth and is
            // pulled back to MapWidth - 1, which keeps the lookup below in range.
            if (Mathf.RoundToInt(_x) >= Constant.MapWidth) {
                _x = Constant.MapWidth - 1;
            } else if (Mathf.RoundToInt(_x) < 0)
            {
                _x = 0;
            }

            if (Mathf.RoundToInt(_y) >= Constant.MapHeight)
            {
                _y = Constant.MapHeight - 1;
            }
            else if (Mathf.RoundToInt(_y) < 0)
            {
                _y = 0;
            }
            setSort();
            transform.position = new Vector2(_x,_y);
            
            Point x = SingtonMgr.mapFactory.MapPointList[Mathf.RoundToInt(_x),Mathf.RoundToInt(_y)];
            
            bool ifBianJie = false;
            if (fightFace == 1)
            {
                if (_x >= Constant.MapWidth - 1)
                {
                    ifBianJie = true;
                }
            }
            else if (fightFace == -1)
            {
                if (_x <= 0)
                {
                    ifBianJie = true;
                }
            }
            else if (fightFace == 2)
            {
                if (_y >= Constant.MapHeight - 1)
                {
                    ifBianJie = true;
                }
            }
            else if (fightFace == -2)
            {
                if (_y <= 0)
                {
                    ifBianJie = true;
                }
            }

            //预先计算
            if (Mathf.RoundToInt(startPoint.x) != x.X || Mathf.RoundToInt(startPoint.y) != x.Y)
            {
                if (ifBianJie == false && Vector2.Distance(startPoint,new Vector2(_x,_y)) > BaseData.ToolBaseMap[_Type].Value1) {
                    ifBianJie = true;
                }
                if (ifBianJie == true || (x != null && (x.mapObj != null || x.bombObj != null || (x.ifHeroBeing == true && (ctrlHero == null || x.HeroBeingUid != ctrlHero.Uid)))))
                {
                    setDel();
                    if (x != null && x.bombObj != null) {
                        x.bombObj.startFire();
                    }
                }
            }
            else if (ifBianJie == true)
            {
                setDel();
            }
        }
    }
	
	/// <summary>
	/// Uses whichever body of the pair is not this item's. A controlled item also needs 30 ticks
	/// and must not be type 12.
	/// </summary>
	public void onContactBegin(ConcactInfo info) {

		PhysicsBody body;
		if (info.Body1.Id == mBody.Id)
		{
			body = info.Body2;
		}
		else
		{
			body = info.Body1;
        }
        if (body.MGameObject.tag == "Hero" && alive == true && stopEat == false ) { //咬住身体会吃到道具
            HeroController _hero = body.MGameObject.GetComponent<HeroController>();
            if ( _hero._alive == true && _hero._modelZombieHelper.IsZombie == false && ( isCtrl == false || startTimeFrame >= 30) && ( isCtrl == false || _Type != 12 ) && _hero.propHelper.stopEatProp == false ) {

                if ( _Type == 31 && _hero._modelQBaseHelper.isBall() == true ) {

                } else {
                    // The type 31 item is used up by releasing ballObj to the base, and eatProp is
                    // not called.
                    if (_Type == 31 &&  _hero.propHelper.isDuoBaseMap == true) {
                        alive = false;
                        mBody.Active = false;
                        _hero._modelQBaseHelper.releaseBallToBase(ballObj); //释放
                        return;
                    }
                    if(ctrlHero == null || ctrlHero.Uid != _hero.Uid || ctrlHero == null) { //非操作英雄不能吃自己放出来的炸弹
                        // Clearing alive and the body before eatProp stops a second contact from
                        // taking the same item.
                        alive = false;
                        mBody.Active = false;
                        _hero.eatProp(_Type,Id);
                    }
                }
            }
        }
    }
	
	public void onContactPre(ConcactInfo info) {
	}
	
	public void onContactPost(ConcactInfo info) {
	}
	
	/// <summary>
	/// mBody is null after destoryBody, so a late callback returns here.
	/// </summary>
	public void onContactEnd(ConcactInfo info) {
        if( mBody == null) {
            return;
        }
		PhysicsBody body;
		if (info.Body1.Id == mBody.Id)
		{
			body = info.Body2;
		}
		else
		{
			body = info.Body1;
		}
        if (body.MGameObject.tag == "Hero")
        {
            HeroController _hero = body.MGameObject.GetComponent<HeroController>();
            Debug.Log("remove prop");
            if(ctrlHero != null && _hero.Uid == ctrlHero.Uid) {
                ctrlHero = null;
            }
        }
    }

    void OnDrawGizmos() {

    }
}
