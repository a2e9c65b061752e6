/*
 * Tracks one hero's power-ups during a battle: bomb and flame counts, speed levels, timed status
 * flags, pet rides, one held "control" prop and the carried tools bound to numbered key slots. A
 * pickup reaches eatProp, which either stores the prop in the control slot or applies it through
 * useProp. useProp records each effect under a world id (wId) in eatProps and eatPropsToType.
 * mUpdate counts down only the wIds listed in PropsDownTimeList and calls removeProp to undo them.
 * On death, randDeadDownToll and PropDownStart scatter picked-up props onto free floor cells. UI
 * updates run only when owner.Uid equals Constant.UId, the local player.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

//玩家道具相关
public class HeroPropHelper {
	/// <summary>
	/// Placeholder timer that useProp writes for every applied prop; it only counts down when
	/// addPropTimeOut later overwrites it and lists the wId.
	/// </summary>
	private float propTimeOut = 10000;
	/// <summary>
	/// Used like a list: keys are 0..Count-1 because addPropTimeOut adds with Count as the key, and
	/// values are the wIds whose timers mUpdate decrements.
	/// </summary>
	public Dictionary<int,int> PropsDownTimeList;
	/// <summary>
	/// Remaining time per wId; an entry reaching 0 in mUpdate triggers removeProp for the mapped
	/// type.
	/// </summary>
	public Dictionary<int,float> eatProps;
	/// <summary>
	/// wId to prop type, so an expiring timer knows which effect to undo.
	/// </summary>
	public Dictionary<int,int> eatPropsToType;
    /// <summary>
    /// Prop type to the latest wId applied for it; removeProp resets the entry to 0 rather than
    /// deleting it.
    /// </summary>
    public Dictionary<int, int> eatPropsTypeList;
    /// <summary>
    /// Prop type to how many times useProp has been called for it, including calls that returned
    /// false.
    /// </summary>
    public Dictionary<int, int> usePropTimesList;
    public HeroController owner;
    /// <summary>
    /// Indexed by prop type, sized ToolBaseMap.Count + 1 so types 1..Count fit; counts picked-up
    /// props that can drop on death (type 31 is never counted).
    /// </summary>
    public int[] propNumList;
	/// <summary>
	/// Type of the prop held in the control slot; 0 means the slot is empty.
	/// </summary>
	public int nowCtrlProp;
	/// <summary>
	/// Uses left for nowCtrlProp; reloadCtrlPropNum clears the slot when this reaches 0.
	/// </summary>
	public int nowCtrlPropNum;
	public int nowBombNum;
	/// <summary>
	/// Speed levels gained from type 2 pickups, kept within 0..maxSpeed-startSpeed by setAddSpeed.
	/// </summary>
	public float propAddSpeed;
	/// <summary>
	/// Extra levels from type 13; set together with subMaxSpeed by setAddSpeed2.
	/// </summary>
	public float addSpeed2;
	public float subSpeed;
	public float subMaxSpeed;
	public bool renPaoPao;
	public bool tiPaoPao;
	public bool isYinShenYi;
	public bool hide;
	/// <summary>
	/// 0 when inactive, otherwise 1 or 2 as picked by useProp case 11; only 2 drives the periodic
	/// request in mUpdate.
	/// </summary>
	public int isZSMG;
	public bool isChaoren;
	public bool isBranana;
	public bool isHSMG;
	public bool isTouMingPP;
	public int TouShiJingSize=0;
	public int YangQiPingTime = 0;
    public bool isLeiDa;

    /// <summary>
    /// Current ride prop type, 0 when not riding; useProp sets 8, 9 or 10, and 10 is the plane.
    /// </summary>
    public int isPetRide;
    /// <summary>
    /// Counts mUpdate calls while riding; the AI upgrade checks fire only on the call where it
    /// equals exactly 120.
    /// </summary>
    private int ridePetFrames;
    /// <summary>
    /// Seconds-style accumulator for the type-2 isZSMG request, reset whenever that state is off.
    /// </summary>
    public float downTime;

    public int maxPropBombNum = 10;
    public int maxBombNum = 1;
    public int flameNum = 1;
    public int MaxflameNum = 5;
    public float startSpeed = 3.25f;
    public float SpeedToBiao = 1f;
	public float propAddSpeedXi = 1f;
	public float maxSpeed = 7f;
    /// <summary>
    /// 1 is the base ride form, 2 the upgraded one; getSpeed picks the ride's Value1 or Value2
    /// speed entry from it.
    /// </summary>
    public int PetRideType = 1;

    public bool isDuoCaoMap;
	public bool isDuoBaseMap;
    /// <summary>
    /// Amount of a stack consumed by the last use; reset to 1 before each use and replaced by the
    /// spring tool's result in case 25.
    /// </summary>
    private int usePropNumTY = 1;

    public string DeadfloorStr = string.Empty;
    public string DeadpropStr = string.Empty;
    /// <summary>
    /// Carried tools by compact slot index 0..n-1; the UI numbers the same slots from 1, with 0
    /// being the control slot.
    /// </summary>
    public Dictionary<int, int> kXieDaiTool;
    /// <summary>
    /// Uses left per carried slot, keyed like kXieDaiTool.
    /// </summary>
    public Dictionary<int, int> kXieDaiToolNum;
    public Dictionary<int, string> kXieDaiToolNumSecret;
    /// <summary>
    /// Marks slots used at least once; useRightToolAnjian passes whether this is the first use to
    /// the UI before setting it.
    /// </summary>
    public Dictionary<int, bool> kXieDaiToolisUse;
    /// <summary>
    /// True only while riding the plane (ride 10), refreshed every mUpdate.
    /// </summary>
    public bool stopEatProp;

    public int DuoCaoNum;
    /// <summary>
    /// Last ball state shown by showTanHuangHelper, so icons are redrawn only when that state
    /// changes.
    /// </summary>
    private bool isShowTanHuangHelper;

	/// <summary>
	/// Reads caps and starting values from owner.HeroData, so owner must be fully set up before
	/// construction; the carried-tool dictionaries are created later by init.
	/// </summary>
	public HeroPropHelper(HeroController _owner){
		owner = _owner;
        eatProps = new Dictionary<int, float>();
        eatPropsToType = new Dictionary<int, int>();
        PropsDownTimeList = new Dictionary<int, int>();
        eatPropsTypeList = new Dictionary<int, int>();
        usePropTimesList = new Dictionary<int, int>();
        kXieDaiToolisUse = new Dictionary<int, bool>();
		//key为道具类型
		propNumList = new int[BaseData.ToolBaseMap.Count + 1];
       maxPropBombNum = owner.HeroData.MaxPaoNum;
       MaxflameNum = owner.HeroData.MaxPower;
       maxBombNum = owner.HeroData.PaoNum;
       flameNum = owner.HeroData.InitialPower;
       // AI heroes take their bubble and power caps from aiControlList; only the bomb count is
       // then clamped to the new cap, flameNum is left as read.
       if (owner.aiModel)
       {
           maxPropBombNum = owner.aiControlList.BubbleLimit;
           MaxflameNum = owner.aiControlList.PowerLimit;
           if (maxBombNum > maxPropBombNum)
           {
               maxBombNum = maxPropBombNum;
           }
       }
       // The local player gets the radar effect permanently when their level is at or below the
       // value of variable 22.
       if (owner.Uid == Constant.UId && BaseData.VariableBaseMap[22].intValue >= Model.userVo.commonUser.level)
       {
           isLeiDa = true;
       }
       // In football battles the kick ability is on from the start.
       if (Constant.battleType == protocol.BATTLE_TYPE.FOOTBALL)
       {
           tiPaoPao = true;
       }
    }

	public void init(){
		// Speed must be reloaded before the side panel is drawn, and the carried slots rebuilt
		// before the local tool bar reloads.
		reloadSpeed();
		reloadLeftPropShow();
	    reloadXiedaiProp();
        if (Constant.UId == owner.Uid)
        {
            BattleUIController.Instance.reloadXieDaiTool();
        }
    }

    /// <summary>
    /// Subtracts uses from a carried slot, never going below 0; the slot must already exist, since
    /// reading a missing Dictionary key throws.
    /// </summary>
    public void setKXieDaiTollNum(int _id,int num)
    {
        kXieDaiToolNum[_id] = Math.Max(kXieDaiToolNum[_id] - num,0);
    }

    /// <summary>
    /// Rebuilds the carried slots from the team's tool grid, skipping ids of 0 so slots stay
    /// packed: a grid of {0, 18, 25} gives slot 0 = 18 and slot 1 = 25, each starting with the
    /// table's UseNum.
    /// </summary>
    public void reloadXiedaiProp()
    {
        kXieDaiToolNum = new Dictionary<int, int>();
        kXieDaiTool = new Dictionary<int, int>();
        kXieDaiToolNumSecret = new Dictionary<int,string>();
        foreach (int toolId in owner.teamData.battleData.toolGridList)
        {
            if (toolId > 0)
            {
                kXieDaiToolNum.Add(kXieDaiToolNum.Count, BaseData.ToolBaseMap[toolId].UseNum);
                kXieDaiToolNumSecret.Add(kXieDaiToolNumSecret.Count, Constant.enSecretByNum(BaseData.ToolBaseMap[toolId].UseNum));
                kXieDaiTool[kXieDaiTool.Count] = toolId;
            }
            Debug.Log("reloadXiedaiProp  " + toolId);
        }
    }

    /// <summary>
    /// Does nothing once the player's level exceeds variable 14; otherwise shows or hides the
    /// notice on every carried slot holding tool 18 with uses left, using UI slot i + 1.
    /// </summary>
    public void showZhenHelper(bool _bool = true)
    {
        if (BaseData.VariableBaseMap[14].intValue < Model.userVo.commonUser.level)
        {
            return;
        }
        for (int i = 0; i < kXieDaiTool.Count; i++)
        {
            if (kXieDaiToolNum[i] > 0 && kXieDaiTool[i] == 18)
            {
                BattleUIController.Instance.showZhenNoticeAction(i + 1, _bool);
            }
        }
    }

    /// <summary>
    /// Redraws spring-tool (25) icons only when the ball state has changed since the last call.
    /// Slots holding 25 with uses left light up while in ball form, and every other slot is hidden;
    /// UI slot 0 stands for the control prop.
    /// </summary>
    public void showTanHuangHelper()
    {
        bool test = owner._modelQBaseHelper.isBall();
        if ((isShowTanHuangHelper == test) || kXieDaiTool == null)
        {
            return;
        }
        isShowTanHuangHelper = test;
        for (int i = 0; i < kXieDaiTool.Count; i++)
        {
            if (kXieDaiToolNum[i] > 0 && kXieDaiTool[i] == 25 && test)
            {
                BattleUIController.Instance.showZZToolIcon(i + 1, test);
            }
            else
            {
                BattleUIController.Instance.showZZToolIcon(i + 1, false);
            }
        }
        // bag ctrl
        if (nowCtrlProp == 25 && test)
        {
            BattleUIController.Instance.showZZToolIcon(0, test);
        }
        else
        {
            BattleUIController.Instance.showZZToolIcon(0, false);
        }

    }

    /// <summary>
    /// The control prop counts even when no carried slots exist in memory only after init; before
    /// init, kXieDaiTool is null and the result is false. Carried slots count only with uses left.
    /// </summary>
    public bool isHaveTool(int _id)
    {
        if (kXieDaiTool == null)
        {
            return false;
        }
        // bag ctrl
        if (nowCtrlProp == _id)
        {
            return true;
        }
        for (int i = 0; i < kXieDaiTool.Count; i++)
        {
            if (kXieDaiToolNum[i] > 0 && kXieDaiTool[i] == _id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// AI-only: prefers the control prop (request 7), otherwise the first carried slot holding the
    /// id with uses left (request 9 with its UI slot number). Returns true once a request is sent,
    /// not when the prop takes effect.
    /// </summary>
    public bool useAiHaveProp(int _id = 18)
    {
        if (!owner.aiModel)
        {
            return false;
        }
        // bag ctrl
        if (nowCtrlProp == _id)
        {
            owner.sendReqHero(7);
            return true;
        }
        for (int i = 0; i < kXieDaiTool.Count; i++)
        {
            if (kXieDaiToolNum[i] > 0 && kXieDaiTool[i] == _id)
            {
                owner.sendReqHero((9), true, i + 1);
                return true;
            }
        }
        return false;
    }

	public bool isPlane(){
			return isPetRide == 10;
	}

    /// <summary>
    /// Switches the hero's shape when boarding the plane or when leaving it with ride 0; every call
    /// resets the form to 1 before the upgrade roll.
    /// </summary>
    public void setPetRide(int ride)
    {
        if (ride == 10)
        {
            owner.setShapeInfo();
        }
        else if (ride == 0 && isPetRide == 10)
        {
            owner.resetShapeInfo();
        }
        isPetRide = ride;

        setPetRideType(1);
        if (ride == 8 || ride == 10)
        {
            // The threshold is the first '|' field of variable 12 (ride 8) or 13 (ride 10). A
            // seeded roll in 0..99 above it upgrades the form: with a threshold of 70, a roll of
            // 85 gives form 2.
            string[] x = BaseData.VariableBaseMap[ride == 8 ? 12 : 13].stringValue.Split('|');
            int a = Convert.ToInt32(x[0]);
            int b = Convert.ToInt32(x[1]);
            if (Constant.getRandBySeed3(owner.TeamId, owner.teamData.pos, 0, 99) > a)
            {
                setPetRideType(2);
            }
        }
    }

    public void setPetRideType(int _type)
    {
        PetRideType = _type;
    }

	/// <summary>
	/// Scales the table speeds by SpeedToBiao; AI heroes are capped at their SpeedLimit, with the
	/// start speed pulled down to that cap if needed.
	/// </summary>
	public void reloadSpeed(){
		maxSpeed = owner.HeroData.MaxSpeed*SpeedToBiao;
		startSpeed = owner.HeroData.InitialSpeed*SpeedToBiao;
        Debug.Log("maxSpeed " + maxSpeed);
        if (owner.aiModel)
        {
			maxSpeed = owner.aiControlList.SpeedLimit;
			startSpeed = startSpeed > maxSpeed ? maxSpeed : startSpeed;
        }
		// Heroes that are neither local nor AI get 3% of owner.getSpeed() added to owner.Speed on
		// every call, so repeated reloads add again.
		if (Constant.UId != owner.Uid && !owner.aiModel){
			owner.Speed+=owner.getSpeed()*0.03f;
		}
	}

	/// <summary>
	/// Checks states in a fixed priority order, and the first match wins: dead, zombie, football,
	/// ball form, bomb safe mode, riding, then the HSMG or superman maximum, and finally the
	/// computed level.
	/// </summary>
	public float getSpeed(){
		if(!owner.alive)
			return 0.3f;

		if (owner._modelZombieHelper != null && owner._modelZombieHelper.IsZombie)
		{
			if (owner._modelZombieHelper.ZombieCCTime > 0)
			{
				return BaseData.SpeedBaseMap[10].Speed;
			}
			return BaseData.SpeedBaseMap[4].Speed;
		}

        if (Constant.battleType == protocol.BATTLE_TYPE.FOOTBALL)
        {
            return BaseData.SpeedBaseMap[BaseData.VariableBaseMap[31].intValue].Speed;
        }

		if (owner._modelQBaseHelper != null && owner._modelQBaseHelper.isBall())
		{
			return BaseData.SpeedBaseMap[BaseData.VariableBaseMap[28].intValue].Speed;
		}

		if (owner._modelBombHelper != null && owner._modelBombHelper.bombModelSafe > 0)
		{
			return 1;
		}

        // A ride's speed comes only from the ride table entry, ignoring picked-up speed.
        if (isPetRide > 0)
        {
           if (PetRideType == 2)
			{
				return BaseData.SpeedBaseMap[BaseData.ToolBaseMap[isPetRide].Value2].Speed;
			}
			return BaseData.SpeedBaseMap[BaseData.ToolBaseMap[isPetRide].Value1].Speed;
        }
		if(isHSMG || isChaoren){
			return BaseData.SpeedBaseMap[Convert.ToInt32(getMaxSpeed())].Speed;
		}
		// The level is start + picked + banana - slow, clamped to 1..max. Convert.ToInt32 rounds
		// to nearest, ties to even, to get the table key: 3.25 + 2 = 5.25 gives key 5, while 3.5
		// gives 4.
		return BaseData.SpeedBaseMap[Convert.ToInt32(Math.Max(Math.Min(startSpeed + propAddSpeed + addSpeed2 - subSpeed,getMaxSpeed()),1))].Speed;
	}

    /// <summary>
    /// The panel value leaves out the banana and slow adjustments, so it can differ from the speed
    /// actually used.
    /// </summary>
    public float getShowSpeed()
    {
        if (isHSMG || isChaoren)
        {
            return getMaxSpeed();
        }
        return Math.Max(Math.Min(startSpeed + propAddSpeed, getMaxSpeed()),1);
    }

	/// <summary>
	/// A positive subMaxSpeed, set by the banana, overrides the normal maximum until it is reset to
	/// 0.
	/// </summary>
	public float getMaxSpeed(){
		return subMaxSpeed > 0 ? subMaxSpeed : maxSpeed;
	}

	/// <summary>
	/// Steps picked speed by propAddSpeedXi, or jumps to the full gap when isMax is set; isSub
	/// reverses the step. With start 3.25, max 7 and step 1, a fourth pickup yields 3.75 rather
	/// than 4.
	/// </summary>
	public void setAddSpeed(bool isMax = false , bool isSub = false){
		float ichange = 0;
		if(isMax){
			ichange = maxSpeed-startSpeed;
		} else {
			ichange = propAddSpeedXi;
		}
		if(isSub){
			ichange = -ichange;
		}
		propAddSpeed = Math.Max(Math.Min(propAddSpeed+ichange,maxSpeed-startSpeed),0);
	}

    public void setDuoCaoMap(bool _bool)
	{
		isDuoCaoMap = _bool;
	}

	public void setDuoBaseMap(bool _bool)
	{
		isDuoBaseMap = _bool;
	}

	public void reloadLeftPropShow(){
		if (owner.Uid != Constant.UId)
		{
			return;
		}
		BattleUIController.Instance.reloadLeftToolNum(1, getBombNum(), maxPropBombNum);
		// Speeds are divided by SpeedToBiao to undo the scaling applied in reloadSpeed; the
		// indices 1, 2 and 3 are the bomb, speed and flame rows.
		BattleUIController.Instance.reloadLeftToolNum(2, getShowSpeed() / SpeedToBiao, getMaxSpeed() / SpeedToBiao);
		BattleUIController.Instance.reloadLeftToolNum(3, getFlameNum() , MaxflameNum);
	}

    public void mUpdate(float _deltatime)
    {
        // Reaching 0 removes the timer and undoes the effect through the stored type, then drops
        // the index from the list.
        for (int i = 0; i < PropsDownTimeList.Count; i++)
        {
            int wid = PropsDownTimeList[i];
            if (eatProps.ContainsKey(wid))
            {
                eatProps[wid] = Math.Max(eatProps[wid] - _deltatime, 0);
                if (eatProps[wid] == 0)
                {
                    eatProps.Remove(wid);
                    removeProp(eatPropsToType[wid]);
                    eatPropsToType.Remove(wid);
                    PropsDownTimeList = Constant.removeArrayByKeyToSortInt(PropsDownTimeList, i);
                }
            }
        }

        // While alive with isZSMG at 2, request 6 is sent each time 0.1 of accumulated delta
        // passes.
        if (owner.alive && isZSMG == 2)
        {
            downTime += _deltatime;
            if (downTime >= 0.1f)
            {
                owner.sendReqHero(6);
                downTime = 0;
            }
        }
        else
        {
            downTime = 0;
        }
        // Called every frame: being on a DuoCao or DuoBase map takes precedence over the
        // invisibility cloak when choosing the setHide arguments.
        if (owner.alive)
        {
            if (isDuoCaoMap || isDuoBaseMap)
            {
                owner.setHide(false, 1);
            }
            else if (isYinShenYi)
            {
                owner.setHide(false, 2);
            }
            else
            {
                owner.setHide(true, 1);
            }
        }

        if (isPetRide == 10)
        {
            stopEatProp = true;
        }
        else {
            stopEatProp = false; 
        }

        if (isPetRide > 0)
        {
            // Once per ride, at exactly 120 frames, an AI on a base-form ride 8 uses tool 26 when
            // a roll of 0..100 is at or below UseCan × 100; for ride 10 it uses tool 27 with
            // UseWrench.
            if (owner.aiModel && isPetRide == 8 && PetRideType == 1 && ridePetFrames == 120)
            {
                if (owner.ai.getAiRand(0, 100) <= Convert.ToInt32(owner.aiControlList.UseCan * 100f))
                {
                    useAiHaveProp(26);
                }
            }
            if (owner.aiModel && isPetRide == 10 && PetRideType == 1 && ridePetFrames == 120)
            {
                if (owner.ai.getAiRand(0, 100) <= Convert.ToInt32(owner.aiControlList.UseWrench * 100f))
                {
                    useAiHaveProp(27);
                }
            }
            ridePetFrames++;
        }
        else
        {
            ridePetFrames = 0;
        }
        // In grab-ball battles, the local player holding tool 25 refreshes the helper every frame;
        // the helper itself returns early unless the ball state changed.
        if (Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL)
        {
            if (Constant.UId == owner.Uid)
            {
                if (isHaveTool(25))
                {
                    showTanHuangHelper();
                }
            }
        }
    }


    /// <summary>
    /// Id is a map cell id converted to x and y; the prop object read there supplies the wId so
    /// timers are keyed by that object.
    /// </summary>
    public void eatProp(int type, int Id = 0, int rand = 0)
    {
        int mapX = Constant.getMapXById(Id);
        int mapY = Constant.getMapYById(Id);

        PropController breakObj = SingtonMgr.mapFactory.MapPointList[mapX, mapY].propObj;
        int wId = breakObj.wId;
        // A map prop not placed by a hero, and not marked for direct use, goes into the control
        // slot with its table UseNum. It replaces any held prop and is not counted for death
        // drops.
        if (!breakObj.isCtrl && BaseData.ToolBaseMap[type].WhetherDirectUse != 1)
        {
            showPropTool(type, BaseData.ToolBaseMap[type].UseNum);
            return;
        }
        // Only applied pickups are counted in propNumList, which randDeadDownToll later reads to
        // decide drops.
        if (type != 31)
        {
            propNumList[type] += 1;
        }
        useProp(type, wId);
        if (isShowTanHuangHelper && Constant.UId == owner.Uid)
        {
            BattleUIController.Instance.showZZToolIcon(0, false);
        }
    }

    /// <summary>
    /// Returns false when the effect cannot apply, and callers then do not consume a use. The
    /// bookkeeping above the switch has already run by then, though: the wId maps, the 10000
    /// placeholder timer and the use count.
    /// </summary>
    public bool useProp(int type, int wId = 0, int step = 0, int anjian = 1)
    {
        if (wId == 0)
        {
            wId = SingtonMgr.propFactory.getwId();
        }
        eatPropsTypeList[type] = wId;
        eatPropsToType[wId] = type;
        eatProps[wId] = propTimeOut;

        // Seeded from the current frame plus 201; only case 11 reads it.
        int rand = Constant.getRandBySeed(AppDelegate.curFrame + 201, 0, 99);
        usePropTimesList[type] = usePropTimesList.ContainsKey(type) ? usePropTimesList[type] + 1 : 1;
        // step 1 means a carried key slot, so the spring gets that slot's remaining uses; any
        // other step passes the control slot's count.
        int dicIndex = step == 1 ? (kXieDaiToolNum.ContainsKey(anjian) ? kXieDaiToolNum[anjian] : 0) : nowCtrlPropNum;
        usePropNumTY = 1;
        switch (type)
        {
            case 1:
                addBombNum(1);
                break;
            case 2:
                setAddSpeed(false);
                owner.reReceiveSpeed();
                break;
            case 3:
                addFlameNum(1);
                break;
            case 4:
                addFlameNum(1, true);
                break;
            case 5:
                setrenPaoPao(true);
                break;
            case 6:
                settiPaoPao(true);
                break;
            case 7:
                isYinShenYi = true;
                addPropTimeOut(wId);
                break;
            case 8:
                // Cases 8, 9 and 10 refuse while any ride is active, so rides never stack.
                if (isPetRide > 0)
                {
                    return false;
                }
                setPetRide(type);
                owner.reReceiveSpeed();
                owner._heroPetHelper.playPetAction();
                break;
            case 9:
                if (isPetRide > 0)
                {
                    return false;
                }
                setPetRide(type);
                owner.reReceiveSpeed();
                owner._heroPetHelper.playPetAction();
                break;
            case 10:
                if (isPetRide > 0)
                {
                    return false;
                }
                setPetRide(type);
                owner.reReceiveSpeed();
                owner._heroPetHelper.playPetAction();
                break;
            case 11:
                if (isZSMG != 0)
                {
                    break;
                }
                // Values 51..99 give state 2 (the periodic request in mUpdate); 0..50 give state
                // 1.
                isZSMG = rand > 50 ? 2 : 1;
                addPropTimeOut(wId);
                break;
            case 13:
                if (isBranana)
                {
                    break;
                }
                isBranana = true;
                setBrananaState();
                break;
            case 14:
                // The slow effect uses the table's Value2 as the speed penalty and its Value1 as
                // the duration.
                setSubSpeed(BaseData.ToolBaseMap[type].Value2);
                addPropTimeOut(wId, BaseData.ToolBaseMap[type].Value1);
                owner.reReceiveSpeed();
                break;
            case 15:
                if (isHSMG)
                {
                    return false;
                }
                isHSMG = true;
                settiPaoPao(true);
                owner.reReceiveSpeed();
                break;
            case 16:
                if (isChaoren)
                {
                    return false;
                }
                isChaoren = true;
                owner.reReceiveSpeed();
                owner.playPropAction(16, 2);
                addPropTimeOut(wId, BaseData.ToolBaseMap[type].Value1);
                owner.playMusic(9);

                break;
            case 17:
                if (!owner.yangqiRevive(type))
                {
                    return false;
                }
                break;
            case 18:
                if (!owner.zjRevive(true))
                {
                    return false;
                }
                owner.playMusic(10);

                break;
            case 20:
                if (isTouMingPP)
                {
                    return false;
                }
                isTouMingPP = true;
                addPropTimeOut(wId, BaseData.ToolBaseMap[type].Value1);
                owner.playMusic(13);
                break;
            case 21:
                if ((TouShiJingSize != 0) || owner.Uid != Constant.UId)
                {
                    return false;
                }
                TouShiJingSize = BaseData.ToolBaseMap[type].Value2;
                addPropTimeOut(wId, BaseData.ToolBaseMap[type].Value1);
                owner.playMusic(13);
                break;
            case 22:
                owner.playPropAction(22, 2);
                owner.setWudiTime(BaseData.ToolBaseMap[type].Value1);
                owner.playMusic(8);
                break;
            case 23:
                if (isLeiDa)
                {
                    return false;
                }
                isLeiDa = true;
                addPropTimeOut(wId, BaseData.ToolBaseMap[type].Value1);
                owner.playMusic(13);
                break;
            case 24:
                if (!SingtonMgr.bombFactory.baozhaMyBomb(owner.Uid))
                {
                    return false;
                }
                owner.playMusic(13);
                break;
            case 25:
                if (isPetRide > 0)
                {
                    return false;
                }
                // The spring reports how many uses it consumed; 0 fails the use, and any other
                // value is subtracted from the stack by the caller.
                int __num = owner._heroHelper1.useTanHuang(dicIndex);
                Debug.Log("sTimes 255 times" + __num);
                usePropNumTY = __num;
                if (__num == 0)
                {
                    return false;
                }
                owner.playMusic(11);
                break;
            case 26:
                // Ride upgrades require the matching ride in base form with pet movement not
                // stopped.
                if (isPetRide != 8 || PetRideType != 1 || owner._heroPetHelper.stopPetMove)
                {
                    return false;
                }
                setPetRideType(2);
                owner._heroPetHelper.petChange();
                owner.playMusic(13);
                break;
            case 27:
                if (isPetRide != 10 || PetRideType != 1 || owner._heroPetHelper.stopPetMove)
                {
                    return false;
                }
                setPetRideType(2);
                owner._heroPetHelper.petChange();
                owner.playMusic(13);
                break;
            default:
                break;

        }
        reloadLeftPropShow();
        return true;
    }

    /// <summary>
    /// A dead hero may only use tools whose TrapUse is nonzero.
    /// </summary>
    public bool ifDeadUseProp(int _type)
    {
        if (!owner.alive && BaseData.ToolBaseMap[_type].TrapUse == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// _id is the 0-based carried slot, and the UI receives _id + 1. The target cell is derived
    /// from the hero's position through getCreateBombPos.
    /// </summary>
    public void useRightToolAnjian(int _type, int _id)
    {
        if (!ifDeadUseProp(_type))
        {
            return;
        }
        bool _bool = false;
        usePropNumTY = 1;
        Vector2 a = owner.getCreateBombPos(null, owner.MBody.Pos.x, owner.MBody.Pos.y);
        Point point = SingtonMgr.mapFactory.MapPointList[System.Convert.ToInt32(a.x), System.Convert.ToInt32(a.y)];

        //放置道具
        if (BaseData.ToolBaseMap[_type].UseOrRelease == 2)
        {
            if (point.IsWall != 0 || point.propObj != null)
            {
                return;
            }
            usePropHelper(point, _type);
            _bool = true;
        }
        else
        {
            if (useProp(_type, 0, 1, _id))
            {
                _bool = true;
            }
        }
        // Only successful uses consume: the slot loses usePropNumTY uses, 1 unless the spring
        // reported another amount.
        if (_bool) { 
            kXieDaiToolNum[_id] = Math.Max(kXieDaiToolNum[_id] - usePropNumTY, 0);
            if (owner.Uid == Constant.UId)
            {
                BattleUIController.Instance.relaodRightBgAnjianIcon(_id + 1, kXieDaiToolNum[_id], _type, !kXieDaiToolisUse.ContainsKey(_id), owner.Uid);
            }
            owner.setPropAction1(_type);
            kXieDaiToolisUse[_id] = true;
        }
    }

    /// <summary>
    /// Marks the created prop as hero-placed, which makes eatProp apply it immediately when picked
    /// up; facing and owner are stored on it.
    /// </summary>
    public void usePropHelper(Point point, int id)
    {
        PropController propObj = SingtonMgr.propFactory.createProp(point.Id, id, new Vector2(point.X, point.Y), "_2");
        if (propObj != null)
        {
            propObj.isCtrl = true;
            propObj.setvisibles(true);
            propObj.setHero(owner);
            propObj.fightFace = owner.faceDir;
            if (id == 19)
            {
                owner.playMusic(12);
            }
        }
    }

    public void useRightToolCtrl(float x, float y)
    {
        if (nowCtrlProp == 0)
        {
            return;
        }

        
        if (!ifDeadUseProp(nowCtrlProp))
        {
            return;
        }
        Vector2 a = owner.getCreateBombPos(null, x, y);
        Point point = SingtonMgr.mapFactory.MapPointList[System.Convert.ToInt32(a.x), System.Convert.ToInt32(a.y)];
        usePropNumTY = 1;
        //使用状态道具
        if (BaseData.ToolBaseMap[nowCtrlProp].UseOrRelease == 1)
        {
            if (!useProp(nowCtrlProp, 0, 2))
                return;
        }
        else if (nowCtrlProp == 12 && point.bombObj != null)
        {
            point.bombObj.startFire();
        }
        else
        {
            if (point.IsWall != 0 || point.propObj != null)
            {
                return;
            }
            usePropHelper(point, nowCtrlProp);
        }
        owner.setPropAction1(nowCtrlProp);
        // Consumption happens only after a successful path; the early returns above leave the
        // stack untouched.
        reloadCtrlPropNum(usePropNumTY);
    }

    /// <summary>
    /// Zero consumes nothing. Otherwise the count drops, never below 0, and the slot empties to
    /// type 0 once no uses remain.
    /// </summary>
    public void reloadCtrlPropNum(int num = 1)
    {
        if (num == 0)
        {
            return;
        }
        nowCtrlPropNum = Math.Max(nowCtrlPropNum - num,0);

        showPropTool(nowCtrlPropNum == 0 ? 0 : nowCtrlProp, nowCtrlPropNum);
    }

    public void showPropTool(int _type, int num)
    {
        nowCtrlProp = _type;
        nowCtrlPropNum = num;
        if (Constant.UId == owner.Uid)
        {
            BattleUIController.Instance.reloadCtrlToolIcon(_type, num);
        }
    }
    	
    /// <summary>
    /// Overwrites the wId's time (10 by default) and appends the wId to the countdown list; a wId
    /// added twice is listed twice.
    /// </summary>
    public void addPropTimeOut(int wid,float time = 10f){//注意数字游戏
		eatProps[wid]=time;
        // Using Count as the key keeps keys dense, which the index loop in mUpdate depends on.
        PropsDownTimeList.Add(PropsDownTimeList.Count, wid);
    }

	/// <summary>
	/// Undoes one pickup of the given type and redraws the panel. Rides and one-shot types such as
	/// 17, 18, 22 and 24–27 have no undo here.
	/// </summary>
	public void removeProp(int type){//注意数字游戏

		eatPropsTypeList[type] = 0;
		switch(type){	
		case 1:
			subBombNum(1);
			break;
		case 2:
				setAddSpeed(false,true);
			owner.reReceiveSpeed();
			break;
		case 3:
			addFlameNum(1,false,true);
			break;
		case 4:
			addFlameNum(1,true,true);
			break;
		case 5:
			setrenPaoPao(false);
			break;
		case 6:
			settiPaoPao(false);
			break;
		case 7:
			isYinShenYi = false;
			break;
		case 11:
			isZSMG = 0;
			owner.sendReqHero(5, false);
			break;
		case 13:
			setAddSpeed2(0);
			isBranana = false;
			owner.reReceiveSpeed();
			break;
		case 14:
			setSubSpeed(0);
			owner.reReceiveSpeed();
			break;
		// Cases 15 and 16 return early if already off, so a second removal neither repeats the
		// undo nor redraws the panel.
		case 15:
			if(!isHSMG)
				return;
			isHSMG = false;
			settiPaoPao(false);
			break;
		case 16:
			if(!isChaoren)
				return;
			isChaoren = false;
			owner.reReceiveSpeed();
			
			break;
		case 20:
			isTouMingPP = false;
			break;
		case 21:
			TouShiJingSize = 0;
			break;
        case 23:
			isLeiDa = false;
			break;
		default:
			break;
		}
		reloadLeftPropShow();
	}

	/// <summary>
	/// The banana lifts both the extra speed and the speed cap to 10. A standing hero is sent a
	/// move request chosen from faceDir: 1→1, -1→2, 2→3, anything else →4.
	/// </summary>
	public void setBrananaState(){
		setAddSpeed2(10);
		if(!owner.isMoving()){
			int type = owner.faceDir == 1 ? 1 : owner.faceDir == -1 ? 2 : owner.faceDir == 2 ? 3 : 4;
			owner.sendReqHero(type);
		} else {
			owner.reReceiveSpeed();
		}
	}

    public void setSubSpeed(float speed = 3)
    {
        subSpeed = speed;
    }

    public void setSubMaxSpeed(float speed)
    {
        subMaxSpeed = speed;
    }

    /// <summary>
    /// Also sets the cap override, so passing 0 clears both the extra speed and the banana cap.
    /// </summary>
    public void setAddSpeed2(float speed = 10)
    {
        addSpeed2 = speed;
        setSubMaxSpeed(speed);
    }

    /// <summary>
    /// Superman lifts bombs and flame to their caps for as long as it lasts, without changing the
    /// stored counts.
    /// </summary>
    public int getBombNum()
    {
        return isChaoren ? maxPropBombNum:maxBombNum;
    }

	public void addBombNum(int num, bool isMax = false){
		if(isMax){
			num = maxPropBombNum;
		}
		maxBombNum = Math.Min(maxBombNum + num,maxPropBombNum);
	}

	/// <summary>
	/// Never drops below the hero's base PaoNum from HeroData, even for AI heroes whose caps were
	/// changed.
	/// </summary>
	public void subBombNum(int num){
		maxBombNum = Math.Max(maxBombNum-num,owner.HeroData.PaoNum);
	}

    public int getFlameNum()
    {
        return isChaoren ? MaxflameNum:flameNum;
    }

	/// <summary>
	/// Results stay within InitialPower..MaxflameNum. Removing a max pickup subtracts the whole
	/// cap: with initial 1, cap 5 and flame 3, the result is max(min(3 - 5, 5), 1) = 1.
	/// </summary>
	public void addFlameNum(int num,bool isMax = false,bool isSub = false){
		if(isMax){
			num = MaxflameNum;
		}
		if(isSub){
			num = -num;
		}
		flameNum = Math.Max(Math.Min(flameNum + num, MaxflameNum),owner.HeroData.InitialPower);
	}


    public void setrenPaoPao(bool _bool)
    {
        renPaoPao = _bool;
    }

    public void settiPaoPao(bool _bool)
    {
        tiPaoPao = _bool;
    }

    /// <summary>
    /// Counts the hero's bombs currently on the map, with no bounds applied here.
    /// </summary>
    public void setBombNum(bool isAdd)
    {
        if (isAdd)
        {
            nowBombNum++;
        }
        else
        {
            nowBombNum--;
        }
    }

	/// <summary>
	/// True when picking up the type would change nothing: bombs or flame already at cap, speed
	/// already at the table speed for the cap, or a ride already active for types 8 and 9.
	/// </summary>
	public bool ifPropMan(int type){
		if(type == 1){
			if(getBombNum() == maxPropBombNum)
				return true;
		}
		if(type == 2){
			if (getSpeed() == BaseData.SpeedBaseMap[Convert.ToInt32(getMaxSpeed())].Speed)
            { 
                return true;
            }
		}
		if(type == 3 || type == 4){
			if(getFlameNum() == MaxflameNum){
				return true;
			}
		}
		if (type == 8 || type == 9) {
			if (isPetRide > 0) {
				return true;		
			}
		}
		return false;
	}

    /// <summary>
    /// Checks only the stat types 1 through 4.
    /// </summary>
    public bool ifAllPropMan()
    {
        for (int i = 1; i <= 4; i++)
        {
            if (!ifPropMan(i))
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// The point must hold a prop, because its table WhetherPick flag is read directly.
    /// </summary>
    public bool ifAllPropMan2(Point point)
    {
        return BaseData.ToolBaseMap[point.propObj._Type].WhetherPick != 0;
    }

    /// <summary>
    /// Returns ",cell,cell|,type,type", with one cell per dropped prop in matching order, or an
    /// empty string when nothing drops or no floor is free.
    /// </summary>
    public string randDeadDownToll()
    {
        Dictionary<int, int> floors = new Dictionary<int, int>();
        string returnStr = string.Empty;
        string propStr = string.Empty;
        string underFloorStr = string.Empty;
        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {
                Point p = SingtonMgr.mapFactory.MapPointList[i, j];
                // Free floor means no wall, no bomb and no prop; cells are collected in
                // column-major scan order.
                if (p.IsWall == 0 && p.bombObj == null && p.propObj == null)
                {
                    floors.Add(floors.Count, Constant.getTyId(i, j));
                }
            }
        }

        Dictionary<int, int> tools = new Dictionary<int, int>();

        if (floors.Count > 0) {
            for (int i = 1; i <= BaseData.ToolBaseMap.Count; i++) {
                if (propNumList[i] > 0) {
                    // k = min(count, 3). The seeded roll starts at 2 and is bounded by (k + 1) ×
                    // 10; subtracting 1 and dividing by 10 gives between 0 and k drops. For a
                    // count of 2, a roll of 25 gives 24 / 10 = 2.
                    int t = Constant.getRandBySeed3(owner.TeamId, owner.teamData.pos, 2, ((propNumList[i] > 3 ? 3 : propNumList[i]) + 1) * 10) - 1;
                    int n = Convert.ToInt32(t / 10);
                    if (n > 0) {
                        for (int ii = 0; ii < n;ii++) {
                            // No more props are dropped than there are free cells.
                            if(tools.Count < floors.Count) {
                                tools.Add(tools.Count, i);
                                propStr += "," + i;
                            } 
                        }
                    }
                }
            }


            if (tools.Count > 0) {
                // The shuffled floors are paired in order with the tool list, taking only as many
                // cells as there are tools.
                Constant.Shuffle(floors, 0);
                for (int i = 0; i < floors.Count; i++) {
                    if (i == tools.Count) break;
                    returnStr += "," + floors[i];
                }
                underFloorStr = returnStr + "|" + propStr;
            }
        }

        return underFloorStr;
    }

    //j掉落道具
    public void PropDownStart(Vector2 ownPos)
    {
        // The first '|' part holds cell ids and the second holds prop types, despite the variable
        // names. Both parts begin with a comma, so index 0 is empty and skipped.
        string getDownStr = randDeadDownToll();
        Debug.Log("PropDownStart - reStr" + getDownStr + " uid" + owner.Uid + " ownPos.x" + ownPos.x + " y" + ownPos.y + " dfdsfsfss d" + AppDelegate.curFrame);
        if (getDownStr == string.Empty)
        {
            return;
        }
        string[] _List = getDownStr.Split('|');
        string toolList = _List[0];
        string floorList = _List[1];
        if (toolList == string.Empty || floorList == string.Empty)
        {
            return;
        }
        string[] toolListNum = toolList.Split(',');
        string[] floorListNum = floorList.Split(',');
        for (int i = 0; i < floorListNum.Length; i++)
        {
            // Entries with the same index pair up, because both parts were built with one element
            // per dropped prop.
            if (floorListNum[i] != string.Empty && toolListNum[i] != string.Empty)
            {
                int _type = int.Parse(floorListNum[i]);
                int wId = int.Parse(toolListNum[i]);
                int _x = Constant.getMapXById(wId);
                int _y = Constant.getMapYById(wId);
                // Each dropped prop undoes one pickup's effect and lowers its count before being
                // placed.
                removeProp(_type);
                propNumList[_type] = Convert.ToInt32(Math.Max(propNumList[_type] - 1, 0));
                // A prop is created only on a still-empty cell, but the effect and count above are
                // removed either way.
                if (SingtonMgr.mapFactory.MapPointList[_x, _y].propObj == null)
                {
                    PropController propController = SingtonMgr.propFactory.createProp(wId, _type, new Vector2(_x, _y), string.Empty);
                    if (propController != null)
                    {
                        // The drop starts from the hero's position rounded to whole cells.
                        propController.setDeadDownPos(new Vector2(Convert.ToInt32(ownPos.x), Convert.ToInt32(ownPos.y)));
                        propController.setvisibles(true);
                    }
                }
            }
        }
    }
}
