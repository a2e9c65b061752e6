/*
 * Drives one battle hero, either the local player or a robot, on a tile map. Start builds the view
 * children and the helper objects, each of which gets this instance and reads and writes its
 * public fields; initData takes the battle user's data, and createBody makes the PhysicsBody that
 * holds the real position and velocity. Update turns keyboard and on-screen input into control
 * codes, and sendReqHero passes them through MsgManager. The tick-driven mUpdate runs the death
 * and revive countdown, the helpers, bounds clamping and invulnerability. Start reads mBody and
 * heroOtherSkinList[6], so createBody and initData need to have run first.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using System.Linq;
using protocol;
using System.Runtime.InteropServices;
using UnityEngine.UI;
public class HeroController : MonoBehaviour,IPhysicsEvent
{
    /// <summary>
    /// Compared in setPropAction2 against a prop's entry in propHelper.eatProps to decide whether
    /// the eat-prop popup is shown.
    /// </summary>
    public float propTimeOut = 7;
    private Animator playerAnimator;
    public AudioClip[] DraAudio;
    private AudioSource DraAudioSource;
    /// <summary>
    /// Direction code last applied by setDirection: 1 right, -1 left, 2 up, -2 down, 0 stopped.
    /// Unlike nowDirection it never becomes 0, so stop and stun poses keep facing the last way
    /// moved.
    /// </summary>
    public int startMoveFrame1;
    public int startMoveFrame2;
    public Vector2 startMoveVec = new Vector2(0, 0);
    public float Speed = 3.25f;//人物移动速度
    public int faceDir = -2;//默认朝下
    /// <summary>
    /// reMovePos, reMoveDir and moveRelaySize are reset each time sendReqHero sends a new
    /// direction: position to the body's current tile position, the other two to 0 and (-1,-1).
    /// </summary>
    public Vector2 reMovePos = new Vector2(0, 0);
    /// <summary>
    /// Horizontal sign, 1 or -1, used with `moving`. It is zeroed whenever vertical movement or a
    /// full stop is set.
    /// </summary>
    public int movingDir = 0;
    public int reMoveDir = 0;
    bool attacking = false;
    public int TeamId = 1;
    /// <summary>
    /// alive and _alive are both cleared by dead() and both set again by revive(). mUpdate can
    /// restore _alive alone while a pet is ridden, and ifBombCreate needs both to be true.
    /// </summary>
    public bool alive = true;
    public bool _alive = true;
    /// <summary>
    /// Uid of an enemy who touched this hero while it lay dead. It ends the wait at once and is
    /// credited with the kill when the death is finalised.
    /// </summary>
    public string deadUid = string.Empty;
    public string bombDeadUid = string.Empty;//炸死自己人的人
    /// <summary>
    /// moving covers horizontal travel, movingY up, movingY2 down. The setters keep at most one of
    /// them true, and isMoving ORs the three.
    /// </summary>
    public bool moving = false;
    public bool movingY = false;
    public bool movingY2 = false;

    public bool bShowState = true;
    /// <summary>
    /// Extra frames added to the death wait, taken from the oxygen prop time times 60. dead()
    /// zeroes it.
    /// </summary>
    int deadResultTime = 180;
    private string uid;
    private bool isBomb = false;
    private float aiTime = 0.5f;
    public Vector2 moveRelaySize = new Vector2(-1, -1);
    /// <summary>
    /// Direction key 1 to 4 mapped to the frame it was first seen held, or 0 when released. Update
    /// picks the largest, which is the most recent press.
    /// </summary>
    private Dictionary<int, int> anjianTime = new Dictionary<int, int>();
    /// <summary>
    /// Base number of frames a dead hero waits before its death is finalised, unless a teammate or
    /// enemy reaches it first.
    /// </summary>
    int deadTimeOut = 240;
    public bool ifReviveDownTime = false;
    /// <summary>
    /// Robot decision interval in frames, set by resetAiData to at least 2.
    /// </summary>
    public int aiRunTimeFrame = 5;
     
    public float bodyW;
    public float bodyH;

    public bool isTuiBox;
    public float delayTime  = 0;
    [HideInInspector]
    public Rigidbody2D body;
    [HideInInspector]
    public BoxCollider2D bodyCollider;
    public int AniId = 1;
    /// <summary>
    /// Effect children keyed 1 to 4, filled in Start from "animatorObj1".."animatorObj4". Key 1
    /// carries death and speed effects, 2 the second death layer, and 4 the stun effect.
    /// </summary>
    public Dictionary<int, GameObject> animatorGameObj = new Dictionary<int, GameObject>();
    public Dictionary<int, Animator> animatorObj = new Dictionary<int, Animator>();
    Dictionary<int, SpriteRenderer> animatorSpriteObj = new Dictionary<int, SpriteRenderer>();

    /// <summary>
    /// Remaining invulnerability in seconds. mUpdate counts it down by delta time and turns the
    /// effect off when it reaches 0.
    /// </summary>
    public float wudiTime = 0;
    public bool wudiState = false;
    public int nowDirection = 0;
    float sameDelayTime = 0;
    /// <summary>
    /// Edge latch, so holding the bomb input sends only one bomb request until it is released.
    /// </summary>
    bool isCreateBomb = false;
    /// <summary>
    /// Edge latch for the prop-use key, so a held key uses the prop only once.
    /// </summary>
    bool isCtrlTool = false;
    public HeroAiController ai;
    public bool aiModel = false;
    float aiAddTime = 0;
    /// <summary>
    /// Frames counted since death or since a self-rescue began. mUpdate compares it with exact
    /// frame numbers, so it advances by exactly one per tick and resets to 0 while alive.
    /// </summary>
    int delayReviveTime = 0;
    /// <summary>
    /// Frames left before the death is finalised, clamped at 0, recomputed each dead tick.
    /// </summary>
    public int nDeadFrame = 0;
    public HeroPropHelper propHelper;
    public HeroHelper1 _heroHelper1;
    public HeroPetHelper _heroPetHelper;
    public HeroHYHelper _heroHYHelper;
    public ModelBombHelper _modelBombHelper;
    public ModelQBaseHelper _modelQBaseHelper;
    public ModelZombieHelper _modelZombieHelper;
    /// <summary>
    /// Number of whole countdown seconds shown before an automatic revive. Grab-ball battles
    /// override it from the variable table in Start.
    /// </summary>
    private int reviveTime = 3;
    /// <summary>
    /// 1 when this hero is on the local player's team, 2 otherwise. It picks the animator set,
    /// spine asset and team colour.
    /// </summary>
    private int teamAniId = 1;
    public HeroBaseVo HeroData;
    public bool noAiSearch = false;
    public bool stopAttack = false;
    /// <summary>
    /// Tile id to a pending-bomb flag. ifBombCreate sets it before sending a request, so repeated
    /// presses on one tile don't resend, and setAttacking clears it when the reply for that tile
    /// arrives.
    /// </summary>
    public Dictionary<int, bool> toolBombRelease;
    /// <summary>
    /// Decor skin slot to skin id, filled by initData: 1 name box, 2 level flag, 3 foreground, 4
    /// background, 5 bubble (used as the bomb skin), 6 phantom (0 for the zombie team).
    /// </summary>
    public Dictionary<int, int> heroOtherSkinList = new Dictionary<int, int>();
    PhysicsBody mBody;
    public int TeamKey;
    public int deadCurFrame;
    public float nametotalLength;
    public string Uid
    {
        get
        {
            return this.uid;
        }
        set
        {
            this.uid = value;          
        }
    }
    public PhysicsBody MBody
    {
        get { return this.mBody; }
    }
    /// <summary>
    /// Cleared on every death. Its entries are written elsewhere.
    /// </summary>
    public Dictionary<int,float> BaozhaVerlapTab;
    /// <summary>
    /// Revive tile chosen in dead(). relayDead moves the hero there while it is hidden.
    /// </summary>
    public int receiveX;
    public int receiveY;
    public GameObject heroActionObj;
    public SpriteRenderer heroSpriteObj;
    public bool isStart;
    Canvas canvasHeroObj;
    SpriteRenderer teamSpriteObj;
    Transform NameObj;
    /// <summary>
    /// Animator controllers indexed from 0 to the size of the role's name table, built in initData
    /// and resetAni. setRoleAnimator indexes it by animation key.
    /// </summary>
    Dictionary<int, RuntimeAnimatorController> aniControll;
    GameObject obj_use_prop1;
    GameObject obj_use_prop2;
    Image Image_use_prop1;
    Image Image_use_prop2;
    Text Image_use_prop2_text;
    /// <summary>
    /// Key last given to setRoleAnimator. It suppresses reapplying the same key, and the value 17
    /// (win pose) locks out every later key.
    /// </summary>
    private int nowPlayAnimator = 0;
    public bool stopHeroMove = false;
    int sendReqCtrl = 0;
    /// <summary>
    /// Control codes 1 to 5. False marks the one most recently sent, so changeMove and sendReqHero
    /// don't resend a direction or stop that is already in effect.
    /// </summary>
    Dictionary<int, bool> keyCanTouch;
    /// <summary>
    /// Direction key 1 to 4 most recently pressed and still held, or 0. Recomputed every Update.
    /// </summary>
    int curAJCtrl = 0;
    public TeamBattleUser teamData;
    public CommonUser myCommonUser;
    public bool isZiJiuSuccess = false;
    bool isZiJiuUseZhen = false;
    /// <summary>
    /// Sound codes that are also played for other players' heroes. For the local hero, every code
    /// plays.
    /// </summary>
    Dictionary<int, bool> audioSet;
    public AiControlBaseVo aiControlList;

    SpriteRenderer yanyingSpriteObj;
    /// <summary>
    /// Runs once when Unity starts this component. It caches child renderers, builds the four
    /// effect children and creates the helpers. It then applies the default down-facing stop pose
    /// and a first sort order.
    /// </summary>
    private void Start()
    {
        this.isStart = true;
        this.alive = true;

        this.DraAudioSource = transform.GetComponent<AudioSource>();
        this.heroActionObj = transform.Find("heroAction").gameObject;
        this.playerAnimator = heroActionObj.GetComponent<Animator>();
        this.heroSpriteObj = heroActionObj.GetComponent<SpriteRenderer>();
        this.canvasHeroObj = transform.Find("canvas").GetComponent<Canvas>();
        this.teamSpriteObj = transform.Find("canvas/team").GetComponent<SpriteRenderer>();
        // Battle types whose config has IsTeamIcon 0 hide the team badge. initData then shifts the
        // name canvas further left.
        if(BaseData.OpenBaseMap[(int)Model.battleVo.battleType].IsTeamIcon == 0)
        {
            transform.Find("canvas/team").gameObject.SetActive(false);
        }
        this.fatherParent = transform.parent;
        // Effect children are scaled 2x and start hidden. Only playPropAction, the death actions
        // and the speed and stun effects turn them on.
        for (var k = 1; k < 5; k++)
        {
            var animatorChild = transform.Find("animatorObj" + k).gameObject;
            animatorChild.transform.localScale = new Vector2(2, 2);
            animatorChild.SetActive(false);
            animatorGameObj[k] = animatorChild;
            animatorObj[k] = animatorChild.GetComponent<Animator>();
            animatorSpriteObj[k] = animatorChild.GetComponent<SpriteRenderer>();
        }

        if(Constant.battleType == BATTLE_TYPE.GRAB_BALL)
        {
            reviveTime = BaseData.VariableBaseMap[29].intValue;
        }
        this.BaozhaVerlapTab = new Dictionary<int, float>();
        this.toolBombRelease = new Dictionary<int, bool>();

        audioSet = new Dictionary<int, bool>();
        audioSet[2] = true;
        audioSet[4] = true;
        audioSet[5] = true;
        audioSet[6] = true;
        audioSet[7] = true;
        audioSet[10] = true;
        audioSet[11] = true;
        audioSet[12] = true;
        audioSet[13] = true;

        this.keyCanTouch = new Dictionary<int, bool>();
        // Keys 1 to 4 start sendable and stop (5) starts blocked, so changeMove sends no stop
        // until some direction has been sent.
        for(var k = 1; k< 6; k++)
        {
            this.keyCanTouch.Add(k, k == 5 ? false : true);
            this.anjianTime[k] = 0;
        }
        // Every helper is built before setDirection below, because setDirection and
        // setRoleAnimator read propHelper, _heroPetHelper, _heroHYHelper, _modelBombHelper and
        // _modelZombieHelper.
        this.ai = new HeroAiController(this);
        this.propHelper = new HeroPropHelper(this);
        this.propHelper.init();
        this._heroHelper1 = new HeroHelper1(this);
        this._heroHelper1.init();
        this._heroPetHelper = new HeroPetHelper(this);
        this._heroPetHelper.init();
        this._heroHYHelper = new HeroHYHelper(this);
        this._heroHYHelper.init(this.heroOtherSkinList[6]); ;
        this._modelBombHelper = new ModelBombHelper(this);
        this._modelBombHelper.init();
        this._modelQBaseHelper = new ModelQBaseHelper(this);
        this._modelQBaseHelper.init();
        this._modelZombieHelper = new ModelZombieHelper(this);
        this._modelZombieHelper.init();
        // noReturn true forces the pose even though nowDirection already equals 0. With faceDir at
        // -2 this shows stop key 2 and schedules the idle animation after 3 seconds.
        this.setDirection(0, true);
        this.setSortLayer();
    }
    /// <summary>
    /// Looks up the hero config row for the battle user's heroId. It throws if the id is absent
    /// from HeroBaseMap.
    /// </summary>
    public void reloadHeroData()
    {
        this.HeroData = BaseData.HeroBaseMap[teamData.battleData.heroId];
    }

    /// <summary>
    /// Only robots get AI settings. The AI row is chosen by max rank in ranked modes and by level
    /// otherwise.
    /// </summary>
    public void resetAiData()
    {
        if (this.aiModel == false) return;
        int aiStrength = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].IsRank == 1 ? teamData.battleData.maxRankId : teamData.battleData.level;

        this.aiControlList = BaseData.AiControlBaseMap[aiStrength];

        // In zombie battles every robot that isn't currently a zombie uses AI row 30, whatever its
        // strength.
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            if (this._modelZombieHelper == null || this._modelZombieHelper.IsZombie == false)
            {
                this.aiControlList = BaseData.AiControlBaseMap[30];
            }
        }
        // ResponseTime is in seconds and becomes frames at 60 per second, with a floor of 2. For
        // example, 0.3 gives 18 frames and 0.01 gives 2.
        this.aiRunTimeFrame = Convert.ToInt32(Math.Max(Convert.ToInt32(this.aiControlList.ResponseTime*60), 2));
        Debug.Log("uid" + this.uid + " aiStrength" + aiStrength + " aiRunTimeFrame" + this.aiRunTimeFrame + " dsdsd" + AppDelegate.curFrame);
    }

    /// <summary>
    /// 初始化数据 
    /// </summary>
    /// <param name="_list"></param>
    public void initData(TeamBattleUser _list,int key)
    {
        this.TeamId = _list.tId;
        this.Uid = _list.uid;
        this.TeamKey = key;
        this.teamData = _list;

        this.myCommonUser = new CommonUser();
        this.myCommonUser.headBoxId = _list.battleData.headBoxId;
        this.myCommonUser.headImage = _list.battleData.headImage;
        this.myCommonUser.level = _list.battleData.level;
        this.myCommonUser.headImage = _list.battleData.headImage;
        this.myCommonUser.name = _list.battleData.name;
        this.myCommonUser.vipLevel = _list.battleData.vipLevel;

        this.reloadHeroData();
        if (this.teamData.isRobot == true)
        {
            this.aiModel = true;
            this.resetAiData();
        }
      
        // Each decor skin type fills one fixed slot. A later entry of the same type overwrites an
        // earlier one.
        for (var k = 0; k < this.teamData.battleData.decorSkinList.Count; k++)
        {
            var skinData = this.teamData.battleData.decorSkinList[k];
            if (skinData.decorSkinType == DECOR_SKIN_TYPE.LEVEL_FLAG)
            {
                this.heroOtherSkinList[2] = skinData.decorSkinId;
            } else if (skinData.decorSkinType == DECOR_SKIN_TYPE.NAME_BOX)
            {
                this.heroOtherSkinList[1] = skinData.decorSkinId;
            } else if (skinData.decorSkinType == DECOR_SKIN_TYPE.BACKGROUND)
            {
                this.heroOtherSkinList[4] = skinData.decorSkinId;
            } else if (skinData.decorSkinType == DECOR_SKIN_TYPE.BUBBLE)
            {
                this.heroOtherSkinList[5] = skinData.decorSkinId;
            } else if (skinData.decorSkinType == DECOR_SKIN_TYPE.FOREGROUND)
            {
                this.heroOtherSkinList[3] = skinData.decorSkinId;
            } else if (skinData.decorSkinType == DECOR_SKIN_TYPE.PHANTOM)
            {
                if (HeroManger.Instance.ZombieTid == this.TeamId)
                {
                    this.heroOtherSkinList[6] = 0;
                }
                else
                {
                    this.heroOtherSkinList[6] = skinData.decorSkinId;
                }
            }
        }
        // The animator id depends on skin and on whether the hero is on the local team. If the
        // role name table lacks that id, it falls back to skin 1 for the same team.
        this.teamAniId = AppDelegate.MyBattleTeamId == TeamId ? 1 : 2;
        this.AniId = Constant.getRoleAniToId(this.teamData.battleData.skinId, this.teamAniId);
        
        this.aniControll = new Dictionary<int, RuntimeAnimatorController>();
        Dictionary<int, string> nameAniConfig = new Dictionary<int, string>(); 
        if (!Constant.RoleNameAnimator.ContainsKey(this.AniId))
        {
            Debug.Log("找不到Constant.RoleNameAnimator AniId" + this.AniId);
            this.AniId = Constant.getRoleAniToId(1, this.teamAniId);
        }
        nameAniConfig = Constant.RoleNameAnimator[this.AniId];
        for(var k = 0; k < nameAniConfig.Count; k++)
        {
            aniControll[k] = Utils.getHeroIdleBytyId(this.AniId, k);
        }
        this.NameObj = this.transform.Find("canvas/Name");
        this.reloadNameUi();
       

       
        var yingObj = transform.Find("hero_yy").gameObject;
        yingObj.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_-1", "prop");
        yingObj.GetComponent<Transform>().localScale = new Vector2(1, 1);
        this.yanyingSpriteObj = yingObj.GetComponent<SpriteRenderer>();
        yanyingSpriteObj.sortingOrder = 5;

        var tingTid = transform.Find("canvas/team/tid").GetComponent<Text>();
        Font curFont = tingTid.font;
        curFont.RequestCharactersInTexture(this.teamData.battleData.name, tingTid.fontSize, tingTid.fontStyle);
        CharacterInfo characterInfo = new CharacterInfo();
        char[] arr = this.teamData.battleData.name.ToCharArray();

        // Sums the glyph advances of the name at the label's font size to get its drawn width.
        // RequestCharactersInTexture runs first so GetCharacterInfo finds the glyphs.
        this.nametotalLength = 0;
        foreach (char c in arr)
        {
            curFont.GetCharacterInfo(c, out characterInfo, tingTid.fontSize);
            this.nametotalLength += characterInfo.advance;
        }
        // Shifts the canvas left by width/95 so longer names stay centred. For example, an advance
        // total of 190 gives x = -2, or -2.1 when there is no team badge.
        var s = -(this.nametotalLength/95);
        if (BaseData.OpenBaseMap[(int)Model.battleVo.battleType].IsTeamIcon == 0)
        {
            s -= 0.1f;
        }
       transform.Find("canvas").transform.localPosition = new Vector2(s, 0.5f);

        // Shows the team number on the badge. Teams other than the local player's get the second
        // badge sprite and a pale red digit colour (255, 178, 170).
        if (BaseData.OpenBaseMap[(int)Model.battleVo.battleType].IsTeamIcon == 1)
        {
            transform.Find("canvas/team/tid").GetComponent<Text>().text = "" + this.teamData.tId;
            if (this.teamData.tId != AppDelegate.MyBattleTeamId)
            {
                transform.Find("canvas/team").GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("icon_team2", "role");
                var color = new Color(1 , 178.0f / 255, 170.0f/255);
                transform.Find("canvas/team/tid").GetComponent<Text>().color = color;
            }
        }
    }
    public GameObject skeletonPrefab1;
    SkeletonAnimation skeletonAnimation1;
    public Transform fatherParent;
    public bool useSpine = false;
    /// <summary>
    /// Swaps the sprite hero for a Spine skeleton when one exists for this skin and team.
    /// Zombie-team heroes use role 1001. If the asset is missing, useSpine stays false and the
    /// sprite path remains.
    /// </summary>
    public void createSpine()
    {
        var roleid = this.teamData.battleData.skinId;
        var teamId = this.teamAniId;
        if (HeroManger.Instance.ZombieTid == this.TeamId)
        {
            roleid = 1001;
        }
        var spinePath = "skeleton_role" + roleid + "_" + teamId;
        skeletonPrefab1 = View.ui.getSpineAsset(spinePath, "role");
        if (skeletonPrefab1 == null)
        {
            return;
        }
        useSpine = true;
        // skeletonPrefab1 is then overwritten with the spawned instance, so later code that reads
        // its MeshRenderer touches the live copy, not the asset.
        var gameObj = GameObject.Instantiate(skeletonPrefab1, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        gameObj.transform.parent = this.transform;
        gameObj.transform.localPosition = new Vector3(0, -0.2f);
        gameObj.name = spinePath;
        this.skeletonAnimation1 = gameObj.GetComponent<SkeletonAnimation>();
        this.skeletonPrefab1 = gameObj;
        transform.Find("heroAction").gameObject.SetActive(false);

        if (this.useSpine && this._heroHYHelper != null)
        {
            this._heroHYHelper.createSpine(this.teamData.battleData.skinId, this.teamAniId);
        }
    }

    /// <summary>
    /// Instantiates another copy of a skeleton asset without a parent. Setting localPosition on an
    /// unparented object sets its world position to (0, -0.2).
    /// </summary>
    public GameObject createSprine2(GameObject _skeletonPrefab)
    {
        var gameObj = GameObject.Instantiate(_skeletonPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
        gameObj.transform.localPosition = new Vector3(0, -0.2f);
        return gameObj;
    }

    /// <summary>
    /// Zombie mode only: reloads the animator set after team roles change. The zombie team gets
    /// role 1001 on team 1, and others get their own skin. It then replays the stop pose for
    /// faceDir.
    /// </summary>
    public void resetAni()
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE) return;
        if (HeroManger.Instance.ZombieTid == this.TeamId)
        {
            this.AniId = Constant.getRoleAniToId(1001, 1);
        } else
        {
            this.teamAniId = AppDelegate.MyBattleTeamId == TeamId ? 1 : 2;
            this.AniId = Constant.getRoleAniToId(this.teamData.battleData.skinId, this.teamAniId);
        }

       
        Dictionary<int, string> nameAniConfig = new Dictionary<int, string>();
        if (!Constant.RoleNameAnimator.ContainsKey(this.AniId))
        {
            Debug.Log("找不到Constant.RoleNameAnimator AniId" + this.AniId);
            this.AniId = Constant.getRoleAniToId(1, this.teamAniId);
        }
        nameAniConfig = Constant.RoleNameAnimator[this.AniId];
        for (var k = 0; k < nameAniConfig.Count; k++)
        {
            aniControll[k] = Utils.getHeroIdleBytyId(this.AniId, k);
        }

        this.nowPlayAnimator = 0;
        this.setStopAnmator(0);
    }

    /// <summary>
    /// The name turns green for the local player and for the local player's teammates, and red for
    /// everyone else.
    /// </summary>
    public void reloadNameUi()
    {
        NameObj.GetComponent<Text>().text = this.teamData.battleData.name;
        NameObj.GetComponent<Text>().color = Constant.UId == uid || TeamId == AppDelegate.MyBattleTeamId   ? Color.green : Color.red;
    }

    /// <summary>
    /// Passing (0,0) means "use the body position", so this call can't put the transform at the map
    /// origin. updatePos and the mUpdate clamps rely on that default.
    /// </summary>
    public void setHeroPosition(float x = 0,float y = 0)
    {
        if(x != 0 || y != 0)
        {
            this.transform.position =  new Vector2(x, y);//进入的时候设置坐标
        } else
        {
            this.transform.position = mBody.Pos;//进入的时候设置坐标
        }
    }
    public int heroOrderSort;
    public void resetheroOrderSort()
    {
        this.heroOrderSort = 0;
    }

    /// <summary>
    /// The sort order is derived from body position, so rows lower on screen draw over higher ones,
    /// further-right heroes draw over left ones in the same row, and the local hero draws one above
    /// others on the same tile. Renderers are touched only when the value changes or isTrue forces
    /// it.
    /// </summary>
    public void setSortLayer(bool isTrue = false,int _sort = 0)
    {
        // Example: with MapHeight 13 and maxMapXi 100, another player's hero at (4.3, 6.95) gets
        // (13 - 7) * 100 + 4 * 2 + 50 = 658. The +0.1 pushes 6.95 to row 7.
        var sort = (Constant.MapHeight - (int)Math.Floor(this.mBody.Pos.y + 0.1f)) * Constant.maxMapXi + (int)this.mBody.Pos.x * 2 + (Constant.UId == this.uid ? 51 : 50);

        // While stopEatProp is set, the hero sorts above every map row. A nonzero _sort argument
        // overrides both computed values.
        if (this.propHelper.stopEatProp)
        {
            sort =  (Constant.MapHeight + 1)  * Constant.maxMapXi;
        }

        if(_sort != 0)
        {
            sort = _sort;
        }
        if (this.heroOrderSort != sort || isTrue)
        {

            if (BaseData.OpenBaseMap[(int)Model.battleVo.battleType].IsTeamIcon == 1)
            {
                this.teamSpriteObj.sortingOrder = sort;
            }
            this.canvasHeroObj.sortingOrder = sort;
            if (this.useSpine == false)
            {
                this.heroSpriteObj.sortingOrder = sort;
            }
            else
            {
                this.skeletonPrefab1.GetComponent<MeshRenderer>().sortingOrder = sort;
            }
            // In zombie mode the effect children sort one to four above the body, so they stay
            // visible on top of it.
            if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
            {
                for (var k = 1; k <= this.animatorSpriteObj.Count; k++)
                {
                    this.animatorSpriteObj[k].sortingOrder = sort + k;
                }
            }

            if (this.propHelper.isPetRide > 0)
            {
                this._heroPetHelper.setPetSort(sort);
            }
            this._heroHYHelper.setHuanYingSorting(sort);
            this._heroHelper1.setSortLayer(sort);
            this.heroOrderSort = sort;
        }
    }

    // 创建物体
    public void createBody(int i,int j)
    {
        mBody = PhysicsWorld.Instance.createBody();
        mBody.MGameObject = this.gameObject;
        mBody.EventDispter = this;
        mBody.IsStatic = false;
        mBody.Pos = new Vector2(i, j);
        this.bodyW = Constant.MapScale;
        this.bodyH = Constant.MapScale;
        mBody.Width = this.bodyW;
        mBody.Height = this.bodyH;

        ShapeInfo shapeInfo = new ShapeInfo();
        shapeInfo.type = ShapeType.Rect;
        shapeInfo.width = this.bodyW;
        shapeInfo.height = this.bodyH;

        // 哪些分类跟他碰撞
        shapeInfo.categoryBit = Constant.HeroBit;
        // The mask combines wall, bullet, prop and floor categories, so the hero's rect reacts
        // only to those.
        shapeInfo.maskBit = Constant.WaiWeiBit + Constant.BulletBit + Constant.PropBit + Constant.FloorBit;

        shapeInfo.canCross2 = true;
        shapeInfo.canCross3 = false;

        mBody.createShape(shapeInfo);

        mBody.Active = true;
        mBody.GravitySacel = 0;
    }

    /// <summary>
    /// setShapeInfo and resetShapeInfo toggle the CanCross3 flag of the first shape, and force a
    /// re-sort because crossing can change which tiles the hero overlaps.
    /// </summary>
    public void setShapeInfo()
    {
        Debug.Log("setShapeInfo");
        mBody.Shapes[0].CanCross3 = true;
        this.setSortLayer(true);
    }
    public void resetShapeInfo()
    {
        Debug.Log("resetShapeInfo");
        mBody.Shapes[0].CanCross3 = false;
        this.setSortLayer(true);
    }

    /// <summary>
    /// Keeps the longer of the current and new invulnerability unless clear is set. With 2.5 s
    /// left, a call with 1 is ignored, but with clear it drops to 1. The visual effect starts only
    /// when _showAction is true and the time is positive.
    /// </summary>
    public void setWudiTime(float _time,bool clear=false,bool _showAction = false)
    {
        if (wudiTime > _time && clear == false)
        {
            return;
        }
        wudiTime = _time;
        if(wudiTime > 0 && _showAction)
        {
            this._heroHelper1.changeWudiAction(true);
        }
    }

    public void setwudiState(bool _state)
    {
        wudiState = _state;
    }

    /// <summary>
    /// The body is the position source. The transform is then copied from it through
    /// setHeroPosition's (0,0) default.
    /// </summary>
    public void updatePos(float x,float y)
    {
        //更新位置
        this.updateBodyPos(x, y);
        this.setHeroPosition();
    }

    public void updateBodyPos(float x,float y)
    {
        //更新坐标
        mBody.Pos = new Vector2(x, y);
    }

    /// <summary>
    /// Checks gameplay rules and, if allowed, sends one control code over MsgManager. It returns
    /// false when refused and true when sent, or when the code was already in effect and nothing
    /// was sent. With isMove true it returns after the rule checks without sending, which Update
    /// uses as a permission test for local movement prediction.
    /// </summary>
    public bool sendReqHero(int ctrl = 0,bool isJianPan = false,int _type = 0, bool isMove= false)
    {
        if (ctrl != 10) //10不需要遵循任何规则
        {
            // Any of these freezes refuses every code except 10: game not started, pet stops, a
            // forced stop, a pending self-rescue, stopMoveFrame still counting, or a zombie stun.
            if (!AppDelegate.gameStart || this._heroPetHelper.stopPetMove || this._heroPetHelper.stopPetMove2 || this.stopHeroMove
            || this.isZiJiuSuccess == true || this.stopMoveFrame > 0 || this._modelZombieHelper.StopTime > 0)
            {
                return false;
            }
            if ((this.stopAttack == true && ctrl == 6))
            {
                return false;
            }
            // When isZSMG is 1, keyboard directions are mirrored: right and left swap, and so do
            // up and down. Joystick calls that pass isJianPan false aren't mirrored.
            if(isJianPan == true && this.propHelper.isZSMG == 1)
            {
                if (ctrl == 1){
                    ctrl = 2;
                } else if (ctrl == 2)
                {
                    ctrl = 1;
                } else if (ctrl == 3)
                {
                    ctrl = 4;
                }
                else if (ctrl == 4)
                {
                    ctrl = 3;
                }
            }

            // While isBranana is set and the hero is already moving, new movement and stop codes
            // are refused, so the current slide can't be changed.
            if (this.propHelper.isBranana == true && this.isMoving() == true && ctrl >= 1 && ctrl <= 5)
            {
                //不能运动的情况
                return false;
            }
        }

        // Prop 25, whether used as the current prop (7) or from a carry slot (9, slot _type-1), is
        // refused while carrying the ball or inside a base map. Only the local player sees the
        // tip.
        if((ctrl == 7 && this.propHelper.nowCtrlProp == 25) || (ctrl == 9 && this.propHelper.kXieDaiTool.ContainsKey(_type-1) && this.propHelper.kXieDaiTool[_type - 1] == 25))
        {
            if (this._modelQBaseHelper.isBall() || this.propHelper.isDuoBaseMap)
            {
                if (uid == Constant.UId)
                {
                    Proxy.textTipProxy.addText(propHelper.isDuoBaseMap ? "在房间里面不能使用弹簧" : "运包子过程中不能使用弹簧");
                }
                return false;
            }
        }
        if (Constant.battleType == BATTLE_TYPE.FOOTBALL && ctrl == 6) return false;

        // A dead hero in zombie mode can still send codes 5 and above but no direction codes.
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            if(this.alive == false && ctrl < 5) return false;
        }
        if (isMove == true) return true;
        //右 1 左 2 上 3 下 4 //停止动作 5
        //放炸弹 6 //使用道具 7 //转向 8 //使用携带道具 9
        if (ctrl == 1)
        {
            // Each direction branch follows the same pattern. If this direction was the last one
            // sent, nothing is resent. Otherwise the relay state is reset, the code is sent, and
            // only this key is marked as sent, which re-enables the other four.
            if (this.keyCanTouch[1] == false)
            {
                return true;
            }
            this.reMoveDir = 0;
            this.moveRelaySize = new Vector2(-1, -1);
            this.reMovePos = mBody.Pos;
            MsgManager.Instance.send(this.uid, "1");
           
            for (var k=1;k< 6;k++)
            {
                this.keyCanTouch[k] = k == 1 ? false : true;
            }
            this.yMoveFace = 1;
        }
        else if (ctrl == 2)
        {
            if (this.keyCanTouch[2] == false)
            {
                return true;
            }
            this.reMoveDir = 0;
            this.moveRelaySize = new Vector2(-1, -1);
            this.reMovePos = mBody.Pos;
            MsgManager.Instance.send(this.uid, "2");
            for (var k = 1; k < 6; k++)
            {
                this.keyCanTouch[k] = k == 2 ? false : true;
            }
            this.yMoveFace = 2;
        }
        else if (ctrl == 3)
        {
            if (this.keyCanTouch[3] == false)
            {
                return true;
            }
            this.reMoveDir = 0;
            this.moveRelaySize = new Vector2(-1, -1);
            this.reMovePos = mBody.Pos;
            MsgManager.Instance.send(this.uid, "3");
            for (var k = 1; k < 6; k++)
            {
                this.keyCanTouch[k] = k == 3 ? false : true;
            }
            this.yMoveFace = 3;
        }
        else if (ctrl == 4)
        {
            if (this.keyCanTouch[4] == false)
            {
                return true;
            }
            this.reMoveDir = 0;
            this.moveRelaySize = new Vector2(-1, -1);
            this.reMovePos = mBody.Pos;
            MsgManager.Instance.send(this.uid, "4");

            for (var k = 1; k < 6; k++)
            {
                this.keyCanTouch[k] = k == 4 ? false : true;
            }
            this.yMoveFace = 4;
        }
        else if (ctrl == 5)
        {
            if (this.keyCanTouch[5] == false)
            {
                return true;
            }
            // Stop also carries the current frame number. Sending it re-enables all four
            // directions and blocks a repeated stop.
            MsgManager.Instance.send(this.uid, "5", AppDelegate.curFrame);
            for (var k = 1; k < 6; k++)
            {
                this.keyCanTouch[k] = k == 5 ? false : true;
            }
            this.yMoveFace = 0;
        }
        else if (ctrl == 6)//搜索尽量的格子创键
        {               
            //设置炸弹创建的格子位置
            this.ifBombCreate(isJianPan);
        }
        else if (ctrl == 7)//使用道具
        {
            // The prop is used only if one is selected and propHelper allows it, and never while
            // this hero is a zombie.
            if (this.propHelper.nowCtrlProp != 0 && this.propHelper.ifDeadUseProp(this.propHelper.nowCtrlProp))
            {
                if (this._modelZombieHelper.IsZombie == false)
                {
                    MsgManager.Instance.send(this.uid, "17");
                }
            }
        }
        else if (ctrl == 8)//转向
        {
            MsgManager.Instance.send(this.uid, "18", _type);
        }
        else if (ctrl == 9)//使用楔子 type 类型 1-4
        {
            // Carry-slot use is blocked for zombies. _type 1 to 4 maps to slot 0 to 3, which must
            // exist and hold a count above 0.
            if (this._modelZombieHelper.IsZombie){
                return true;
            };
            if (this.propHelper.kXieDaiTool != null && this.propHelper.kXieDaiTool.ContainsKey(_type - 1) && this.propHelper.kXieDaiToolNum[_type - 1] > 0)
            {
                MsgManager.Instance.send(this.uid, "19", this.propHelper.kXieDaiTool[_type - 1], _type - 1);
            }
        }
        else if (ctrl == 10)
        {
            // Code 10 bypasses all gates and reports the tile id of the rounded body position
            // together with the current frame.
            int typeX = Constant.getTyId(Convert.ToInt32(mBody.Pos.x), Convert.ToInt32(mBody.Pos.y));
            MsgManager.Instance.send(this.uid, "1000", AppDelegate.curFrame, typeX);
        } else if(ctrl == 11)
        {
            if (this._modelZombieHelper.zhuaPeopleHero != null)
            {
                MsgManager.Instance.send(this.uid, "20");
            }
        }
        return true;
    }
    /// <summary>
    /// Per-frame input polling for the local player only; other heroes only get the drift
    /// correction at the end. Prop and bomb inputs are edge-triggered through their latches, and
    /// direction keys are timestamped so the newest held key wins.
    /// </summary>
    private void Update()
    {
        if (!AppDelegate.gameStart) return;

        if (uid == Constant.UId)
        {
            if (Model.battleSetVo.isInputKey(BattleKeyEnum.prop))
            {
                if (this.isCtrlTool == false)
                {
                    this.isCtrlTool = true;
                    this.sendReqHero(7, true);
                }
            }
            else
            {
                this.isCtrlTool = false;
            }

            if(Model.battleSetVo.isInputKeyDown(BattleKeyEnum.prop1))
            {
                this.sendReqHero(9, true, 1);
            }
            if (Model.battleSetVo.isInputKeyDown(BattleKeyEnum.prop2))
            {
                this.sendReqHero(9, true, 2);
            }
            if (Model.battleSetVo.isInputKeyDown(BattleKeyEnum.prop3))
            {
                this.sendReqHero(9, true, 3);
            }
            if (Model.battleSetVo.isInputKeyDown(BattleKeyEnum.prop4))
            {
                this.sendReqHero(9, true, 4);
            }

            if(Input.GetKeyDown(KeyCode.E))
            {
                this.sendReqHero(11, true);
            }
        }

        if (uid == Constant.UId)//优化移动
        {
            // Keyboard binding, WASD, or the on-screen pad direction each count as holding a
            // direction. The timestamp is kept only from the first frame held.
            if (Model.battleSetVo.isInputKey(BattleKeyEnum.moveRight) || Input.GetKey(KeyCode.D) ||  BattleUIController.Instance._uiController2.moveface == 1)
            {
                if (this.anjianTime[1] == 0)
                {
                    this.anjianTime[1] = AppDelegate.curFrame;
                }
                    
            }else
            {
                this.anjianTime[1] = 0;
            }
            if (Model.battleSetVo.isInputKey(BattleKeyEnum.moveLeft) || Input.GetKey(KeyCode.A) || BattleUIController.Instance._uiController2.moveface == 2)
            {
                if(this.anjianTime[2] == 0)
                {
                    this.anjianTime[2] = AppDelegate.curFrame;
                }
            }
            else
            {
                this.anjianTime[2] = 0;
            }
            if (Model.battleSetVo.isInputKey(BattleKeyEnum.moveUp) || Input.GetKey(KeyCode.W) || BattleUIController.Instance._uiController2.moveface == 3)
            {
                if (this.anjianTime[3] == 0)
                {
                    this.anjianTime[3] = AppDelegate.curFrame;
                }

            }
            else
            {
                this.anjianTime[3] = 0;
            }
            if (Model.battleSetVo.isInputKey(BattleKeyEnum.moveDown) || Input.GetKey(KeyCode.S) || BattleUIController.Instance._uiController2.moveface == 4)
            {
                if(this.anjianTime[4] == 0)
                {
                    this.anjianTime[4] = AppDelegate.curFrame;
                }
                    
            }
            else
            {
                this.anjianTime[4] = 0;
            }
            //找出按键上面

            var k2 = 0;
            var time = 0;
            for(var k = 1; k < 5; k++)
            {
                if (this.anjianTime.ContainsKey(k) && this.anjianTime[k] > 0 && this.anjianTime[k] > time)
                {
                    time = this.anjianTime[k];
                    k2 = k;
                }
            }
            this.curAJCtrl = k2;

            if (Input.GetKey(KeyCode.J) || Model.battleSetVo.isInputKey(BattleKeyEnum.bomb) || BattleUIController.Instance._uiController2.isPutBomb)
            {
                if (this.isCreateBomb == false)
                {
                    this.isCreateBomb = true;
                    this.sendReqHero(6, true);
                }
            }
            else
            {
                this.isCreateBomb = false;
            }
            // In runModel 1 the client predicts movement. When the wanted direction isn't already
            // the active one and the rules allow it, tiqianMove nudges the transform ahead of the
            // authoritative body update.
            if (Constant.runModel == 1 && Time.frameCount % 1 == 0 && this.curAJCtrl > 0)
            {
                if (this.isMoving() == false || (this.curAJCtrl == 1 && ( this.moving == false || this.movingDir != 1)
                    || (this.curAJCtrl == 2 && (this.moving == false || this.movingDir != -1)) || (this.curAJCtrl == 3 && this.movingY == false)
                    || (this.curAJCtrl == 4 && this.movingY2 == false)))
                {
                    var isSend = this.sendReqHero(this.curAJCtrl,true,0,true);
                    if (isSend)
                    {
                        this.tiqianMove(this.curAJCtrl);
                    }
                }
            }
        }
       
        // If the transform drifts more than half a unit from the body on either axis, it is
        // snapped back, but only on every 30th frame, so small prediction offsets survive.
        if(Math.Abs(this.transform.position.x -  this.mBody.Pos.x) > 0.5f || Math.Abs(this.transform.position.y - this.mBody.Pos.y) > 0.5f)
        {
            if(Time.frameCount % 30==0)
            this.transform.position = this.mBody.Pos;
        }
    }

    /// <summary>
    /// Moves the transform, not the body, one predicted step of 0.7 times the per-frame speed. At
    /// speed 3.25 that is 3.25 / 60 * 0.7, about 0.038 units. The step is taken only if the rounded
    /// target tile is on the map and holds no map object or bomb. notUpdateFace keeps nowDirection
    /// unchanged while the walking animation is set.
    /// </summary>
    public void tiqianMove(int face)
    {
        if (face == 0 || alive == false || face != nowDirection || !AppDelegate.gameStart) return;
        this.setDirection(face == 1 ? 1 : (face == 2 ? -1 : (face == 3 ? 2 : -2)), false, true);//朝哪个方向 左右上下

        var pos = (Vector2)gameObject.transform.position;
        var ySPeed = getSpeed() / 60 * 0.7f;
        var x = mBody.Pos.x;
        var y = mBody.Pos.y;
        if (face == 1)
        {
            x = pos.x + ySPeed;
        }
        else if (face == 2)
        {
            x = pos.x - ySPeed;
        }
        else if (face == 3)
        {
            y = pos.y + ySPeed;
        }
        else if (face == 4)
        {
            y = pos.y - ySPeed;
        }
        var ix = Convert.ToInt32(x);
        var iy = Convert.ToInt32(y);
        if (ix >= 0 && ix < Constant.MapWidth && iy >= 0 && iy < Constant.MapHeight)
        {
            var m = SingtonMgr.mapFactory.MapPointList[ix, iy];
            if (m.mapObj == null && m.bombObj == null)
            {              
                setHeroPosition(x, y);
            }
        }
    }

    /// <summary>
    /// Joystick input: face 0 sends a stop only if the hero is moving. A direction different from
    /// nowDirection is sent, and predicted at once if it was accepted.
    /// </summary>
    public void setYaoganAJ(int face)
    {
        if (face == 0)
        {
            if (this.isMoving())
            {
                this.sendReqHero(5, true);
            }
            return;
        }

        var _dir = face == 1 ? 1 : (face == 2 ? -1 : (face == 3 ? 2 : -2));

        //设置朝向
        if (_dir != nowDirection)
        {
            //发送制动消息
            var isSend = this.sendReqHero(face, true);
            if (isSend)
            {
                this.tiqianMove(face);
                return;
            }           
        }
    }
    /// <summary>
    /// Frames during which sendReqHero refuses input. mUpdate decrements it to 0, and death clears
    /// it.
    /// </summary>
    int stopMoveFrame = 0;
    public void setstopMoveFrame(int frame)
    {
        stopMoveFrame = frame;
    }

    public int yMoveFace = 0;
    /// <summary>
    /// Fixed-step update driven by the battle loop, with _deltatime in seconds. While dead, it
    /// advances the frame-exact death timeline. It then always ticks the ball, bomb, prop and
    /// zombie helpers. Movement, sorting, warnings, invulnerability and bounds run only while the
    /// hero is alive, or dead but not yet finalised.
    /// </summary>
    public void mUpdate(float _deltatime)
    {
        if(this.stopMoveFrame > 0)
        {
            this.stopMoveFrame = this.stopMoveFrame - 1 < 0 ? 0 : this.stopMoveFrame - 1;
        }
        if (!this.alive)
        {
            //死亡的倒计时
            this.setstopMoveFrame(0);
            var addAi = false;
            // Before the countdown starts, and outside zombie mode, any live hero touching the
            // body decides the outcome. A teammate triggers a self-rescue, and an enemy gets kill
            // credit and ends the wait this same tick.
            if (this.ifReviveDownTime == false && this.isZiJiuSuccess == false && Constant.battleType != BATTLE_TYPE.ZOMBIE)
            {
                string fromX = HeroManger.Instance.checkHeroToHero(this.uid, true);
                if (fromX != string.Empty && HeroManger.Instance.getHeroById(fromX).alive)//有人靠近他 自救 可以
                {
                    if (HeroManger.Instance.getHeroById(fromX).TeamId == this.TeamId)
                    {
                        //靠近的是自己的队友,自动自救
                        this.playMusic(6);
                        this.zjRevive();
                    }
                    else
                    {
                        //靠近的是敌人,杀人
                        HeroManger.Instance.heroMaps[fromX]._heroHelper1.addKillNum(uid);
                        this.deadUid = fromX;
                        addAi = true;
                    }
                }
            }

            // A self-rescue shows the rescue pose once. At 30 frames after zjRevive reset the
            // counter, the hero revives in place.
            if (this.isZiJiuSuccess == true)
            {
                if (this.nowPlayAnimator != 10)
                {
                    this.setRoleAnimator(10);
                    this.playDie2Action();
                }

                if(this.delayReviveTime == 30)
                {
                    this.revive(true);
                    isZiJiuSuccess = false;
                }
            }else
            if(Constant.battleType != BATTLE_TYPE.ZOMBIE)
            {
                var deathFrame = deadTimeOut;
                // Oxygen time is converted to extra frames only once, and only while still inside
                // the base wait.
                if (this.delayReviveTime < deathFrame && this.deadResultTime == 0)
                {
                    if(this.propHelper.YangQiPingTime > 0)
                    {
                        this.deadResultTime = this.propHelper.YangQiPingTime * 60;
                    }
                }

                // At frame 30 a robot rolls the seeded random number against UseNeedle. For
                // example, UseNeedle 0.4 succeeds on rolls 0 to 39. It then uses prop 17 unless
                // using prop 18 succeeded.
                if(addAi == false && this.aiModel && this.delayReviveTime == 30 && Constant.getRandBySeed(0,0,99) < Convert.ToInt32(this.aiControlList.UseNeedle * 100) && !this.propHelper.useAiHaveProp(18))
                {
                    this.propHelper.useAiHaveProp(17);
                }
                // Example: deadTimeOut 240 plus 2 seconds of oxygen (120 frames) gives jsFrames
                // 360. Finalising at 360 or on enemy contact hides the body, plays the death
                // sound, settles kill and hatred credit, and drops carried props.
                var jsFrames = deathFrame + this.deadResultTime;
                this.nDeadFrame = Math.Max((jsFrames - this.delayReviveTime), 0);
                if (addAi == true || this.delayReviveTime == jsFrames)
                {
                    // Forcing the counter to jsFrames puts an early finalisation on the same
                    // timeline, so the later exact-frame checks still fire.
                    this.delayReviveTime = jsFrames;

                    this.playMusic(5);
                    this.ifReviveDownTime = true;
                    this.mBody.Active = false;
                    var kUid = this.deadUid;
                    this.setRoleAnimator(9);
                    this.playDie2Action();
                    Debug.Log("delayReviveTime    delayReviveTimedelayReviveTime          -- kUid -- 180  " + kUid + " jsFrames" + jsFrames + " delayReviveTime" + delayReviveTime + " uid" + uid + " isDead" + addAi + " adfsdfds" + AppDelegate.curFrame);
                    this._heroHelper1.addDeadTimes();

                    // A robot killed by another player gains hatred. A robot killer loses one
                    // point, never below 0, and taunts with a 50% chance.
                    if (kUid != string.Empty && kUid != this.uid && this.aiModel)
                    {
                        this.ai.hatred += 1;
                    }

                    if(kUid != string.Empty)
                    {
                        var herod = HeroManger.Instance.getHeroById(kUid);
                        if(herod!= null && herod.aiModel)
                        {
                            herod.ai.hatred = Math.Max(herod.ai.hatred - 1,0);
                            var rand = UnityEngine.Random.Range(0, 100);
                            if(rand < 50)
                            {
                                Proxy.battleChatProxy.addTaunt(kUid);
                            }
                        }
                    }


                    if (Constant.battleType != BATTLE_TYPE.FOOTBALL && this.bombDeadUid != string.Empty && this.bombDeadUid != this.uid)
                    {
                        //炸死的人
                        HeroManger.Instance.heroMaps[this.bombDeadUid]._heroHelper1.addCaptiveNum();
                    }
                    this.deadUid = string.Empty;
                    this.bombDeadUid = string.Empty;
                    this.propHelper.PropDownStart(this.mBody.Pos);
                    if (this.uid == Constant.UId)
                    {
                        this.propHelper.showZhenHelper(false);
                    }
                    this._heroHelper1.setScoreNum(4);
                }else if (this.delayReviveTime == jsFrames + 60)//退出
                {
                    this.relayDead();
                }else if (AppDelegate.isRevive && AppDelegate.gameStart)//重生
                {
                    if (Constant.UId == this.uid)
                    {
                        // With reviveTime 3 the local UI shows 3, 2 and 1 at jsFrames + 120, +180
                        // and +240, and the revive happens at jsFrames + 300.
                        for(var v = 2; v < this.reviveTime + 2; v++)
                        {
                            if (this.delayReviveTime == jsFrames + 60 * v)
                            {
                                BattleUIController.Instance.updateDeadShowNum(this.reviveTime-(v-2));
                            }
                        }
                    }

                    if (this.delayReviveTime == jsFrames + 60*(this.reviveTime+2))
                    {
                        this.revive();
                    }
                }
            }

            this.delayReviveTime++;
        }else
        {
            this.delayReviveTime = 0;
        }
        if(this._modelQBaseHelper != null)
        {
            this._modelQBaseHelper.mUpdate(_deltatime);
        }
        if(this._modelBombHelper != null)
        {
            this._modelBombHelper.mUpdate(_deltatime);
        }
        if(this.propHelper != null)
        {
            this.propHelper.mUpdate(_deltatime);
        }

        if(this._modelZombieHelper != null)
        {
            this._modelZombieHelper.mUpdate(_deltatime);
        }
        // Once the death is finalised, nothing below runs until revive, so movement, sorting and
        // the remaining helpers stay frozen.
        if (this.alive == false && this.ifReviveDownTime)
        {
            return ;
        }
       
        this.changeMove();
        if (this.propHelper.stopEatProp == false)
        {
            this.setSortLayer();
        }

        this._heroHelper1.mUpdate(_deltatime);
        this._heroHYHelper.mUpdate(_deltatime);

        if (this.alive == false) return;
        //提示是否在警告标签里面
        if (this.isMoving() == true)
        {
            // While moving, being within one unit of any warning tile makes HeroManger check that
            // warning's bomb for detonation.
            for(var k=0;k < SingtonMgr.mapFactory.WarnMapsList.Count; k++)
            {
                var warnData = SingtonMgr.mapFactory.WarnMapsList[k];
                if (Vector2.Distance(this.mBody.Pos, new Vector2(warnData.X, warnData.Y)) <= 1f)
                {
                    HeroManger.Instance.ifbombBaozha(new Vector2(warnData.X, warnData.Y), warnData.bombWarnUid, warnData.Id);
                }
            }
        }

        if (Constant.UId == this.uid)
        {
            if (!this.isMoving() && this.sameDelayTime >= 1 && this.aiModel)
            {
                this.sameDelayTime = 0;
            }
            this.sameDelayTime += _deltatime;
        } 
        this._heroPetHelper.mUpdate(_deltatime);
        //重生的无敌倒计时
        if (wudiTime > 0)
        {
            wudiTime = Math.Max(this.wudiTime - _deltatime, 0.0f);
            if(wudiTime == 0)
            {
                this._heroHelper1.changeWudiAction(false);
            }
        }
        // Losing _alive while riding a pet costs the pet instead of the life. The hero dismounts,
        // gets 1 second of invulnerability and has _alive restored.
        if(this._alive == false && this.propHelper.isPetRide > 0)
        {
            this.setWudiTime(1);
            this.propHelper.setPetRide(0);
            this._alive = true;
        }
        // The body is kept inside 0..MapWidth-1 and 0..MapHeight-1 by moving both body and
        // transform onto the edge.
        if (this.mBody.Active)
        {
            if (this.mBody.Pos.x < 0)
            {
                this.updatePos(0, this.mBody.Pos.y);
            }
            if (this.mBody.Pos.x > Constant.MapWidth - 1)
            {
                this.updatePos(Constant.MapWidth- 1, this.mBody.Pos.y);
            }
            if (this.mBody.Pos.y < 0)
            {
                this.updatePos(this.mBody.Pos.x, 0);
            }
            if (this.mBody.Pos.y > Constant.MapHeight - 1)
            {
                this.updatePos(this.mBody.Pos.x, Constant.MapHeight - 1);
            }
        }
    }

    /// <summary>
    /// Local player only, and skipped while the joystick is held, because setYaoganAJ drives
    /// movement then. It resends the held key's direction when it isn't the active one, or sends a
    /// single stop when no key is held.
    /// </summary>
    public void changeMove()
    {
        if(this.uid == Constant.UId && this.keyCanTouch != null)
        {
            if(BattleUIController.Instance._uiController2.yaoganJoy == null || BattleUIController.Instance._uiController2.yaoganJoy.IsHolding == false)
            {

                if (this.curAJCtrl > 0)
                {
                    if (this.keyCanTouch[this.curAJCtrl])
                    {
                        var isSend = this.sendReqHero(this.curAJCtrl, true);
                    }
                }
                else
                if (this.keyCanTouch[5])
                {
                    this.sendReqHero(5, true);
                }
            }
        }

    }

    /// <summary>
    /// Runs one second after the death is finalised. It hides the sprite, parks the body at the
    /// revive point, and deactivates body and object. Without revives it records the death frame
    /// and asks for the battle result to be rebuilt.
    /// </summary>
    public void relayDead()
    {
        if (this.useSpine)
        {
            this.skeletonAnimation1.skeleton.A = 0;
        }
        else
        {
            this.heroSpriteObj.color = new Color(1f, 1f, 1f, 0);
        }
        
        this.updatePos(this.receiveX, this.receiveY);
        this.mBody.Active = false;
        this.gameObject.SetActive(false);
        this.propHelper.removeProp(11);
        this.propHelper.removeProp(16);
        if (AppDelegate.isRevive)
        {
            if (Constant.UId == this.uid)
            {
                BattleUIController.Instance.setDeadJTShow(true, this.gameObject);
            }
        }
        else {
            this.deadCurFrame = AppDelegate.curFrame;
            AppDelegate.reloadBattleResult = true;           
            BattleUIController.Instance._uiController2.closeHeroHead(this, false);
        }
    }
    public bool isMoving()
    {
        if (moving == true || movingY == true || movingY2 == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The "death" clip is never looped. The skeleton is reset to its setup pose and all tracks are
    /// cleared, so no previous clip blends into the new one on track 0.
    /// </summary>
    public void changeSpineState(int dir,string name,bool _bool = true)
    {
        if (this.skeletonAnimation1 == null) return;
        if (name == "death")
        {
            _bool = false;
        }
        this.skeletonAnimation1.skeleton.SetToSetupPose();
        this.skeletonAnimation1.state.ClearTracks();
        this.skeletonAnimation1.state.SetAnimation(0, name, _bool);
    }
   

    public float getSpeed()
    {
        return this.propHelper.getSpeed();
    }

    public float getMaxSpeed()
    {
        return this.propHelper.getMaxSpeed();
    }

    /// <summary>
    /// IPhysicsEvent callbacks, routed here because createBody registers this controller as the
    /// body's dispatcher. Each picks whichever contact body isn't this hero's.
    /// </summary>
    public void onContactBegin(ConcactInfo info)
    {
        PhysicsBody body;
        if (info.Body1.Id == this.mBody.Id)
        {
            body = info.Body2;
        }
        else
        {
            body = info.Body1;
        }
    }


    public void onContactPre(ConcactInfo info)
    {
    }

    public void onContactPost(ConcactInfo info)
    {
        PhysicsBody body;
        if (info.Body1.Id == this.mBody.Id)
        {
            body = info.Body2;
        }
        else
        {
            body = info.Body1;
        }
    }


    public void onContactEnd(ConcactInfo info)
    {
        PhysicsBody body;
        if (info.Body1.Id == this.mBody.Id)
        {
            body = info.Body2;
        }
        else
        {
            body = info.Body1;
        }
    }

    /// <summary>
    /// Horizontal movement: clears both vertical flags and the vertical velocity, then sets x
    /// velocity to speed times direction. For example, 3.25 with mDir -1 gives -3.25. With b false
    /// or mDir 0 the body stops and setDirection(0) shows the stop pose.
    /// </summary>
    public void setMoving(bool b, int mDir = 0,float axis = 0)
    {


        this.moving = b;
        this.movingY = false;
        this.movingY2 = false;
        this.movingDir = mDir;

        var v = mBody.Velocity;
        v.y = 0;
        if (moving == true)
        {
            v.x = this.getSpeed() * this.movingDir;
        }
        else
        {
            v.x = 0;
        }
        this.setVelocity(v);
        //设置朝向
        this.setDirection(mDir);
    }
    /// <summary>
    /// movingUp and movingDown zero horizontal motion. They change facing only when starting, so
    /// stopping keeps the last pose until something else calls setDirection.
    /// </summary>
    public void movingUp(bool b)
    {
        this.movingDir = 0;
        this.movingY = b;
        this.movingY2 = false;
        this.moving = false;

        var v = mBody.Velocity;
        v.x = 0f;
        if (b == true)
        {
            v.y = this.getSpeed();
        }
        else
        {
            v.y = 0;
        }
        this.setVelocity(v);

        if(b == true)
        this.setDirection(2);
    }

    public void movingDown(bool b)
    {
        this.movingY = false;
        this.movingY2 = b;

        this.moving = false;
        this.movingDir = 0;
        var v = mBody.Velocity;
        v.x = 0;
        if (b == true)
        {
            v.y = -this.getSpeed();
        }
        else
        {
            v.y = 0;
        }
        this.setVelocity(v);
        if(b == true)
        this.setDirection(-2);
    }

    public void resetXSpeed()
    {
        Vector2 v = this.getVelocity();
        v.x = 0f;
        this.mBody.Velocity = v;
    }

    public void resetYSpeed()
    {
        Vector2 v = this.getVelocity();
        v.y = 0f;
        this.mBody.Velocity = v;
    }

    /// <summary>
    /// Full stop: zeroes the velocity and all flags, clears the helper's samePos markers, and makes
    /// keys 1 to 4 sendable with their timestamps cleared. Stop key 5 is left as it was.
    /// </summary>
    public void resetXYSpeed(bool isClose = false)
    {
        this.mBody.Velocity = Vector2.zero;
        this.moving = false;
        this.movingY = false;
        this.movingY2 = false;
        this.movingDir = 0;
        this.setDirection(0);
        this._heroHelper1.samePos = new Vector2(-1,-1);
        this._heroHelper1.samePos2 = new Vector2(-1,-1);
        for(var k = 1; k < 5; k++)
        {
            this.keyCanTouch[k] = true;
            this.anjianTime[k] = 0;
        }
    }

    /// <summary>
    /// Reapplies the current speed along the active axis after it changes, for example from props
    /// or a zombie buff, without changing the direction flags.
    /// </summary>
    public void reReceiveSpeed()
    {
        var speed = this.getSpeed();

        if (this.moving == true)
        {
            this.setVelocityX(speed * this.movingDir);
        }
        else if (this.movingY == true)
        {
            this.setVelocityY(speed);
        }
        else if (this.movingY2 == true)
        {
            this.setVelocityY(-speed);
        }
    }

    public Vector2 getVelocity()
    {
        return this.mBody.Velocity;
    }

    public void setVelocity(Vector2 vec)
    {
        this.mBody.Velocity = vec;
    }

    public void setVelocityX(float speedX)
    {
        Vector2 v = this.getVelocity();
        v.x = speedX;
        this.mBody.Velocity = v;
    }

    public void setVelocityY(float speedY)
    {

        Vector2 v = this.getVelocity();
        v.y = speedY;
        this.mBody.Velocity = v;
    }
    /// <summary>
    /// Sets facing and the matching walk or ride animation. It is skipped while dead, when the
    /// direction is unchanged (unless noReturn), during a pet stop while not riding, and once a
    /// battle result exists. Every change cancels the pending idle animation, and stopping
    /// schedules it again after 3 seconds except for zombies.
    /// </summary>
    public void setDirection(int dir, bool noReturn = false,bool notUpdateFace =  false)
    {
        if (alive == false || (noReturn == false && this.nowDirection == dir) || (this._heroPetHelper.stopPetMove == true && this.propHelper.isPetRide == 0) || BattleResultData.Instance.battleResultInt != 0)
        {
            return;
        }

        // Flip is cleared first and set again only for dir 1. Right and left share walk key 5, or
        // ride key 21, and differ only by the mirror.
        if (this.propHelper.isPetRide == 0 || dir != 0)
        {
            this.setFFace(false);
        }

        this.heroActionObj.transform.localScale = new Vector3(1f, 1f, 1f);
        this.CancelInvoke("setIdleAnimator");

        if (notUpdateFace == false)
        {
            this.nowDirection = dir;
        }
       
        if (dir == 1)
        {
            this.setFFace(true);
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(21);
            }
            else
            {
                this.setRoleAnimator(5);
            }
        }
        else if (dir == -1)
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(21);
            }
            else
            {
                this.setRoleAnimator(5);
            }
        }
        else if (dir == 2)
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(22);
            }
            else
            {
               this.setRoleAnimator(6);
            }
        }
        else if ((dir == -2))
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(23);
            }
            else
            {
                this.setRoleAnimator(7);
            }
        }else if(dir == 0 && this.propHelper.isPetRide == 0)
        {
            this.setStopAnmator();
            if(this._modelZombieHelper.IsZombie == false)
            {
                Invoke("setIdleAnimator", 3);
            }
        }
         
        // faceDir keeps the last nonzero direction, so a later stop pose can face it.
        if (dir != 0)
        {
            this.faceDir = dir;
        }

        this._heroPetHelper.setPetDir();
        this._modelBombHelper.resetPeopleImagePath();
    }

    /// <summary>
    /// Called by Invoke 3 seconds after stopping. It switches to idle key 4 only if the hero is
    /// still alive, standing, not riding, not sliding, not mid-rescue and the game is running.
    /// </summary>
    public void setIdleAnimator()
    {
        if (!alive || this.propHelper.isBranana || this.isMoving() || this.propHelper.isPetRide != 0 || this.isZiJiuSuccess || AppDelegate.gameStart == false) return;
        this.setRoleAnimator(4);
    }

    public void setFFace(bool _bool)
    {
        if (this.useSpine)
        {
            this.skeletonAnimation1.skeleton.FlipX = _bool;
        }
        else
        {
            this.heroSpriteObj.flipX = _bool;
        }
    }

    /// <summary>
    /// Stun pose for the faceDir: key 26 left or right (mirrored for right), 27 up, 28 down. Effect
    /// child 4 is shown and hidden after the zombie helper's reStopTime seconds.
    /// </summary>
    public void setYunAnimator()
    {
        this.setStopAnmator();
        this.setFFace(false);
        if (faceDir == 1)
        {
            this.setRoleAnimator(26);
            this.setFFace(true);
        }
        else if (faceDir == -1)
        {
            this.setRoleAnimator(26);
        }
        else if (faceDir == 2)
        {
            this.setRoleAnimator(27);
        }
        else
        {
            this.setRoleAnimator(28);
        }
        animatorGameObj[4].SetActive(true);
        CancelInvoke("resetXuanyun");
        Invoke("resetXuanyun", this._modelZombieHelper.reStopTime);
    }

    public void resetXuanyun()
    {
        animatorGameObj[4].SetActive(false);
    }

    public void setJumpAnimator()
    {
        this.setStopAnmator();
        this.setFFace(false);
        if (faceDir == 1)
        {
            this.setRoleAnimator(11);
            this.setFFace(true);
        }
        else if (faceDir == -1)
        {
            this.setRoleAnimator(11);
        }
        else if (faceDir == 2)
        {
            this.setRoleAnimator(12);
        }
        else
        {
            this.setRoleAnimator(13);
        }
    }
    public void setRenAnimator()
    {
        this.setStopAnmator();
        this.setFFace(false);
        if (faceDir == 1)
        {
            this.setRoleAnimator(14);
            this.setFFace(true);
        }
        else if (faceDir == -1)
        {
            this.setRoleAnimator(14);
        }
        else if (faceDir == 2)
        {
            this.setRoleAnimator(15);
        }
        else
        {
            this.setRoleAnimator(16);
        }
    }

    /// <summary>
    /// Stop pose for _dir, or for faceDir when _dir is 0: keys 0, 1 and 2 on foot, or 21, 22 and 23
    /// when riding. Right reuses the left key mirrored.
    /// </summary>
    public void setStopAnmator(int _dir = 0)
    {
        var dir = _dir != 0 ? _dir : this.faceDir;
        this.setFFace(false);
        if (dir == 1)
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(21);
            }
            else
            {
                this.setRoleAnimator(0);
            }
            this.setFFace(true);
        }else if (dir == -1)
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(21);
            }
            else
            {
                this.setRoleAnimator(0);
            }
        }else if (dir == 2)
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(22);
            }
            else
            {
                this.setRoleAnimator(1);
            }
        }else
        {
            if (this.propHelper.isPetRide != 0)
            {
                this.setRoleAnimator(23);
            }
            else
            {
                this.setRoleAnimator(2);
            }
        }
    }

    /// <summary>
    /// Win pose key 17 also locks setRoleAnimator, so no later animation replaces it. The hero is
    /// stopped, shown at full opacity, loses its pet, and stopHeroMove blocks further input.
    /// </summary>
    public void setWinAnmator()
    {
        if(Constant.battleType == BATTLE_TYPE.ZOMBIE && this.ifReviveDownTime == true)
        {
            return;
        }
        this.stopDie2Action();
        this.heroActionObj.transform.localScale = new Vector3(1f, 1f, 1f);
        this.setFFace(false);
        this.resetXYSpeed(true);
        this.setRoleAnimator(17);
        this.setHide(true, 1,true);
        this._heroPetHelper.setPetObj(false);
        this.stopHeroMove = true;
    }
    public void setFailAnmator()
    {
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE && this.ifReviveDownTime == true)
        {
            return;
        }
        this.stopDie2Action();
        this.heroActionObj.transform.localScale = new Vector3(2f, 2f, 2f);
        this.setFFace(false);
        // Spine plays fail1 once and queues fail2 looping. The sprite path plays key 24, then key
        // 25 half a second later.
        this.resetXYSpeed(true);
        
        if (this.useSpine)
        {
            this.changeSpineState(this.faceDir, "fail1", false);
            this.skeletonAnimation1.state.AddAnimation(0, "fail2", true, 0f);
        } else
        {
            this.setRoleAnimator(24);
            CancelInvoke("setFailAnmator2");
            Invoke("setFailAnmator2", 0.5f);
        }
        this.setHide(true, 1, true);
        this._heroPetHelper.setPetObj(false);
        this.stopHeroMove = true;
      
    }

    public void setFailAnmator2()
    {
        this.setRoleAnimator(25);
    }

    /// <summary>
    /// The phantom helper always receives the requested controller, even when the key is skipped
    /// here. Keys 9 and 10 also hide effect child 1.
    /// </summary>
    public void setRoleAnimator(int key)
    {
        this._heroHYHelper.setHuanYingSpirte(this.aniControll[key], key);
        if (this.nowPlayAnimator == key || this.nowPlayAnimator == 17)
        {
            return;
        }

        if (this.useSpine)
        {
            if (Constant.RoleSpineToName.ContainsKey(key))
            {
                this.changeSpineState(faceDir, Constant.RoleSpineToName[key]);
            }
            else
            {
                Debug.Log("找不到动作" + key);
            }
          
        }
        else
        {
            this.playerAnimator.runtimeAnimatorController = this.aniControll[key];
        }
        this.nowPlayAnimator = key;
        if(key == 9 || key == 10)
        {
            this.resetPropAction1();
        }
    }

    /// <summary>
    /// Despite its name, _hide true makes the hero fully visible and false fades it. mtype 1 fades
    /// to alpha 0. Otherwise teammates of the local player keep 0.5 and enemies 0, and zombie mode
    /// inside a base map uses 0.5. At alpha 0 the name canvas is hidden. isQZ reapplies even when
    /// the state is unchanged.
    /// </summary>
    public void setHide(bool _hide,int mtype,bool isQZ = false)
    {
        if (this.propHelper.hide == _hide && isQZ == false)
        {
            return;
        }
        this.propHelper.hide = _hide;
        
        if (_hide)
        {
            this.canvasHeroObj.gameObject.SetActive(true);
            if (this.useSpine)
            {
                this.skeletonAnimation1.skeleton.A = 1;
            } else
            {
                this.heroSpriteObj.color = new Color(1f, 1f, 1f, 1);
            }
            this.yanyingSpriteObj.color = new Color(1f, 1f, 1f, 1);
            this._heroPetHelper.setColor(new Color(1, 1, 1, 1));
            this.animatorSpriteObj[1].color = new Color(1f, 1f, 1f, 1);
            this.animatorSpriteObj[2].color = new Color(1f, 1f, 1f, 1);
            this._modelBombHelper.bombImageSprite.color = new Color(1f, 1f, 1f, 1);

            this._modelQBaseHelper.setBallShow(1f);
        }
        else
        {
            var color = mtype == 1 ? 0.0f : (AppDelegate.MyBattleTeamId == TeamId ? 0.5f : 0.0f);
            if (Constant.battleType == BATTLE_TYPE.ZOMBIE && propHelper.isDuoBaseMap == true) color = 0.5f;
            this._heroPetHelper.setColor(new Color(1, 1, 1, color));
            if (color == 0f)
            {
                this.canvasHeroObj.gameObject.SetActive(false);
            }

            if (this.useSpine)
            {
                this.skeletonAnimation1.skeleton.A = color;
            }
            else
            {
                this.heroSpriteObj.color = new Color(1f, 1f, 1f, color);
            }
            this.yanyingSpriteObj.color = new Color(1f, 1f, 1f, color);
            this.animatorSpriteObj[1].color = new Color(1f, 1f, 1f, color);
            this.animatorSpriteObj[2].color = new Color(1f, 1f, 1f, color);
            this._modelBombHelper.bombImageSprite.color = new Color(1f, 1f, 1f, color);
            this._modelQBaseHelper.setBallShow(color);
        }
        this._heroHYHelper.setHYShow(_hide);
    }
    /// <summary>
    /// Validates a bomb placement on the nearest tile and sends request "6" with the tile and
    /// nowDirection. Zombies skip the tile rules and are blocked only by their two timers. Others
    /// need a placeable tile with no pending request, no ball carried, no bomb present, and bombs
    /// left.
    /// </summary>
    public void ifBombCreate(bool isJianPan = false)//判空可以直接放的
    {
        if (this.alive == false || this._alive == false) return ;
        // 获取脚下的点
        //处理逻辑是判断当前的格子的节点是不是 空节点
        var _pos = this.getCreateBombPos();

        if(_modelZombieHelper.IsZombie)
        {
            if(_modelZombieHelper.ZombieCCTime > 0 || _modelZombieHelper.ZombieJNTime > 0)
            {
                return;
            }
         
        } else
        {
            var t1 = Constant.getTyId((int)_pos.x, (int)_pos.y);
            var p1 = SingtonMgr.mapFactory.MapPointList[(int)_pos.x, (int)_pos.y];
            if((p1.IsWall == 2 && p1.mapObj.canDuo == false) || p1.IsWall == 1)
            {
                return;
            }
            if (this.toolBombRelease.ContainsKey(t1) && this.toolBombRelease[t1] == true) return;
            if (this._modelQBaseHelper.isBall())
            {
                return;
            }
            var parentBomb = SingtonMgr.mapFactory.MapPointList[(int)_pos.x, (int)_pos.y].bombObj;
            // An occupied tile never gets a new bomb. A standing hero with renPaoPao may try to
            // jump its own unmoving bomb, unless isZSMG is 2 or it is riding.
            if (parentBomb != null)
            {
                if (isMoving() == false && propHelper.renPaoPao == true && parentBomb.myHero.Uid == this.uid && parentBomb.MoveDir == 0 && this.propHelper.isZSMG != 2 && this.propHelper.isPetRide == 0)
                {
                    //能否跳过去
                    parentBomb.renPaoPaoFindSize(this.faceDir,this);
                }
                return;
            }

            //炸弹限制
            var total = this.propHelper.getBombNum();
            if (this.propHelper.nowBombNum >= total)
            {
                return;
            }
            // The tile is marked pending before the request, so a second press can't send twice
            // before setAttacking replies.
            this.toolBombRelease[t1] = true;
        }
       

        //传格子x,y
        MsgManager.Instance.send(this.uid, "6", (int)_pos.x, (int)_pos.y, string.Empty+ this.nowDirection);
    }

    /// <summary>
    /// Rounds a position to a tile. It starts from the body position, or _pos, and _x/_y override
    /// both when both are non-negative. Each axis keeps whichever of rounding x or x + 0.5 lands
    /// nearer x, with Convert.ToInt32's round-half-to-even. For example, 2.6 gives 3, 2.4 gives 2,
    /// 2.5 gives 2 and 3.5 gives 4.
    /// </summary>
    public Vector2 getCreateBombPos(Point _pos = null, float _x = -1, float _y = -1)
    {
        var mpos = mBody.Pos;
        if(_pos != null)
        {
            mpos = new Vector2(_pos.X, _pos.Y);
        }

        if(_x >= 0 && _y >= 0)
        {
            mpos = new Vector2(_x, _y);
        }
        var _pos2 = new Vector2(Mathf.Abs(Convert.ToInt32(mpos.x) - mpos.x) > Mathf.Abs(Convert.ToInt32(mpos.x + 0.5) - mpos.x) ? Convert.ToInt32(mpos.x + 0.5) : Convert.ToInt32(mpos.x), Mathf.Abs(Convert.ToInt32(mpos.y) - mpos.y) > Mathf.Abs(Convert.ToInt32(mpos.y + 0.5) - mpos.y) ? Convert.ToInt32(mpos.y + 0.5) : Convert.ToInt32(mpos.y));
        return _pos2;
    }

    /// <summary>
    /// Applies a placement result. For zombies it starts the attack timer, reapplies speed and
    /// shows the speed effect. For others it clears the tile's pending flag and, when attacking,
    /// creates the bomb locally if under the limit and the tile is empty, counting it and using
    /// skin slot 5.
    /// </summary>
    public void setAttacking(bool b,int x = 0, int y = 0)
    {
        if (_modelZombieHelper.IsZombie)
        {
            if (HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie)
            {
                Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideFinish, 2));
            }

            this._modelZombieHelper.ZombieCCTime = this._modelZombieHelper.startZombieCCTime;
            this.reReceiveSpeed();
            this.setSpeedEffect();
            
        }
        else
        {
            this.attacking = b;
            var t1 = Constant.getTyId(x, y);
            toolBombRelease[t1] = false;

            if (!this.attacking) return;
            // 获取脚下的点

            //客户端自己创建
            //炸弹限制
            var total = this.propHelper.getBombNum();
            if (this.propHelper.nowBombNum >= total)
            {
                return;
            }
            if (SingtonMgr.mapFactory.MapPointList[x, y].bombObj != null)
            {
                return;
            }
            this.propHelper.setBombNum(true);
            // 创建炸弹
            SingtonMgr.bombFactory.createBomb(x, y, this.heroOtherSkinList[5], this.propHelper.getFlameNum(), this.uid, this.TeamId);
            this.playMusic(1);
        }
    }

    /// <summary>
    /// Shows the speed burst effect, swaps to the looping buff effect after 0.2 seconds, and hides
    /// both after startZombieCCTime seconds. Cancelling first keeps only the latest schedule.
    /// </summary>
    private void setSpeedEffect()
    {
        this.animatorGameObj[1].SetActive(true);
        this.animatorObj[1].speed = 1f;
        this._heroPetHelper.setHeroAnimatorPosition(0.5f);
        this.animatorObj[1].runtimeAnimatorController = View.ui.getEffectAsset("jiasubaokai");

        this.CancelInvoke("delayShowSpeedBuff");
        this.Invoke("delayShowSpeedBuff", 0.2f);

        this.CancelInvoke("stopSpeedEffect");
        this.Invoke("stopSpeedEffect", this._modelZombieHelper.startZombieCCTime);
    }

    private void delayShowSpeedBuff()
    {
        this.animatorObj[1].runtimeAnimatorController = View.ui.getEffectAsset("jiasubuff");
    }
    private void stopSpeedEffect()
    {
        this.animatorGameObj[1].SetActive(false);
        this._heroPetHelper.setHeroAnimatorPosition();
    }

    /// <summary>
    /// Maps a sound code to a clip name and plays it on this hero's source. Other players' heroes
    /// play only codes in audioSet, so placing and pickup sounds (1, 3) are heard only for the
    /// local hero. Code 101 and unknown codes stay silent.
    /// </summary>
    public void playMusic(int ctrl)
    {
        if(audioSet.ContainsKey(ctrl) == false && Constant.UId != this.uid) return;

        string playAudio = string.Empty;
        //开始
        if (ctrl == 0)
        {
            playAudio = "start";
        }else if (ctrl == 1)
        {
            playAudio = "battle_put";
        }else if (ctrl == 2)
        {
            playAudio = "battle_break";
        }else if (ctrl == 3)
        {
            playAudio = "battle_get";
        }
        else if (ctrl == 4)
        {
            playAudio = "battle_zhadao";
        }
        else if (ctrl == 5)
        {
            playAudio = "battle_die";
        }
        else if (ctrl == 6)
        {
            playAudio = "save";
        }
        else if (ctrl == 7)
        {
            playAudio = "battle_put";
        }
        else if (ctrl == 8)
        {
            playAudio = "shield";
        }else if (ctrl == 9)
        {
            playAudio = "superman";
        }else if (ctrl == 10)
        {
            playAudio = "needle";
        }else if (ctrl == 11)
        {
            playAudio = "spring";
        }else if (ctrl == 12)
        {
            playAudio = "darts";
        }else if (ctrl == 13)
        {
            playAudio = "battle_turn";
        }else if(ctrl == 101)
        {
        }

        if (playAudio != string.Empty)
        {
            Constant.playAudio(this.DraAudioSource, playAudio, false, 2);
        }
    }

    /// <summary>
    /// Starts a self-rescue only while dead, before the countdown starts, and when none is already
    /// pending. Zombie mode also refuses while captured or during its own death timer. Resetting
    /// delayReviveTime makes mUpdate revive exactly 30 frames later.
    /// </summary>
    public bool zjRevive(bool _useZhen = false)
    {
        Debug.Log("zjRevive " + this.ifReviveDownTime + " alive" + alive + " isZiJiuSuccess" + isZiJiuSuccess);
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            if(this._modelZombieHelper.isBeiZhua || this._modelZombieHelper.deadDownTimeFrame > 0)
            {
                return false;
            }
        }
        if (!alive && !ifReviveDownTime && this.isZiJiuSuccess == false)
        {
            this.delayReviveTime = 0;
            this.isZiJiuSuccess = true;
            this.isZiJiuUseZhen = _useZhen;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only while dead and before finalising: stores the tool's Value1 as oxygen seconds, which
    /// mUpdate turns into extra wait frames.
    /// </summary>
    public bool yangqiRevive(int _type)
    {
        if (!alive && !ifReviveDownTime)
        {
            this.propHelper.YangQiPingTime = BaseData.ToolBaseMap[_type].Value1;
            return true;
        }
        return false;
    }

    public void setReviveSize(int x,int y)
    {
        this.receiveX = x;
        this.receiveY = y;
    }
    /// <summary>
    /// Kills the hero unless a pet stop only restores _alive, or a ridden pet absorbs the hit. It
    /// picks the revive point, stops all motion, plays the death effect and sound, and starts the
    /// death timeline at frame 0 with the countdown not yet started. kUid is kept for captive
    /// credit.
    /// </summary>
    public void dead(string kUid = "")
    {
        if (this._heroPetHelper.stopPetMove == true)
        {
            this._alive = true; return;
        }
        if (this.propHelper.isPetRide > 0)
        {
            return;
        }
        //重生点
        //尽量找队友的重生点 或者 距离自己最近重生点
        var revivePoint = HeroManger.Instance.getRevivePos(this.TeamId);
        this.setReviveSize(Convert.ToInt32(revivePoint.x), Convert.ToInt32(revivePoint.y));
        this.resetXYSpeed();
        this._heroHelper1.setLSkillNum(0);
        //停下
        this.deadResultTime = 0;
        this.alive = false;
        this._alive = false;
        this.bombDeadUid = kUid;
        if (this.useSpine)
        {
            this.skeletonAnimation1.skeleton.A = 1;
        }
        else
        {
            this.heroSpriteObj.color = new Color(1f, 1f, 1f, 1);
        }

        this.setRoleAnimator(20);
        this.propHelper.YangQiPingTime = 0;
        //显示角色死亡动作
        this.playDieAction();
        this._heroHelper1.resetPhMovePos();
        this.playMusic(4);
        // Death forces full visibility, so a faded or hidden hero is seen dying.
        this.setHide(true, 1,true);
        this.ifReviveDownTime = false;
        this.delayReviveTime = 0;
        this.BaozhaVerlapTab.Clear();

        this._heroPetHelper.setPetObj(false);
        this._heroHYHelper.setHYShow(false);
        // A dead robot drops its planned path and returns to AI state 0.
        if (this.aiModel)
        {
            this.ai.tLine.Clear();
            this.ai.aiState = 0;
        }

        if (Constant.UId == this.uid)
        {
            this.propHelper.showZhenHelper(true);
        }

        if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            this.setSortLayer(true);
        }
    }

    /// <summary>
    /// Ends death or rescue: restores both alive flags, the body and full visibility, faces down,
    /// and clears timers and coroutines. Held arrow or WASD keys are resent so movement resumes at
    /// once. The hero gets 3 seconds of invulnerability with the effect shown.
    /// </summary>
    public void revive(bool iszijiu = false)
    {
        Debug.Log("revivereviverevive   " + iszijiu + " uid" + uid + " sdf" + AppDelegate.curFrame);
        //退回原位置
        //播放角色重生的动作
        //闪烁效果
        this.ifReviveDownTime = false;
        this._alive = true;
        this.alive = true;
        this.mBody.Active = true;
        // resetXYSpeed re-enables all direction keys, so the resends below aren't suppressed as
        // duplicates of moves sent before death.
        this.resetXYSpeed(true);
        if (this.useSpine)
        {
            this.skeletonAnimation1.skeleton.A = 1;
        }
        else
        {
            this.heroSpriteObj.color = new Color(1f, 1f, 1f, 1);
        }
        this.stopHeroMove = false;
        this.setHide(true, 1,true);

        this.nowDirection = 0;
        this.faceDir = -2;
        this.setDirection(0, true);

        this.propHelper.YangQiPingTime = 0;
        
        this.gameObject.SetActive(true);
        this._heroHYHelper.clearHYState();
        this.stopDie2Action();
        this.StopAllCoroutines();
      
        if (Constant.UId == this.uid)
        {
            BattleUIController.Instance.setDeadJTShow(false, this.gameObject);
        }
        if(Constant.UId == Uid)
        {
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
            {
                this.sendReqHero(1, true);
            }
            else if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                this.sendReqHero(2, true);
            }
            else if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                this.sendReqHero(3, true);
            }
            else if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                this.sendReqHero(4, true);
            }
        }
        if (this.aiModel)
        {
            this.ai.init();
        }
        this.setWudiTime(3.0f, false, true);
        this.isZiJiuUseZhen = false;
        if(this.uid == Constant.UId)
        {
            this.propHelper.showZhenHelper(false);
        }

        if(Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            if (HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie)
            {
                Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, 3));
                Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, 4));
            }
        }
    }

    //吃单个道具
    public void eatProp(int type,int Id)
    {
        var prop = SingtonMgr.propFactory.getPropById(Id);
        if(prop == null)
        {
            return;
        }
        prop.setDel();
        //播放吃mp3
        playMusic(3);//吃道具              
        this._heroPetHelper.setEatPropPos(new Vector2(prop._i, prop._j));
        this.setPropAction2(type);

        if(type == 31)
        {
            this._modelQBaseHelper.addBall(prop.ballObj);
        } else
        {
            this.propHelper.eatProp(type, Id,Constant.getRandBySeed(0, 0, 99));
        }
        this._heroHelper1.addGetPropNum(type);
    }

    public void setPropAction1(int type)
    {
        Debug.Log("setPropAction1 " + type + " BaseData.ToolBaseMap[type]" + BaseData.ToolBaseMap.Count);
        if (BaseData.ToolBaseMap[type].WhetherRemind == 0)
        {
            return;
        }
        BattleUIController.Instance.setUsePropActionShow(true, this.gameObject, type,this.uid);
    }

    /// <summary>
    /// Shows the eat-prop popup only for the local hero, only when the prop has a GetTips text and
    /// isn't handled by ifPropMan, and not when it is already active with a timer other than
    /// propTimeOut.
    /// </summary>
    public void setPropAction2(int type)
    {
        if (Constant.UId != this.uid || ((propHelper.eatPropsTypeList.ContainsKey(type) && propHelper.eatPropsTypeList[type] != 0)
            && (propHelper.eatProps.ContainsKey(type) && propHelper.eatProps[type] != propTimeOut))
            || propHelper.ifPropMan(type) || BaseData.ToolBaseMap[type].GetTips == string.Empty)
        {
            return;
        }

        BattleUIController.Instance.setEatPropActionShow(true, this.gameObject, type);
    }

    /// <summary>
    /// Plays prop effect type on effect child model at double speed. Types 16 and 22 hide it again
    /// through resetPropAction1 or resetPropAction2, after 0.5 seconds or the tool's Value1
    /// seconds. Other types stay until something hides them.
    /// </summary>
    public void playPropAction(int type,int model = 1)
    {
        this.animatorGameObj[model].SetActive(true);
        this.animatorObj[model].speed = 2f;
        this.animatorObj[model].runtimeAnimatorController = View.ui.getEffectAsset("prop_effect" + type);
        if (type == 16)
        {
            Invoke("resetPropAction" + model, 0.5f);
        } else if (type == 22)
        {
            Invoke("resetPropAction" + model, BaseData.ToolBaseMap[type].Value1);
        }
    }

    //播放角色死亡动作
    public void playDieAction()
    {
        this.animatorGameObj[1].SetActive(true);
        this.animatorObj[1].speed = 1f;
        this._heroPetHelper.setHeroAnimatorPosition(this.useSpine ? 0.7f : 0.5f);
        this.animatorObj[1].runtimeAnimatorController = this.aniControll[8];
       
    }

    /// <summary>
    /// Two-layer death effect on children 1 and 2, hidden after half a second. Cancelling first
    /// keeps repeated calls from hiding a newer effect early.
    /// </summary>
    public void playDie2Action()
    {
        this.animatorGameObj[1].SetActive(true);
        this.animatorObj[1].speed = 1f;
        this._heroPetHelper.setHeroAnimatorPosition();
        this.animatorObj[1].runtimeAnimatorController = this.aniControll[18];

        this.animatorGameObj[2].SetActive(true);
        this.animatorObj[2].runtimeAnimatorController = this.aniControll[19];
        CancelInvoke("stopDie2Action");
        Invoke("stopDie2Action", 0.5f);
    }

    public void stopDie2Action()
    {
        this.resetPropAction1();
        this.resetPropAction2();
        this._heroPetHelper.setHeroAnimatorPosition();
    }

    public void resetPropAction1()
    {
        this.animatorGameObj[1].SetActive(false);
    }

    public void resetPropAction2()
    {
        this.animatorGameObj[2].SetActive(false);
    }

    public void hideAddScoreLabel()
    {
        this._heroHelper1.addScoreObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys the physics body once. A second call does nothing because mBody is null. With isDel
    /// the GameObject is destroyed too.
    /// </summary>
    public void destoryBody(bool isDel = false)
    {
        if (mBody == null)
            return;
        mBody.destory(true);
        mBody = null;
        if (isDel)
        {
            Destroy(gameObject);
        }
    }

    public void destoryCanvas()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Editor debug drawing: each rectangle shape of the body as a red box, and for robots each
    /// tile of the AI's planned path as a yellow one-unit box.
    /// </summary>
    void OnDrawGizmos()
    {
        if (mBody != null)
        {
            foreach (var shape in mBody.Shapes)
            {
                switch (shape.MShapeType)
                {
                    case ShapeType.Rect:
                        {
                            RectShape shape1 = shape as RectShape;
                            Gizmos.color = Color.red;
                            Vector3 pos = new Vector3(mBody.Pos.x, mBody.Pos.y, 0);
                            Vector3 size = new Vector3(shape1.MRect.width, shape1.MRect.height, 0);
                            Gizmos.DrawWireCube(pos, size);
                        }
                        break;
                }

            }
        }
        if (this.aiModel == true)
        {
            if (this.ai != null)
            {
                if (this.ai.tLine != null)
                {
                    for (var k = 0; k < this.ai.tLine.Count; k++)
                    {
                        var fff = this.ai.tLine[k];
                        Gizmos.color = Color.yellow;
                        Vector3 pos = new Vector3(fff.X, fff.Y, 0);
                        Vector3 size = new Vector3(1, 1, 0);
                        Gizmos.DrawWireCube(pos, size);
                    }
                }
            }
        }
    }
}
