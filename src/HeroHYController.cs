/*
 * Walks a hero figure back and forth between two fixed points three times, then fires onFinish and
 * hides the helper's objects. Its look comes from either a Spine skeleton or a sprite Animator:
 * setHeroSkinId picks the role, createSpine tries to load a matching skeleton and sets useSpine,
 * and aniControll holds Animator controllers only for the sprite path. A HeroHYHelper built in
 * init mirrors each animation change and is ticked from Update. Callers set the skin ids before
 * init and call reset to start a run; setState turns a direction code into a facing flip and an
 * animation key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
using Spine;

public class HeroHYController : MonoBehaviour
{
    public delegate void OnFinish();
    /// <summary>
    /// Invoked once per run from Update when the walk ends; reset clears isFinish so another run
    /// can fire it again.
    /// </summary>
    public OnFinish onFinish;

    GameObject heroActionObj;

    SpriteRenderer heroSpriteObj;

    private Animator heroAnimatorObj;

    private Dictionary<int, RuntimeAnimatorController> aniControll;
    /// <summary>
    /// Key last applied by setRoleAnimator; it starts at 0, so a first request for key 0 leaves the
    /// main sprite or skeleton unchanged.
    /// </summary>
    private int nowPlayAnimator;

    /// <summary>
    /// Movement code: 0 stops, 1 and -1 move along x, 2 and -2 move along y; in this class only
    /// setState writes it.
    /// </summary>
    public int nowDirection = 0;

    public int curFrame;


    private HeroHYHelper _heroHYHelper;

    private int HYSkinId;

    private int nowHeroSkinId;


    public bool useSpine = false;

    GameObject skeletonPrefab1;
    SkeletonAnimation skeletonAnimation1;


    void Start()
    {
        // Only status 3 wires up the sprite child; otherwise heroSpriteObj stays null and Update
        // does nothing.
        if(Constant.getStatus() != 3)
        {
            return;
        }

        heroActionObj = transform.Find("heroAction").gameObject;
        heroSpriteObj = heroActionObj.GetComponent<SpriteRenderer>();
        heroAnimatorObj = heroActionObj.GetComponent<Animator>();
        // Idle pose for -2, which setStopAnmator maps to key 2; this indexes aniControll, so
        // setHeroSkinId must have run first.
        setStopAnmator(-2);

        
    }

    private void createSpine(int id1, int id2)
    {
        // For example, id1 5 and id2 1 give "skeleton_role5_1".
        string _nams = "skeleton_role" + id1 + "_" + id2;

        // skeletonPrefab1 holds the instance from the previous call, so a skin change replaces the
        // skeleton rather than stacking a second one.
        if (skeletonPrefab1 != null)
        {
            Destroy(skeletonPrefab1);
            skeletonPrefab1 = null;
        }

        skeletonPrefab1 = View.ui.getSpineAsset(_nams, "role");
        // With no asset, fall back to the sprite child and the Animator path.
        if (skeletonPrefab1 == null)
        {
            useSpine = false;
            transform.Find("heroAction").gameObject.SetActive(true);
            return;
        }

        useSpine = true;

            // The loaded asset reference is overwritten by its instance here.
            skeletonPrefab1 = UnityEngine.Object.Instantiate(skeletonPrefab1, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));

            skeletonPrefab1.transform.parent = transform;
            skeletonPrefab1.transform.localPosition = new Vector3(0, -0.2f);


            skeletonPrefab1.name = _nams;
        skeletonAnimation1 = skeletonPrefab1.GetComponent<SkeletonAnimation>();

        // Sorting order 3000 matches the helper's setHuanYingSorting in init.
        skeletonPrefab1.GetComponent<MeshRenderer>().sortingOrder = 3000;

        // Hide the sprite child so only the skeleton is drawn.
        transform.Find("heroAction").gameObject.SetActive(false);
    }

    public GameObject createSprine2(GameObject _skeletonPrefab)
    {
        // The copy is not parented, so the offset below acts as a world position.
        GameObject _periload = UnityEngine.Object.Instantiate(_skeletonPrefab, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));

        _periload.transform.localPosition = new Vector3(0, -0.2f);

        return _periload;
    }


    public void hide()
    {
        gameObject.SetActive(false);
        // Walks keys 0 to Count-1 only, and relies on init having created _heroHYHelper.
        if (_heroHYHelper.herohyObjList != null)
        {
            for (int i = 0; i < _heroHYHelper.herohyObjList.Count; i++)
            {
                if (_heroHYHelper.herohyObjList != null && _heroHYHelper.herohyObjList.ContainsKey(i))
                {
                    _heroHYHelper.herohyObjList[i].SetActive(false);
                }
            }
        }
    }

    public void destory()
    {
        gameObject.SetActive(false);
        if (_heroHYHelper.herohyObjList != null)
        {
            for (int i = 0; i < _heroHYHelper.herohyObjList.Count; i++)
            {
                if (_heroHYHelper.herohyObjList != null && _heroHYHelper.herohyObjList.ContainsKey(i))
                {
                    // Same walk as hide, but destroys the helper's objects; this object itself is
                    // only deactivated.
                    Destroy(_heroHYHelper.herohyObjList[i]);
                }
            }
        }
    }
    public void setHySkinId(int hyid = 28)
    {
        // Stored for init, which passes it to the helper; after init the helper is updated
        // directly.
        HYSkinId = hyid;
        if (_heroHYHelper != null)
            _heroHYHelper.setHYid(hyid);
    }
    //动态换装
    public void setHeroSkinId(int AniId = 1)
    {
        // nowHeroSkinId starts at 0, so a first call with the default 1 still loads.
        if (nowHeroSkinId == AniId)
        {
            return;
        }
        nowHeroSkinId = AniId;
        int aniMapID = Constant.getRoleAniToId(AniId, 1);
        Dictionary<int, string> roleNameDic = new Dictionary<int, string>();

        if (!Constant.RoleNameAnimator.ContainsKey(aniMapID))
        {
            Debug.Log("找不到Constant.RoleNameAnimator AniId" + aniMapID);
            // Mapped ids missing from RoleNameAnimator fall back to the mapping of role 1.
            aniMapID = Constant.getRoleAniToId(1, 1);
        }

        // Fresh dictionary keyed 0 to roleNameDic.Count-1, indexed by setRoleAnimator with
        // animation keys.
        aniControll = new Dictionary<int, RuntimeAnimatorController>();
        roleNameDic = Constant.RoleNameAnimator[aniMapID];


        // createSpine sets useSpine by whether the asset exists; it must run before the loop, which
        // stores null controllers for Spine roles.
        createSpine(AniId, 1);


        for (int i = 0; i < roleNameDic.Count; i++)
        {
            if (!useSpine)
            {
                aniControll[i] = Utils.getHeroIdleBytyId(aniMapID, i);
            }
            else
            {
                aniControll[i] = null;
            }
        }

    }

    bool isInit;

    /// <summary>
    /// 当前第几个激活的
    /// </summary>
    int currentCount;
    /// <summary>
    /// 是否播放完成了
    /// </summary>
    private bool isFinish;

    private float speed = 4;
    public int faceDir = -2;

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // Runs once; set both skin ids beforehand, since HYSkinId and nowHeroSkinId are read here.
        if (isInit)
        {
            return;
        }
        isInit = true;

        gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        _heroHYHelper = new HeroHYHelper(null, this);
        _heroHYHelper.init(HYSkinId);
        _heroHYHelper.setHYScale(1.5f);
         // The helper builds its own skeleton for the current skin.
         _heroHYHelper.createSpine(nowHeroSkinId, 1);
        _heroHYHelper.setHuanYingSorting(3000);
    }

    Vector3 startPosition = new Vector3(-3, -1, 0);
    Vector3 endPosition = new Vector3(-1.1f, -1, 0);
    /// <summary>
    /// [-1:左，1:右]
    /// </summary>
    int currentDirection = 1;
    /// <summary>
    /// Number of full round trips before the run finishes.
    /// </summary>
    int maxCount = 3;

    public float getSpeed()
    {
        return speed;
    }

    public int getcurFrame()
    {
        return curFrame;
    }

    /// <summary>
    /// Starts a new run at startPosition; curFrame and nowDirection keep their values.
    /// </summary>
    public void reset()
    {
        currentDirection = 1;
        currentCount = 0;
        isFinish = false;
        gameObject.transform.position = startPosition;
        setHyShow(true);
    }

    public void setHyShow(bool isShow)
    {
        if (_heroHYHelper != null)
        {
            _heroHYHelper.setHYShow(isShow);
        }
    }


    public void Update()
    {
        // Null when Start skipped setup, which also stops the helper's updates.
        if (heroSpriteObj == null)
        {
            return;
        }

        if (_heroHYHelper != null)
        {
            // The helper keeps ticking after the run finishes.
            _heroHYHelper.mUpdate(Time.deltaTime);
        }

        if (isFinish)
        {
            return;
        }
        curFrame++;

        bool isRetrun = false;
        // One round trip: walk right until x reaches endPosition.x (-1.1), then left until x
        // reaches startPosition.x (-3); currentCount grows only on return to the start.
        if (currentCount < maxCount)
        {
            if (currentDirection == 1)
            {
                if (gameObject.transform.position.x < endPosition.x)
                {
                    // setState ignores repeats, so the walk animation only switches when the
                    // direction changes.
                    setState(1);
                    isRetrun = true;
                }
                else
                {
                    currentDirection = -1;
                }
            }
            else
            {
                if (gameObject.transform.position.x > startPosition.x)
                {
                    setState(-1);
                    isRetrun = true;
                }
                else
                {
                    currentDirection = 1;
                    currentCount++;
                }
            }
        }
        else
        {
            // Reached after the third return; later frames exit at the isFinish check above.
            isFinish = true;
            if (onFinish != null)
            {
                onFinish.Invoke();
            }
            setHyShow(false);
        }

        // Moves by the current nowDirection, so on the frame a turn is detected the old direction
        // still applies; setState switches it next frame.
        if (nowDirection != 0)
        {
            if (nowDirection == 1 || nowDirection == -1)
            {
                // For example, speed 4, deltaTime 0.02 and direction -1 move x by -0.08 before
                // clamping.
                setHeroPosition(gameObject.transform.position.x + nowDirection * speed * Time.deltaTime, gameObject.transform.position.y);
            }
            else
            {
                // Integer division turns 2 and -2 into 1 and -1, so vertical speed equals
                // horizontal speed.
                setHeroPosition(gameObject.transform.position.x, gameObject.transform.position.y + nowDirection / 2 * speed * Time.deltaTime);
            }

        }
    }


    /// <summary>
    /// 限制范围
    /// </summary>
    /// <param name="mx"></param>
    /// <param name="my"></param>
    public void setHeroPosition(float mx, float my)
    {
        // Clamps to x -5..5 and y -3..3; for example (5.3, -1) becomes (5, -1). Assigning a
        // Vector2 also sets z to 0.
        if (my > 3f)
            my = 3f;
        if (my < -3f)
            my = -3f;

        if (mx > 5f)
            mx = 5f;
        if (mx < -5f)
            mx = -5f;

        gameObject.transform.position = new Vector2(mx, my);


    }

    public void setFFace(bool _bool)
    {
        // true mirrors horizontally, on the skeleton when useSpine is set, else on the sprite.
        if (useSpine)
        {
            skeletonAnimation1.skeleton.FlipX = _bool;

        }
        else
            heroSpriteObj.flipX = _bool;
    }

    public void setState(int currState)
    {
        if (nowDirection == currState)
        {
            return;
        }


        // Clear the flip first; only direction 1 sets it again.
        setFFace(false);

        // Animation keys: 1 and -1 use 5 (1 mirrored), 2 uses 6, -2 uses 7, and any other code
        // falls back to 1.
        int animState = 1;
        if (currState == 1)
        {
            setFFace(true);
            animState = 5;
        }
        else if (currState == -1)
        {
            animState = 5;
        }
        else if (currState == 2)
        {
            animState = 6;
        }
        else if (currState == -2)
        {
            animState = 7;
        }

        // faceDir keeps the last moving direction, so stopping with 0 holds the same facing.
        if (currState != 0)
        {
            faceDir = currState;
        }


        nowDirection = currState;
        Debug.Log("nowDirection " + nowDirection);

        if (currState == 0)
        {
            setStopAnmator(faceDir);
        }
        else
        {
            setRoleAnimator(animState);
        }
    }

    public void setRoleAnimator(int key)
    {

          // The helper is updated even when the key is unchanged; on the Spine path aniControll
          // holds nulls.
          if(_heroHYHelper != null)
            _heroHYHelper.setHuanYingSpirte(aniControll[key],key);
        if (nowPlayAnimator == key)
        {
            return;
        }


        if (useSpine)
        {


            string _spinname = string.Empty;
            // Keys without a Spine name leave the current skeleton animation playing.
            if(Constant.RoleSpineToName.ContainsKey(key))
                _spinname = Constant.RoleSpineToName[key];

            if (_spinname != string.Empty)
            {
                // Reset the pose and clear tracks so bones from the previous animation don't carry
                // over; the new one loops on track 0.
                skeletonAnimation1.skeleton.SetToSetupPose();
                skeletonAnimation1.state.ClearTracks();
                skeletonAnimation1.state.SetAnimation(0, _spinname, true);//刷新骨骼动画

            }
        }
        else
        {
            heroAnimatorObj.runtimeAnimatorController = aniControll[key];
        }

     

        nowPlayAnimator = key;
    }

    public void setStopAnmator(int _dir = 0)
    {

        // This local shadows the faceDir field, which stays untouched.
        int faceDir = _dir;

        setFFace(false);
        // Idle keys: 1 and -1 use 0 (1 flipped after the animator change), 2 uses 1, and anything
        // else, including -2 and 0, uses 2.
        if (faceDir == 1)
        {
            setRoleAnimator(0);
            setFFace(true);
        }
        else if (faceDir == -1)
        {
            setRoleAnimator(0);
        }

        else if (faceDir == 2)
        {
            setRoleAnimator(1);
        }

        else
        {
            setRoleAnimator(2);
        }
    }

}
