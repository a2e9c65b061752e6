/*
 * One map grid cell. It holds pathfinding costs (G, H, F and Parent) together with bomb, warning,
 * explosion and attached-object state. Warning code 105 is timed by the cell itself.
 * setIsWarn(105) starts a 0.5-second bombWarnTime. Once that runs out, subBombWarnTime turns the
 * warning back to 0, or to 103 if bombs are still counted on the cell.
 */
using UnityEngine;

public class Point
{
    //是否可走 服务器不会传
    public bool IfCanMove = true;

    /// <summary>
    /// Backing field for FieldColor, starting at 1.
    /// </summary>
    private float fieldColor = 1.0f;  

    public float H;
    public int X, Y;
    public float G, F;

    /**
       * 0-可走 
       * 1-墙 
       * 2-障碍物  /
       * 3-危险区域(泡泡)  /
       * 4-可拾取 
       * 5-出生点 
       * 6-传送门
       * 8- 可穿过的道具
       */
    public int IsWall; //道具id 或者 0

    /**
    * 0-未被警告
    * 1-警告地面
    * 50-左泡泡警告
    * 51-右泡泡警告
    * 52-上泡泡警告
    * 53-下泡泡警告
    * 101-下捡道具
    * 102-上捡道具
    * 103-轴线炸弹
    * 104-墙纸
    * 105-ai隐藏的炸弹
    * 
    */
    public int IsWarn;     //服务器传过来的数字
    public int bombWarnVal;//还有几个炸弹在该格子上
    public float bombWarnTime;//还有几秒到炸弹爆炸
    public string bombWarnUid; //当前炸弹属于谁放的

    public int Id;
    public int isBaoZha; //是否是爆炸影响的圈圈 0：否  1：是
    public int BaoZhaFrom = 0;//爆炸是哪个雷影响的爆炸id 0:人放的炸弹
    public float life;  //还有几秒到炸弹爆炸


    public GameObject FieldObj { get; set; }
    public SpriteRenderer FieldSprite { get; set; }

    public float FieldColor 
    { 
        get {
            return fieldColor; 
        }
        set
        {
            fieldColor = value;
        }
    }

    public Point Parent { get; set; }

    public BombController bombObj;
    public PropController propObj;
    public MapController mapObj;
    public BaozhaController warnObj;
    public int bombSkinId;//炸弹皮肤id
    public bool ifHeroBeing = false;//当前点是否是主角占的点
    public string HeroBeingUid = string.Empty;//主角点的所属id
    public int lastUpdateWarnFrame;   //最后处于警告的时间
    public int mapPropId; //来源 mapVo 的 属性id

    public Point(int x, int y, Point parent = null)
    {
        X = x;
        Y = y;
        Parent = parent;
        // Id is derived from x and y through Constant.getTyId, so two Point objects at the same
        // coordinates share an Id.
        Id = Constant.getTyId(x, y);
    }

    public void subBombWarnTime(float time)
    {
        // Clamped at zero, so 0.3 minus 0.5 gives 0. While the value stays at zero, every call
        // repeats the overlap reset below.
        bombWarnTime = Mathf.Max(bombWarnTime - time, 0.0f);
        //报炸过 所以要删除了
        if (bombWarnTime == 0.0f)
        {
            HeroManger.Instance.resetBombBaozhaVerLap(Id);
            if (IsWarn == 105) //服务器不会这么快有没添加进uidlist
            {
                // A 105 warning falls back to 0 when no bombs are counted. Otherwise it becomes
                // 103.
                if (bombWarnVal == 0)
                {
                    IsWarn = 0;
                }
                else //如果这个炸弹已经爆过了 那又有一个炸弹在这个格子上 IsWarn改回>=103的值
                {
                    IsWarn = 103;
                }
            }
        }
    }

    public void setIfCanMove(bool _bool)
    {
        IfCanMove = _bool;
    }

    public void setHeroBeing(bool _bool,string uid = "")
    {
        ifHeroBeing = _bool;
        HeroBeingUid = uid;
    }

    public void addBombWarnVal()
    {
        bombWarnVal++;
    }
    public void removeBombWarnVal()
    {
        // Removals past zero leave the count at zero.
        bombWarnVal = Mathf.Max(bombWarnVal - 1, 0);
    }

    public void resetbombWarnVal()
    {
        bombWarnVal = 0;
    }

    public void setIsBaoZha(int val,int bval = 0,int skinid = 0)
    {
        // Once isBaoZha is 1, the call returns at once. Skin and source are then left as they are,
        // and so is the reset made from setBombObj.
        if(isBaoZha == 1)
        {
            return;
        }
        //别重复计算了
        if (bval == 0)
        {
            // Uses the previous BaoZhaFrom, before it is overwritten below.
            HeroManger.Instance.resetAiHideBombListById(BaoZhaFrom);
        }
        setbombSkinId(skinid);
        isBaoZha = val;
        BaoZhaFrom = bval;
    }

    //爆炸炸弹id
    public void setbombSkinId(int skinid = 0)
    {
        bombSkinId = skinid;
    }

    public void setIsWall(int wall)
    {
        IsWall = wall;
    }

    public void setbombWarnUid(string uid)
    {
        bombWarnUid = uid;
    }

    public void setWarnByNum(int warn)
    {
        IsWarn = warn;
    }
    public void setIsWarn(int warn,float time = 0.5f)
    {
        // Records the current frame for any warning. Codes 0 and 105 then set it back to 0.
        lastUpdateWarnFrame = AppDelegate.curFrame;//这是第几帧了
        setWarnByNum(warn);
        if (warn == 105)
        {
            // Code 105 always gets a fixed 0.5 seconds, which subBombWarnTime counts down.
            bombWarnTime = 0.5f;
        }
        //安全了之后警告销毁警告
        if (warn == 105 || warn == 0)
        {
            lastUpdateWarnFrame = 0;
        }
    }

    public void UpdateParent(Point parent,float g)
    {
        Parent = parent;
        G = g;
        // F is recomputed from the new G and the current H, so H must be set before this is
        // called.
        F = G + H;
    }

    public void setBombObj(BombController obj)
    {

        bombObj = obj;
        // Clears explosion state through setIsBaoZha(0, 0, 0). Because bval is 0, this also resets
        // the AI hidden-bomb entry for the previous source.
        setIsBaoZha(0, 0, 0);

        if (bombObj != null)//有炸弹可能炸过
        {          
            // The overlap reset runs only when a bomb is assigned, not when the bomb is cleared.
            HeroManger.Instance.resetBombBaozhaVerLap(Id);
        }
    }

    public void setPropObj(PropController obj)
    {
        propObj = obj;
    }

    public void setMapObj(MapController obj)
    {
        mapObj = obj;
        //还要设置其他值
        if(obj == null)
        {
            // Removing the map object also clears the wall code to walkable.
            IsWall = 0;
        }
    }

    public void setWarnObj(BaozhaController obj)
    {
        warnObj = obj;
    }

    public void setMapPropId(int _id)
    {
        mapPropId = _id;
    }

}
