/*
 * Drives an AI hero's choices in zombie battles. It measures distances between this hero, the
 * zombie hero and the base, and draws seeded random numbers that are reproducible from battle
 * time, frame, team key and slot. isPlayWarn decides whether this hero should be warned about the
 * zombie. setAiState is the main decision step: it reads and writes the shared HeroAiController
 * (state, myPos, startPos, path) and returns true when the hero has, or keeps, something to do.
 */
using UnityEngine;
using protocol;


public class HeroAiZombieHelper
{

    /// <summary>
    /// Added to every seed and bumped on each draw, so several draws in one decision differ;
    /// setAiState resets it so each decision round repeats the same sequence.
    /// </summary>
    int newRandSeed = 0;

    HeroController owner;
    HeroAiController ai;

    Point[,] map;

    /// <summary>
    /// Zombie distance under which isPlayWarn may warn.
    /// </summary>
    public int zombieSafeSize = 4;

    public HeroAiZombieHelper(HeroController _owner, HeroAiController _ai)
    {
        this.owner = _owner;
        this.ai = _ai;
        this.map = SingtonMgr.mapFactory.MapPointList;
    }

    /// <summary>
    /// Does nothing beyond returning early outside zombie battles.
    /// </summary>
    public void mUpdate(float _deltatime)
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
        {
            return;
        }
    }


    /// <summary>
    /// 每次根据不同种子,取一个新的随机数
    /// </summary>
    public int getAiRand(int r1 = 0, int r2 = 100, int randseed = 0)
    {
        this.newRandSeed++;

        // Example: startBattleTime 1000, curFrame 10, TeamKey 1, pos 2, counter 1 gives 1000 +
        // 12*2200 + 2 + 1 = 27403.
        int newSeed = AppDelegate.startBattleTime + (AppDelegate.curFrame + owner.TeamKey + 1) * 2200 + owner.teamData.pos + newRandSeed;

        return Constant.getRandBySeed(newSeed, r1, r2);

    }

    public Vector2 PosToVector(Point pos)
    {
        return new Vector2((float)pos.X, (float)pos.Y);
    }

    /// <summary>
    /// 计算位置到我的距离
    /// </summary>
    public float getZombieToMyPos(Point pos)
    {
        // Measures from the zombie hero's position, not from this hero.
        return Vector2.Distance(PosToVector(pos), HeroManger.Instance.ZombieHero.MBody.Pos);
    }
    public float getZombieToMyPos(Vector2 pos)
    {
        return Vector2.Distance(pos, HeroManger.Instance.ZombieHero.MBody.Pos);
    }
    /// <summary>
    /// 我和基地的距离
    /// </summary>
    /// <returns></returns>
    public float getBaseToMyPos()
    {
        return Vector2.Distance(owner.MBody.Pos, SingtonMgr.mapFactory.MapBaseObj.MBody.Pos);
    }

    /// <summary>
    /// 僵尸和基地的距离
    /// </summary>
    /// <returns></returns>
    public float getBaseToZombiePos()
    {
        return Vector2.Distance(HeroManger.Instance.ZombieHero.MBody.Pos, SingtonMgr.mapFactory.MapBaseObj.MBody.Pos);
    }

    /// <summary>
    /// 判断是否播放警告音
    /// </summary>
    /// <returns></returns>
    public bool isPlayWarn()
    {
        // Only a non-zombie hero in a zombie battle can be warned.
        if(Constant.battleType == BATTLE_TYPE.ZOMBIE&&((!owner._modelZombieHelper.IsZombie))){
            float _thisToZombieDis=getZombieToMyPos(owner.MBody.Pos);
            if (_thisToZombieDis < zombieSafeSize)
            {
                // Warns whenever there is no path or the AI is not in state 3.
                if (ai.tLine.Count == 0 ||  ai.aiState != 3)
                {
                    return true;
                }
                // In state 3, also warns if the next path point tLine[1] is closer to the zombie
                // than the hero is now, meaning the path heads toward it.
                if (ai.aiState == 3 && ai.tLine.Count > 1 && getZombieToMyPos(ai.tLine[1]) < _thisToZombieDis)
                {
                    return true;
                }

            }
        }

        return false;
    }

    /// <summary>
    /// 检查charge状态
    /// </summary>
    /// <returns></returns>
    public bool setAiState()
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
        {
            return false;
        }

        HeroController lastZombieHero = BattleUIController.Instance._uiModelZombie.saveHeroController;

        //玩家刚翻牌到时
        if(ai.aiState!=3 && !owner._modelZombieHelper.IsZombie&&lastZombieHero!=null&& lastZombieHero.Uid==owner.Uid&&owner.propHelper.isDuoBaseMap){
            return true;
        }

        // Only an idle AI (state 0) goes on to pick a new action.
        if (ai.aiState!=0)
        {
            return false;
        }

        newRandSeed = 0;

        ai.myPos = owner.MBody.Pos;
        // startPos is the map point that every path below starts from.
        ai.startPos = ai.getMyPosToAi(ai.myPos);

        if (owner._modelZombieHelper.IsZombie)
        {
            if (owner._modelZombieHelper.StopTime != 0)   // 在追击一段时间后才会选择新的目标
            {
                return true;
            }

            //抓到人的情况下
            if (owner._modelZombieHelper.zhuaPeopleHero!=null)
            {
                // The path to the base is built once, on entering state 8; later calls just return
                // true and keep it.
                if (ai.aiState != 8)
                {
                    ai.setStateVal(8);
                    // Looks the base cell up by its grid indices in the shared map.
                    Point basePos = map[SingtonMgr.mapFactory.MapBaseObj._i, SingtonMgr.mapFactory.MapBaseObj._j];
                    if (basePos != null)
                    {
                        ai.FindPath(ai.startPos,basePos);
                        ai.ShowPath(ai.startPos, basePos,true);
						Debug.Log("僵尸抓到人往基地赶 "+owner.Uid+" x:"+basePos.X+"y:"+basePos.Y+" count"+ ai.tLine.Count+"  dsfsdfs "+ AppDelegate.curFrame);
                    }
                }
                return true;
            }
            else
            {
                // Once nothing is held, state 8 is dropped back to 0.
                if(ai.aiState==8){
                    ai.setStateVal(0);
                }
            }

            //停止的时候判断是不是选到了巡逻
            //是否需要改基地
            if (ai.monster!=null)
            {
                // A positive NearTimeFrame entry for the target's Uid sends request 5; otherwise
                // changeAIState1 picks a new state.
                if (owner._modelZombieHelper.NearTimeFrame[ai.monster.Uid]>0)
                {
                    owner.sendReqHero(5);
                }else{
                    ai.changeAIState1();    
                }

                

                return true;
            }
        }
        else
        {
            float _baseToMyPos = getBaseToMyPos();
            float _thisToZombiePos = getZombieToMyPos(owner.MBody.Pos);
            bool _haveZombieNear = false;

            //发现队友在基地去基地

            for (int _i = 0; _i < HeroManger.Instance.heroMapsKey.Count; _i++)
            {
                string _key = HeroManger.Instance.heroMapsKey[_i];
                HeroController _item = HeroManger.Instance.heroMaps[_key];
                if (_item.Uid != owner.Uid && _item.aiModel)
                {
                   if(  _item.ai.aiState==1|| (BattleUIController.Instance._uiModelZombie.saveHeroController != null && BattleUIController.Instance._uiModelZombie.saveHeroController.Uid== _item.Uid))
                    {
                        if (_item.TeamId == owner.TeamId)
                        {
                            _haveZombieNear = true;
                            break;
                        }
                    }
                }
            }

            if (!_haveZombieNear)
            {
                if (ai.monster != null && (ai.monster.TeamId == owner.TeamId)&& BattleUIController.Instance._uiModelZombie.saveHeroController == null)
                {

                     // Rescue needs a passing random draw, a dead target not in its revive
                     // countdown, and the zombie more than 4 away from this hero.
                     if (getAiRand() > 60 && ai.monster != null && !ai.monster.alive && !ai.monster.ifReviveDownTime && _thisToZombiePos > 4)
                     {

                         HeroController _zombieZhuaItem = HeroManger.Instance.ZombieHero._modelZombieHelper.zhuaPeopleHero;
                         // Skipped if the zombie is carrying that same teammate.
                         if (_zombieZhuaItem == null || _zombieZhuaItem.Uid != ai.monster.Uid)
                         {
                             //判断基地上僵尸是否远离基地
                             float _zombieBaseDis= getBaseToZombiePos();

                             // Goes only when the zombie is more than 3 from the base.
                             if (_zombieBaseDis>3)
                             {
                                 if (ai.changeAIState1())
                                 {
                                     return  true;
                                 }
                             }
                         }
                     }

                }  
            }

            //是否需要去安全海滩森林
            if (getAiRand() > 80)
            {
                ai.findSafeFloors(ai.startPos);
                if (ai.tLine.Count != 0)
                {
                    ai.setStateVal(4);
                    return true;
                }
            }
        }

        // False tells the caller no new action was chosen.
        return false;
    }

}
