/*
 * Drives one computer-controlled hero on the tile grid. On each frame mUpdate calls setAiState,
 * which picks a goal and plans a route, and then runAIAction, which turns that route into requests
 * through owner.sendReqHero. The route lives in tLine, a dictionary keyed 0..n-1 that is read as
 * an ordered list of shared map cells. FindPath, findSafeFloors, findProp and findZhuanKuai fill
 * it by writing Parent, F, G and H straight onto the shared Point objects and then walking the
 * Parent chain back. aiState holds the current goal, and getAiRand's draws depend on the order of
 * calls within a tick. Danger is read from each cell's IsWarn code, and ifSafeFourPoint2 rewrites
 * those codes for a moment to test whether a command-6 spot could be escaped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class HeroAiController {
    /// <summary>
    /// Helper for zombie-mode logic. It is built with this controller, is updated on every active
    /// frame before this class decides its state, and can take over setAiState after the flee and
    /// enclosure checks.
    /// </summary>
    private HeroAiZombieHelper _zombieHelper;
    private HeroController owner;
    /// <summary>
    /// Goal code. The values this class sets are: 0 idle, 1 chasing monster, 3 fleeing along a
    /// found route, 5 heading for a ZuanKuai or zhuzi target, 6 heading for a prop or ball, 7
    /// holding before a worse-warned cell, 8 heading to our base or football wandering, 9 heading
    /// to the other team's base, and 10 and 11 for football kicks.
    /// </summary>
    public  int            aiState;
    /// <summary>
    /// Hero picked by findMonster on each setAiState. It can be null, an enemy, or a dead teammate.
    /// </summary>
    public HeroController monster;

    private float                      diffMonsterSize;
    private int                        mapWith;
    private int                        mapHeight;
    /// <summary>
    /// Shared cell grid from the map factory. Searches store Parent/F/G/H on these same objects, so
    /// one search's links stay on the cells until another search or ifSafeFourPoint2 overwrites
    /// them.
    /// </summary>
    private Point[,]                   map;
    /// <summary>
    /// Planned route. tLine[0] is the current waypoint and tLine[1] the next. Entries are added
    /// with tLine.Count as the key, and runAIAction drops a reached waypoint through
    /// Constant.removeArrayByKeyToSort.
    /// </summary>
    public Dictionary<int, Point> tLine;
    private int                        tLineCount;

    public  int hatred;
    /// <summary>
    /// Number of IsWall == 2 cells counted by the last findZKState scan. setAiState reads it to
    /// decide whether to run the ZuanKuai search loop again.
    /// </summary>
    private int ZuanKuaiNum;
    /// <summary>
    /// Target chosen by findZKState. It is built as a new Point(i, j) rather than taken from the
    /// map, so path code matches it by X and Y.
    /// </summary>
    private Point ChangeZuanKuai;
    /// <summary>
    /// Cell ids that proved unreachable, or left no escape, as ZuanKuai targets. findZKState skips
    /// them, and the set is emptied whenever a target is taken or none is found.
    /// </summary>
    private Dictionary<int, bool> notChangeZuanKuai;
    /// <summary>
    /// True after a flee found no route. While it is true, checkWallUse admits cells warned up to
    /// 104 instead of 103, halves the zombie distance limit, and stops refusing traps and debuff
    /// props.
    /// </summary>
    private bool isNotSafeSite;
    /// <summary>
    /// Prop cell chosen by findPropState. setAiState abandons state 6 once this cell's propObj is
    /// gone.
    /// </summary>
    private Point propPoint;
    private bool isNotSearchMB;
    /// <summary>
    /// Counter mixed into getAiRand's seed so that each draw in a tick differs. setAiState resets
    /// it, which makes the draws depend on how many calls came before them in the tick.
    /// </summary>
    private int                        newRandSeed;
    /// <summary>
    /// Cell that caused state 7. The hold lasts while this cell stays warned at 104 or more and
    /// worse than our own cell.
    /// </summary>
    private Point                      noSafePoint;
    /// <summary>
    /// Number of consecutive ticks with an empty route. At 300 it triggers command 6, findZKState
    /// sends 6 from 200 when an escape exists, and checkWallUse reads it in mode -11.
    /// </summary>
    private int                        stopFrame;
    /// <summary>
    /// Frames for which mUpdate does nothing. It is set to 60 after a prop 24 or prop 19 use.
    /// </summary>
    private int stopFrameTime;
    /// <summary>
    /// The target cell and hero saved when chase state 1 begins. setAiState ends the chase when the
    /// target leaves that cell or dies.
    /// </summary>
    private Point oldMonsterPos;
    private HeroController oldMonster;
    /// <summary>
    /// Set when the last chase found no route while the target was more than 2 away. It makes
    /// setAiState try props first, lets findZKState proceed however many cells remain, and lets
    /// findProp accept any prop.
    /// </summary>
    private bool lastNotFindMonster;


    /// <summary>
    /// BaoZhaFrom ids that this hero chose not to flee from. An entry marked true keeps being
    /// ignored, because this class never clears it.
    /// </summary>
    public Dictionary<int,bool> ifHideBombList = new Dictionary<int, bool>();
    
    /// <summary>
    /// Frame of the last use of each prop id, indexed by id. Entries 22 and 25 give those props a
    /// cooldown of 150 frames.
    /// </summary>
    private int[] LastUsePropFrameList = new int[1000];
    
    /// <summary>
    /// Cached on each tick: myPos is the body position, startPos the cell from getMyPosToAi, and
    /// monPos the target's cell from getMonsterPos.
    /// </summary>
    public  Vector2 myPos;
    public  Point   startPos;
    public  Point   monPos;

    /// <summary>
    /// Divisor for both AI steps in mUpdate, which run only on frames divisible by it. This class
    /// only ever sets it to 1.
    /// </summary>
    private int m_delayTimes = 1;
    /// <summary>
    /// Tolerance for counting the hero as lined up with a waypoint. runAIAction recomputes it from
    /// speed.
    /// </summary>
    private float delaySize = 0.15f;
    
    private int zombieWarnSize = 3;
    /// <summary>
    /// Seconds left during which a zombie-controlled hero ignores isBaseToMe heroes. mUpdate counts
    /// it down.
    /// </summary>
    private float zombieNoFindBasePeopleTime = 0;
    
    private int maxSearchPropSite = 10;

    /// <summary>
    /// Caches the grid size and the grid array reference once. init runs last so that tLine exists
    /// before the first update.
    /// </summary>
    public HeroAiController(HeroController _owner) {
        owner = _owner;
        mapWith = Constant.MapWidth;
        mapHeight = Constant.MapHeight;
        map = SingtonMgr.mapFactory.MapPointList;
        _zombieHelper = new HeroAiZombieHelper(_owner,this);
        init();
    }

    /// <summary>
    /// Replaces the route and blacklist with empty dictionaries. It sends no halt request, so a
    /// hero in motion keeps its last command.
    /// </summary>
    public void init() {
        tLine = new Dictionary<int, Point>();
        notChangeZuanKuai = new Dictionary<int, bool>();
    }

    /// <summary>
    /// Pauses the AI for num calls to mUpdate. Each call only decrements it until it reaches 0.
    /// </summary>
    public void setstopFrameTime(int num = 1) {
        stopFrameTime = num;
    }

    /// <summary>
    /// Per-frame entry. Debug models 2 and 3, and a running pause, return before any timer moves.
    /// On active frames the zombie countdown and helper advance, then setAiState runs before
    /// runAIAction so that the action uses the goal set this frame. Example: after
    /// setstopFrameTime(60), the next 60 calls only count down.
    /// </summary>
    public void mUpdate(float _deltatime = 0.017f) {
        if (Constant.isDebugModel == 2 || Constant.isDebugModel == 3) {
            return;
        }

        if (stopFrameTime > 0) {
            stopFrameTime = Math.Max(stopFrameTime - 1, 0);
            return;
        }

        if (Constant.runModel != 1) {
            m_delayTimes = 1;
        }

        if (zombieNoFindBasePeopleTime > 0f) {
            // Seconds-based countdown. Example: 3 seconds at the default delta of 0.017 lasts
            // about 177 calls.
            zombieNoFindBasePeopleTime = Math.Max(0, zombieNoFindBasePeopleTime - _deltatime);
        }

        if (_zombieHelper != null) {
            _zombieHelper.mUpdate(_deltatime);
        }

        if (AppDelegate.curFrame % m_delayTimes == 0) {
            setAiState();
        }

        if (AppDelegate.curFrame % m_delayTimes == 0) {
            runAIAction();
        }
    }

    /// <summary>
    /// Drops the current goal: empties the route, returns to idle and sends 5, the request sent
    /// wherever the hero halts on a cell.
    /// </summary>
    public void resetAiState() {
        tLine.Clear();
        setStateVal(0);
        owner.sendReqHero(5);
    }

    public void setStateVal(int state) {
        aiState = state;
    }
    
    /// <summary>
    /// Picks this tick's goal in priority order. The order is: the state-7 guard for routes, the
    /// stuck counter, target tracking, the stuck-movement prop, the difficulty throttle, fleeing,
    /// escaping an enclosure, the zombie helper, and then mode objectives, props, chasing and
    /// ZuanKuai targets. Most branches return once they commit, so earlier checks win. Routes come
    /// into tLine as a side effect of the search helpers.
    /// </summary>
    public void setAiState() {
        newRandSeed = 0;
        myPos       = owner.MBody.Pos;
        // Recomputed because the hero has moved since the last tick. Every check below reads this
        // cell.
        startPos    = getMyPosToAi(myPos);

        //线路上有更安全的
        if (tLine.Count > 0) {
            Point missionFirstPoint  = tLine[0];
            Point misssionSecondPoint = null;
            if (tLine.Count > 1) {
                misssionSecondPoint = tLine[1];
            }

            // Standing on the first waypoint while the second is warned at 104 or more and worse
            // than the first: drop the route, halt if moving, and hold in state 7 on that second
            // cell.
            if(misssionSecondPoint !=null && misssionSecondPoint.IsWarn >= 104 && missionFirstPoint.IsWarn < misssionSecondPoint.IsWarn && startPos.X == missionFirstPoint.X && startPos.Y == missionFirstPoint.Y) {
                tLine.Clear();
                if(owner.isMoving()) {
                    owner.sendReqHero(5);
                }
                noSafePoint = misssionSecondPoint;
                setStateVal(7);
                return;
            }
                // The route's first cell is warned at 104 or more and worse than our own cell, and
                // we are not on it yet: same hold, blocked on the first cell.
                if (missionFirstPoint.IsWarn >= 104 && missionFirstPoint.IsWarn > startPos.IsWarn) {
                    if (startPos.X != missionFirstPoint.X || startPos.Y != missionFirstPoint.Y) {
                        tLine.Clear();
                        if(owner.isMoving()) {
                            owner.sendReqHero(5);
                        }
                        noSafePoint = missionFirstPoint;
                        setStateVal(7);
                        return;
                    }
                }

            // A route resets the stuck counter, and each tick without one adds 1.
            stopFrame = 0;
        } else {
            stopFrame += 1;
        }

        // After 300 route-less ticks in a row the hero sends 6 and the counter starts again.
        if (stopFrame >= 300) {
            owner.sendReqHero(6);
            stopFrame = 0;
            return;
        }

        bool  setAiResult = false;
        // State 7 continues while the blocking cell is still warned at 104 or more, worse than
        // ours, and our cell is below 104. Once any of these fails the hold ends below, and
        // setAiResult pushes this tick past the throttle.
        if (aiState == 7 && noSafePoint != null && noSafePoint.IsWarn >= 104 && noSafePoint.IsWarn > startPos.IsWarn && startPos.IsWarn < 104) {
            return;
        }

        noSafePoint = null;

        if (aiState == 7) {
            setStateVal(0);
            setAiResult = true;
        }
        
        // Outside a chase the saved target is forgotten, so the moved-target check only compares
        // positions from the same chase.
        if(aiState != 1) {
            oldMonster = null;
            oldMonsterPos = null;
        }

        bool findMonsterInWall = false;
        // monPos is reset first, so a previous tick's cell is not reused when findMonster leaves
        // monster null.
        findMonster();
        monPos = null;
        if (monster != null) {
            getMonsterPos();

            // While riding pet 10, an open target cell warned below 104 sets findMonsterInWall.
            // Later this forces a chase attempt and skips the prop and ZuanKuai searches.
            if (owner.propHelper.isPetRide == 10) {
                if (monPos.IsWall == 0 && monPos.IsWarn < 104) {
                    findMonsterInWall = true;
                }
            }

            // A chased target that has left its saved cell drops the chase to idle, so a new route
            // is planned to where it is now.
            if (aiState == 1 && oldMonsterPos != null) {
                if (oldMonsterPos.X != monPos.X || oldMonsterPos.Y != monPos.Y) {
                    setStateVal(0);
                }
            }
            
            // oldMonster is set together with state 1 in changeAIState1. A dead chase target in
            // its revive countdown ends the chase and halts the hero.
            if (aiState == 1 && oldMonster.alive == false && oldMonster.ifReviveDownTime) {
                resetAiState();
            }

            if (Constant.battleType != BATTLE_TYPE.ZOMBIE && !owner._modelZombieHelper.IsZombie) {
                // Outside zombie mode, a dead hero not in revive countdown is approached through
                // changeAIState1 if it is a teammate, or an enemy within 2 cells. The route is
                // kept only if it is shorter than speed/60 times nDeadFrame. Example: getSpeed() 6
                // and nDeadFrame 120 give 12, so a 10-cell route is kept and a 15-cell one is
                // dropped.
                if (monster.TeamId == owner.TeamId || monster.TeamId != owner.TeamId && Vector2.Distance(new Vector2(startPos.X, startPos.Y), new Vector2(monPos.X, monPos.Y)) <= 2) {
                    if (!monster.alive && !monster.ifReviveDownTime && aiState != 1 && aiState != 3) {
                        if (Constant.battleType != BATTLE_TYPE.ZOMBIE || monPos.IsWarn == 0 || !(_zombieHelper.getZombieToMyPos(owner.MBody.Pos) > _zombieHelper.zombieSafeSize)) {
                            setStateVal(0);
                            if (changeAIState1()) {
                                if (tLine.Count < (owner.getSpeed() / 60f) * monster.nDeadFrame) {
                                    return;
                                } else {
                                    setStateVal(0);
                                    tLine.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }
        
        bool checkDistance = true;
        if (monPos != null && aiState != 3 && aiState != 1) {
            if (Constant.battleType != BATTLE_TYPE.ZOMBIE) {
                // A target that has just died (deadCurFrame 0) within 7 units, on a cell warned
                // 102 to 104, sends us back to idle. Clearing checkDistance skips the throttle and
                // later skips the prop and ZuanKuai searches, and it forces a chase attempt.
                if (!monster.alive && monster.deadCurFrame == 0) {
                    if (Vector2.Distance(monster.MBody.Pos, owner.MBody.Pos) < 7) {
                        if (monPos.IsWarn > 101 && monPos.IsWarn < 105) {
                            setStateVal(0);
                            checkDistance = false;
                        }
                    }
                }
            }
        }

        if (owner.isMoving()) {
            // Either moveSameTimes counter above 30 while moving counts as stuck. The tick is
            // forced past the throttle and, outside football, prop 25 may be used with probability
            // UseSpring, at most once every 150 frames.
            if (owner._heroHelper1.moveSameTimes > 30 || owner._heroHelper1.moveSameTimes3 > 30) {
                if (Constant.battleType != BATTLE_TYPE.FOOTBALL) {
                    setAiResult = true;

                    if (AppDelegate.curFrame > LastUsePropFrameList[25] + 150 && owner.aiControlList.UseSpring > 0 && Convert.ToInt32(owner.aiControlList.UseSpring * 100) >= getAiRand(0, 100)) {
                        if (owner.propHelper.useAiHaveProp(25)) {
                            LastUsePropFrameList[25] = AppDelegate.curFrame;
                            resetAiState();
                            return;
                        }
                    }
                }
            }
        }
        
        //根据难度随机延时执行ai
        if (checkDistance) {
            // Difficulty throttle: with aiRunTimeFrame N, only frames divisible by N make
            // decisions unless an earlier check forced this tick. Example: N of 3 decides on
            // frames 3, 6, 9 and so on.
            if (owner.aiRunTimeFrame != 0) {
                if (AppDelegate.curFrame % owner.aiRunTimeFrame != 0) {
                    if (!setAiResult) {
                        return;
                    }
                }
            }
        }

        //被炸了
        bool findSafe = false;
        // On a 101 cell, more than 0.5 away from its X,Y and stuck for more than 10 counts: force
        // a new escape search.
        if (startPos.IsWarn == 101) {
            if (Vector2.Distance(new Vector2(startPos.X, startPos.Y), myPos) > 0.5f) {
                if (owner._heroHelper1.moveSameTimes > 10 || owner._heroHelper1.moveSameTimes3 > 10) {
                    findSafe = true;
                }
            }
        }

        // With a route, a fresh search is also forced by a next waypoint warned 101, by a forced
        // tick, or by a next waypoint above 103 (above 106 in zombie mode).
        if(!findSafe && tLine.Count > 0) {
            Point missionFirstPoint  = tLine[0];
            Point misssionSecondPoint = null;
            if (tLine.Count > 1) {
                misssionSecondPoint = tLine[1];
            }

            if (misssionSecondPoint != null && misssionSecondPoint.IsWarn == 101) {
                findSafe = true;
            }

            if(!findSafe && setAiResult) {
                findSafe = true;
            }

            if (misssionSecondPoint != null) {
                if (misssionSecondPoint.IsWarn > 103 && Constant.battleType != BATTLE_TYPE.ZOMBIE || misssionSecondPoint.IsWarn > 106 && Constant.battleType == BATTLE_TYPE.ZOMBIE) {
                    findSafe = true;
                }
            }
        }

        //足球模式踢球
        if (Constant.battleType == BATTLE_TYPE.FOOTBALL) {
            // Football: on a 102 or 103 cell, an idle or state-9 hero tries isTiFootBall, which
            // also fills tLine, and state 10 holds here. Leaving those cells ends state 10.
            if(startPos.IsWarn > 101 && startPos.IsWarn < 104) {
                if(aiState == 0 || aiState == 9) {
                    if (isTiFootBall()) {
                        setStateVal(10);
                    }
                } 
                if(aiState == 10) {
                    return;
                }
            } else if(aiState == 10) {
                setStateVal(0);
                tLine.Clear();
            }
        }

        // The zombie helper can ask for fleeing whatever our cell's warning is.
        if(!findSafe && _zombieHelper.isPlayWarn()) {
            findSafe = true;
        }

        //炸弹来了
        if (((startPos.IsWarn == 101 || startPos.IsWarn > 103) || (Constant.battleType == BATTLE_TYPE.FOOTBALL && startPos.IsWarn > 101)) && (aiState != 3 || tLine.Count <= 0) || findSafe) {
            bool ifFindSafe = true;
            
            if(Constant.battleType == BATTLE_TYPE.ZOMBIE) {
                if (owner._modelZombieHelper.IsZombie) {
                    // As the zombie: a marked source is ignored, and a failed ZombieAvoid draw
                    // marks this source so the hero never flees from it again.
                    if (startPos.BaoZhaFrom > 0 && ifHideBombList.ContainsKey(startPos.BaoZhaFrom) &&ifHideBombList[startPos.BaoZhaFrom]) {
                        ifFindSafe = false;
                    }
                    
                    if (startPos.BaoZhaFrom > 0 && owner.aiControlList.ZombieAvoid < 1 && Convert.ToInt32(owner.aiControlList.ZombieAvoid * 100) < getAiRand(0, 100)) {
                        Debug.Log("not bomb"+owner.Uid);
                        ifHideBombList[startPos.BaoZhaFrom] = true;
                        ifFindSafe = false;
                    }
                }
            } else {
                // The other modes apply the same ignore rule with Avoid, but only after frame
                // 1380.
                if (AppDelegate.curFrame > 1380) {
                    if (startPos.BaoZhaFrom > 0 && ifHideBombList.ContainsKey(startPos.BaoZhaFrom) &&ifHideBombList[startPos.BaoZhaFrom]) {
                        ifFindSafe = false;
                    }
                
                    if (startPos.BaoZhaFrom > 0 && owner.aiControlList.Avoid < 1 && Convert.ToInt32(owner.aiControlList.Avoid * 100) < getAiRand(0, 100)) {
                        Debug.Log("not bomb"+owner.Uid);
                        ifHideBombList[startPos.BaoZhaFrom] = true;
                        ifFindSafe = false;
                    }
                }
            }
            
            if (ifFindSafe) {
                // findSafeFloors writes the escape into tLine when it finds one, so an empty tLine
                // afterwards means there is no escape.
                Point safePoint = findSafeFloors(startPos);
                if (tLine.Count == 0) {
                    isNotSafeSite = true;
                    // With no escape, first send the move code findCanTuiZK reports. Failing that,
                    // use prop 22 (150-frame cooldown) when the draw is not below UseShield*100,
                    // or else enter the football kick state.
                    int getWhichAez        = findCanTuiZK(startPos);
                    
                    if (getWhichAez > 0) {
                        owner.sendReqHero(getWhichAez);
                    } else {
                        if (AppDelegate.curFrame > LastUsePropFrameList[22] + 150 && getAiRand(0, 100) >= Convert.ToInt32(owner.aiControlList.UseShield * 100) && owner.propHelper.isHaveTool(22)) {
                            owner.propHelper.useAiHaveProp(22);
                            LastUsePropFrameList[22] = AppDelegate.curFrame;
                        } else if(Constant.battleType == BATTLE_TYPE.FOOTBALL && aiState != 11 && isTiFootBall()) {
                            setStateVal(11);
                        }
                    }
                } else {
                    isNotSafeSite = false;
                    // Escape found: state 3. isNotSafeSite goes back to the stricter limits.
                    setStateVal(3);
                }

                // Every flee decision ends the tick, so nothing below can override it.
                return;
            }
        }

        isNotSafeSite = false;
        // ifZKBaoWei gives a move code only when all four sides are blocked and one of them can be
        // moved or is canDuo. Results of 0 and -1 skip this branch.
        int exZiji = ifZKBaoWei(startPos);
        if (exZiji > 0 && !findMonsterInWall) {
            if (exZiji == 0) {
                owner.sendReqHero(6);
            } else {
                owner.sendReqHero(exZiji);
            }
            
            return;
        }

        // The zombie helper may claim the rest of the tick; true means it has already acted.
        if (_zombieHelper.setAiState()) {
            return;
        }
        
        // Abandon a prop route once the prop has gone, and a ZuanKuai route once its target is
        // warned.
        if (aiState == 6 && tLine.Count > 0 && propPoint != null && propPoint.propObj == null) {
            tLine.Clear();
            owner.sendReqHero(5);
            setStateVal(0);
        }

        if (aiState == 5 && tLine.Count > 0 && ChangeZuanKuai != null && ChangeZuanKuai.IsWarn > 0) {
            tLine.Clear();
            owner.sendReqHero(5);
            setStateVal(0);
        }

        // An empty route always means idle, so the objective code below starts from state 0.
        if (tLine.Count == 0) {
            setStateVal(0);
        }
        
        //是否在闲逛
        if(aiState == 0 && Constant.battleType == BATTLE_TYPE.FOOTBALL) {
            // Football wandering: every 60 + 2*TeamKey frames (66 for TeamKey 3), a draw above 60
            // picks an escape cell with safeXi 0, which walks only through unwarned cells, and
            // state 8 follows it.
            if (AppDelegate.curFrame % (60 + (owner.TeamKey * 2)) == 0 && getAiRand(0,100,0) > 60) {
                findSafeFloors(startPos, true, 0);
                if(tLine.Count != 0) {
                    setStateVal(8);
                }
            }
        }

        // The other team's id: team 1 maps to 2, and any other id maps to 1.
        int teamBaseTeamId = owner.TeamId == 1 ? 2 : 1;

        if (Constant.battleType == BATTLE_TYPE.GRAB_BALL) {
            Point ballBasePoint = findBallPoint();
            if (aiState == 9 && tLine.Count > 0) {
                // State 9 stops when the other base has no ball objects left, or when a ball is
                // closer in a straight line than the route's length in cells.
                if (SingtonMgr.mapFactory.getBaseBallObjListByTid(teamBaseTeamId).Count == 0 || (ballBasePoint != null && Vector2.Distance(myPos, new Vector2(ballBasePoint.X, ballBasePoint.Y)) < tLine.Count)) {
                    setStateVal(0);
                    tLine.Clear();
                }
            }

            // State 8 stops when isBallBaseTrue is false and we are not carrying a ball.
            if (aiState == 8 && !isBallBaseTrue() && !owner._modelQBaseHelper.isBall()) {
                setStateVal(0);
                tLine.Clear();
            }
        }

        if (aiState == 0 && Constant.battleType != BATTLE_TYPE.FOOTBALL) {
            // Grab ball from frame 1000 on: fetch a ball, carry it to our base's middle cell
            // (state 8), or head for the other base while it still holds ball objects (state 9).
            // An enemy carrier target turns off checkDistance.
            if (Constant.battleType == BATTLE_TYPE.GRAB_BALL && AppDelegate.curFrame > 1000 && isBallBaseTrue()) {
                if (!owner._modelQBaseHelper.isBall()) {
                    if(findBallState(startPos)) {
                        return;
                    }
                }

                if (owner._modelQBaseHelper.isBall() || isZBallBase(teamBaseTeamId)) {
                    if (aiState != 8) {
                        setStateVal(8);

                        Point myBasePoint = getBallMyBase(owner.TeamId);
                        if (myBasePoint != null) {
                            // FindPath leaves Parent links and ShowPath turns them into tLine.
                            // Every planner in this class calls the pair in this order.
                            FindPath(startPos, myBasePoint, -1);
                            ShowPath(startPos, myBasePoint, true);
                        }
                    }

                    return;
                }

                //有球基地
                if (SingtonMgr.mapFactory.getBaseBallObjListByTid(teamBaseTeamId).Count > 0) {
                    Point taBasePoint = getBallMyBase(teamBaseTeamId);
                    if (taBasePoint != null) {
                        FindPath(startPos, taBasePoint, -1);
                        ShowPath(startPos, taBasePoint, true);
                        if (tLine.Count > 0) {
                            setStateVal(9);
                            return;
                        }
                    }
                }
                
                //敌人是夺旗角色
                if (monster != null && monster.TeamId != owner.TeamId && monster._modelQBaseHelper.isBall()) {
                    // 不用追了
                    checkDistance = false;
                }
            }

            // The objectives below plan from scratch.
            tLine.Clear();

            if (checkDistance) {
                // A draw above 80 (about one tick in five) skips the prop and ZuanKuai searches
                // and goes straight to the chase attempt.
                if (getAiRand(0, 100, 1) > 80) {
                    checkDistance = false;
                }
            }

            if (checkDistance) {
                if (Constant.battleType == BATTLE_TYPE.GRAB_BALL) {
                    if (monster != null && monster._modelQBaseHelper.isBall()) {
                        // In grab ball, a ball-carrying target that is not on an IsWall 1 cell is
                        // chased directly.
                        if (monPos.IsWall != 1) {
                            checkDistance = false;
                        }
                    }
                }
            }

            if (checkDistance && !findMonsterInWall) {
                // After a failed chase, props are tried first, except in grab ball. Otherwise
                // props are tried on a draw above 20 up to frame 3600, above 80 up to frame 7200,
                // and above 90 after that.
                if (Constant.battleType != BATTLE_TYPE.GRAB_BALL && lastNotFindMonster) {
                    if (findPropState()) {
                        return;
                    }
                } else {
                    if (getAiRand(0, 100, 9) > ((AppDelegate.curFrame > 3600 ? AppDelegate.curFrame > 7200 ? 90 : 80 : 20))) {
                        if (findPropState()) {
                            return;
                        }
                    }
                }
            }

            // Chase when the distance checks were skipped, when findMonsterInWall is set, or on a
            // draw above 60.
            if (!checkDistance || (findMonsterInWall || getAiRand(0, 100, 0) > 60)) {
                if (changeAIState1()) {
                    return;
                }
            }

            if (checkDistance && !findMonsterInWall && aiState == 0) {
                // The ZuanKuai search runs in the first 500 frames or while the last scan counted
                // any. It makes up to 10 attempts, and the attempt number makes findZKState stop
                // at its first candidate sooner. Outside runModel 1 only one attempt runs.
                if (AppDelegate.curFrame <= 500 || ZuanKuaiNum != 0) {
                    int cot = 0;
                    while (true) {
                        cot++;
                        if (findZKState(cot) || cot >= 10 || ZuanKuaiNum == 0 || Constant.runModel != 1) {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans the whole grid for the cell holding prop type 31 that is nearest to myPos in a
    /// straight line, or returns null. blockSize 0 means nothing found yet, and on equal distances
    /// the first cell in column order wins.
    /// </summary>
    private Point findBallPoint() {
        Point ballPoint = null;
        
        float blockSize = 0;
        for (int i = 0; i < Constant.MapWidth; i++) {
            for (int j = 0; j < Constant.MapHeight; j++) {
                Point    misPoint    = SingtonMgr.mapFactory.MapPointList[i, j];
                float dia = Vector2.Distance(myPos, new Vector2(i, j));

                if (misPoint.propObj != null) {
                    if (misPoint.propObj._Type == 31) {
                        if (blockSize == 0 || blockSize > dia) {
                            blockSize = dia;
                            ballPoint = misPoint;
                        }
                    }
                }
            }
        }
        return ballPoint;
    }

    /// <summary>
    /// Routes to the nearest type-31 prop and sets state 6. It refuses when we are standing on it
    /// or a bombObj is on its cell. Clearing propPoint keeps setAiState's check for a vanished prop
    /// from firing.
    /// </summary>
    private bool findBallState(Point startPos) {
        Point missionPoint = findBallPoint();
        propPoint = null;
        if (missionPoint != null) {
            if (missionPoint.X == startPos.X && missionPoint.Y == startPos.Y) {
                return false;
            }
            if (missionPoint.bombObj != null) {
                return false;
            }
            FindPath(startPos, missionPoint, -1);
            ShowPath(startPos, missionPoint, true);
            if (tLine.Count > 0) {
                setStateVal(6);
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// 找道具
    /// </summary>
    private bool findPropState() {
        // Zombies never seek props. Otherwise findProp plans tLine to a prop, which is accepted
        // when it lies within 6 units or on a draw above 70; if not, the route is discarded.
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE && owner._modelZombieHelper.IsZombie) {
            return false;
        }
            
        propPoint = null;
        propPoint = findProp(startPos);
        if (propPoint != null && tLine.Count > 0) {
            if (Vector2.Distance(myPos, new Vector2(propPoint.X, propPoint.Y)) < 6 || getAiRand(0, 100, 0) > 70) {
                setStateVal(6);
                lastNotFindMonster = false;
                return true;
            }
        }
        tLine.Clear();
        return false;
    }

    /// <summary>
    /// Picks a zhuzi or IsWall 2 target and then either plans a route to it (state 5), sends 6 when
    /// next to it with an escape, or blacklists it. _ll is the attempt number from setAiState.
    /// Example: with AllZuanKuaiNum 40, the target phase runs only while more than 20 are counted
    /// or the last chase failed.
    /// </summary>
    private bool findZKState(int _ll) {
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE && owner._modelZombieHelper.IsZombie) {
            return false;
        }
            
        int lastZuanKuaiNum = ZuanKuaiNum;
        ZuanKuaiNum      = 0;
        ChangeZuanKuai   = null;
        float zuankuaiSize = 0;

        Vector2 zombiePos = HeroManger.Instance.getZombiePos();
        bool findZhuZi = false;
        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {
                int misId = i * Constant.maxMapXi + j;
                float dia = Vector2.Distance(myPos, new Vector2(i, j)); 
                Point info = SingtonMgr.mapFactory.MapPointList[i, j];
                //柱子
                if (info.IsWall == 1 && info.mapObj != null && info.mapObj.isZhuzi &&info.mapObj.NowBlood > 0 && Vector2.Distance(myPos,zombiePos) > 2) {
                    // A zhuzi with health left, with the hero more than 2 from the zombie
                    // position, is taken whenever last time counted fewer than 5 cells, and
                    // otherwise on a draw above 60 if it is nearer. After one is taken, IsWall 2
                    // cells stop being counted.
                    if(lastZuanKuaiNum < 5 || (getAiRand(0, 100, 0) > 60 && (zuankuaiSize == 0 || zuankuaiSize > dia))) {
                        zuankuaiSize = dia;
                        ChangeZuanKuai = new Point(i, j);
                        findZhuZi = true;
                    }
                }else if (info.IsWall == 2 && !findZhuZi) {
                    ZuanKuaiNum++;
                    // Candidates must be off the blacklist, unwarned, and not boxed in on all four
                    // sides by walls or warnings. The nearest wins, except in grab ball, where
                    // each later candidate replaces the earlier one.
                    if (!notChangeZuanKuai.ContainsKey(misId) && info.IsWarn == 0 && ifSafeFourPoint3(map[i, j])) {
                        if (zuankuaiSize == 0 || zuankuaiSize > dia || Constant.battleType == BATTLE_TYPE.GRAB_BALL) {
                            zuankuaiSize   = dia;
                            ChangeZuanKuai = new Point(i, j);
                            // This break leaves only the inner j loop. Later columns keep scanning
                            // and can still replace the choice.
                            if (getAiRand(0, 100, 3) > 30 || _ll > 1 || startPos.IsWall == 1) {
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Nothing was eligible, so the blacklist is emptied and every cell is a candidate again
        // next time.
        if (ChangeZuanKuai == null) {
            notChangeZuanKuai.Clear();
        }

        if (ZuanKuaiNum > SingtonMgr.mapFactory.AllZuanKuaiNum / 2 || lastNotFindMonster) {
            int misIndex = 0;
            if (ChangeZuanKuai != null) {
                if (startPos.X != ChangeZuanKuai.X || startPos.Y != ChangeZuanKuai.Y) {
                    misIndex = Constant.getTyId(ChangeZuanKuai.X, ChangeZuanKuai.Y);
                    // findZhuanKuai writes the approach into tLine, and findZhuanKuai2 then checks
                    // that the target can be reached through open cells. An unreachable target
                    // with no route is blacklisted.
                    findZhuanKuai(startPos, ChangeZuanKuai);
                    if (!findZhuanKuai2(startPos, ChangeZuanKuai)) {
                        if (ChangeZuanKuai == null || tLine.Count == 0) {
                            notChangeZuanKuai[misIndex] = true;
                        }
                    }
                }
            }

            // No route, but the target is the command-6 spot from our cell or within 1 cell: send
            // 6 if an escape would exist and we are not on an IsWall 1 cell; otherwise blacklist
            // the target.
            Vector2 BombPos = owner.getCreateBombPos(startPos);
            if (tLine.Count == 0 && ChangeZuanKuai != null && Convert.ToInt32(BombPos.x) == ChangeZuanKuai.X &&
                Convert.ToInt32(BombPos.y) == ChangeZuanKuai.Y) {
                if (ifSafeFourPoint2(startPos) && startPos.IsWall != 1) {
                    notChangeZuanKuai.Clear();
                    owner.sendReqHero(6);
                    return true;
                } else {
                    notChangeZuanKuai[misIndex] = true;
                }
            } else if (tLine.Count == 0 && ChangeZuanKuai != null && Vector2.Distance(new Vector2(startPos.X, startPos.Y), new Vector2(ChangeZuanKuai.X, ChangeZuanKuai.Y)) <= 1) {
                if (ifSafeFourPoint2(startPos) && startPos.IsWall != 1) {
                    notChangeZuanKuai.Clear();
                    owner.sendReqHero(6);
                    return true;
                } else {
                    notChangeZuanKuai[misIndex] = true;
                }
            }

            // A route means state 5 and an empty blacklist.
            if (tLine.Count > 0) {
                setStateVal(5);
                notChangeZuanKuai.Clear();
                return true;
            }

            // After 200 route-less ticks, send 6 anyway if an escape exists.
            if (stopFrame >= 200 && ifSafeFourPoint2(startPos)) {
                owner.sendReqHero(6);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Tries to plan a chase route to monster and enter state 1, and returns true only then. It
    /// does not start in states 5 or 6, or against a zombie target in zombie mode. Only a target on
    /// an open cell warned below 104 is chased, unless this hero is the zombie. With mode -1 the
    /// route may also cross cells warned 102 or 103 that are not dead ends.
    /// </summary>
    public bool changeAIState1() {
        isNotSearchMB = false;
        if (aiState != 5 && aiState != 6 && monster != null) {
            if (Constant.battleType == BATTLE_TYPE.ZOMBIE && monster._modelZombieHelper.IsZombie) {
                return false;
            }
            
            if (owner._modelZombieHelper.IsZombie || (monPos.IsWall == 0 && monPos.IsWarn < 104)) {
                FindPath(startPos, monPos, -1);
                ShowPath(startPos, monPos, true);
                lastNotFindMonster = false;
                // No route: a target more than 2 away sets lastNotFindMonster. With a 20% draw
                // after frame 3000, when our cell has no bombObj and an escape exists, the hero
                // sends 6 and then 5 on the spot.
                if (tLine.Count == 0) {
                    if (Vector2.Distance(owner.MBody.Pos,monster.MBody.Pos) > 2) {
                        lastNotFindMonster = true;
                    }
                    isNotSearchMB = true;

                    if (ifSafeFourPoint2(startPos) && getAiRand(0, 100, 4) > 80 && startPos.bombObj == null && AppDelegate.curFrame > 3000 && Constant.battleType != BATTLE_TYPE.GRAB_BALL && Constant.battleType != BATTLE_TYPE.ZOMBIE) {
                        owner.sendReqHero(6);
                        owner.sendReqHero(5);
                        return false;
                    }
                } else {
                    // The target and its cell are saved so setAiState can end the chase when it
                    // moves or dies.
                    setStateVal(1);
                    oldMonsterPos = monPos;
                    oldMonster = monster;
                    return true;
                }
            } else {
                isNotSearchMB = true;
            }
        }

        return false;
    }

    /// <summary>
    /// In zombie mode, for a non-zombie hero whose target has isBaseToMe, the target cell is the
    /// map base object's cell. Otherwise it is the cell under the target's body.
    /// </summary>
    private void getMonsterPos() {
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE && monster._modelZombieHelper.isBaseToMe && !owner._modelZombieHelper.IsZombie) {
            monPos = map[SingtonMgr.mapFactory.MapBaseObj._i, SingtonMgr.mapFactory.MapBaseObj._j];
        } else {
            monPos = getMyPosToAi(monster.MBody.Pos);
        }
    }

    /// <summary>
    /// Turns tLine into requests and decides on command 6 and remote use. Move codes: 1 and 2 raise
    /// and lower X, 3 and 4 raise and lower Y, and 5 halts. Movement is one axis at a time: the
    /// hero first lines up on the cross axis within delaySize, snapping with updatePos, then moves
    /// along the route axis until it passes the waypoint, which is then dropped.
    /// </summary>
    private void runAIAction() {
        bool checkMonsterAlive = false;
        if (aiState == 1 && monster != null && !monster.alive) {
            checkMonsterAlive = true;
        }

        // In state 5, once nowBombNum equals getBombNum, the route is dropped for this frame.
        if (aiState == 5 && owner.propHelper.nowBombNum == owner.propHelper.getBombNum()) {
            tLine.Clear();
            return;
        }
        
        if(m_delayTimes > 0) {
            // The tolerance grows with speed. Example: getSpeed()/60 of 0.1 with m_delayTimes 1
            // gives 0.1*1/2 + 0.01 = 0.06.
            delaySize = owner.getSpeed() / 60 * m_delayTimes / 2.0f + (0.01f);
        }

        // Set by any branch that sends 6, so later branches in this call do not send it again.
        bool isSetCreateBomb = false;
        myPos    = owner.MBody.Pos;
        startPos = getMyPosToAi(myPos);
        if (tLine != null && tLine.Count > 0) {
            if (Constant.battleType == BATTLE_TYPE.ZOMBIE && aiState == 1 && owner._modelZombieHelper.IsZombie) {
                // A zombie chasing with 1 to 3 waypoints left may send 6 on a 30% draw when
                // ZombieJNTime is 0.
                if (tLine.Count > 0 && tLine.Count < 4 && owner._modelZombieHelper.ZombieJNTime == 0.0f && getAiRand(0,100,0) > 70) {
                    owner.sendReqHero(6);
                }
            }

            Point missionFirstPoint  = tLine[0];
            Point misssionSecondPoint = null;
            if (tLine.Count > 1) {
                misssionSecondPoint = tLine[1];
            }

            float itemSize = owner.getSpeed() / 60;
            int   goDir    = 0;
            if (misssionSecondPoint != null) {
                //当前位置在行走的地方
                if (missionFirstPoint.X == misssionSecondPoint.X && missionFirstPoint.Y == misssionSecondPoint.Y) {
                    // Two identical leading waypoints make a route that cannot be followed, so the
                    // hero goes idle without moving.
                    setStateVal(0);
                    return;
                }
                    
                // Direction from the first waypoint to the second: ±1 along X, ±2 along Y. A
                // diagonal pair leaves 0 and falls through to the command-6 checks.
                if (missionFirstPoint.X == misssionSecondPoint.X) {
                    goDir = misssionSecondPoint.Y > missionFirstPoint.Y ? 2 : -2;
                } else if (missionFirstPoint.Y == misssionSecondPoint.Y) {
                    goDir = misssionSecondPoint.X > missionFirstPoint.X ? 1 : -1;
                }
            } else {
                // Last waypoint: close X first, then Y, then snap onto it, halt and clear the
                // route. Outside zombie mode, command 6 goes first in state 1 against an enemy, in
                // state 5, or in state 6 when riding pet 10 or on a draw above 60, provided
                // ifSafeFourPoint2 finds an escape. && binds before ||, so state 5 needs no draw.
                if(Math.Abs(missionFirstPoint.X - myPos.x) > delaySize) {
                    owner.sendReqHero(myPos.x > missionFirstPoint.X ? 2 : 1 );
                } else if(Math.Abs(missionFirstPoint.Y - myPos.y) > delaySize) {
                    if(Math.Abs(missionFirstPoint.X - myPos.x) > 0.001f) {
                        owner.updatePos(missionFirstPoint.X, myPos.y);
                    }
                    owner.sendReqHero(myPos.y > missionFirstPoint.Y ? 4 : 3); 
                } else {
                    owner.updatePos(missionFirstPoint.X, missionFirstPoint.Y);
                    owner.sendReqHero(5);

                    Vector2 bombPos = owner.getCreateBombPos(missionFirstPoint);
                    Point bombPoint = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(bombPos.x), Convert.ToInt32(bombPos.y)];
                    if (Constant.battleType != BATTLE_TYPE.ZOMBIE) {
                        if ((aiState == 1 && monster != null && monster.TeamId != owner.TeamId) ||
                            (aiState == 5 || aiState == 6 &&
                             (owner.propHelper.isPetRide == 10 || getAiRand(0, 100, 0) > 60))) {
                            if (ifSafeFourPoint2(bombPoint)) {
                                owner.sendReqHero(6);
                            }
                        }
                    }

                    tLine.Clear();
                }

                return;
            }

            if (goDir == 1 || goDir == -1) {
                //线路Y没有到终点，或者相差距离不大
                if(Math.Abs(missionFirstPoint.Y - myPos.y) <= delaySize) {
                    //如果当前X已经是目标了行走其他。
                    if (goDir == 1 && myPos.x >= missionFirstPoint.X || goDir == -1 && myPos.x <= missionFirstPoint.X) {
                        // Passed the waypoint along X, so it is removed. If it was the last one,
                        // the hero snaps onto it and halts.
                        tLine = Constant.removeArrayByKeyToSort(tLine, 0);
                        if (tLine.Count == 0) {
                            owner.updatePos(missionFirstPoint.X, missionFirstPoint.Y);
                            owner.sendReqHero(5);
                            return;
                        }
                    }
                    
                    // Y is snapped onto the route line before moving, so small drift does not
                    // build up across waypoints.
                    if (missionFirstPoint.Y != myPos.y && Math.Abs(missionFirstPoint.Y - myPos.y) > 0.001f ) {
                        owner.updatePos(myPos.x, missionFirstPoint.Y);
                    }
                    owner.sendReqHero(goDir == 1 ? 1 : 2);
                } else {
                    owner.sendReqHero(myPos.y > missionFirstPoint.Y ? 4 : 3);
                    return;
                }
            } else if (goDir == 2 || goDir == -2) {
                //线路Y没有到终点，或者相差距离不大
                if (Math.Abs(missionFirstPoint.X - myPos.x) <= delaySize) {
                    //如果当前X已经是目标了行走其他。
                    if (goDir == 2 && myPos.y >= missionFirstPoint.Y || goDir == -2 && myPos.y <= missionFirstPoint.Y ) {
                        tLine = Constant.removeArrayByKeyToSort(tLine, 0);
                        if (tLine.Count == 0) {
                            owner.updatePos(missionFirstPoint.X, missionFirstPoint.Y);
                            owner.sendReqHero(5);
                            return;
                        }
                    }

                    if (missionFirstPoint.X != myPos.x && Math.Abs(missionFirstPoint.X - myPos.x) > 0.001f ) {
                        owner.updatePos(missionFirstPoint.X, myPos.y);
                    }
                    owner.sendReqHero(goDir == 2 ? 3 : 4);
                } else {
                    owner.sendReqHero(myPos.x > missionFirstPoint.X ? 2 : 1 );
                    return;
                }
            }

            //自动放炸弹
            if (aiState != 8 && Convert.ToInt32(owner.aiControlList.Avoid*100) < getAiRand(0, 100) && startPos.IsWarn < 103 && Constant.runModel == 1) {
                // Random command 6 while following a route, only when the Avoid draw fails, our
                // cell is below 103 and runModel is 1. The branch depends on state and frame.
                int                    typeSize = 1;
                if (aiState == 1 && monster != null && !checkMonsterAlive) {
                    int times = tLine.Count > 3 ? 80 : 10;
                    // Chasing: a target more than 4 away needs a draw of 90 or more, a nearer one
                    // 10 or more. Before frame 7000 the waypoint must pass ifSafeFourPoint2. After
                    // 7000 it need not, and at exactly frame 7000 neither side holds.
                    if (Vector2.Distance(owner.MBody.Pos, monster.MBody.Pos) > 4) {
                        times = 90;
                    } else {
                        times = 10;
                    }
                    
                    if (getAiRand(0, 100) >= times) {
                        if (ifSafeFourPoint2(missionFirstPoint) && AppDelegate.curFrame < 7000 || AppDelegate.curFrame > 7000) {
                            owner.sendReqHero(6);
                            isSetCreateBomb = true;
                        }
                    }
                } else if(AppDelegate.curFrame > 3000 && aiState == 6) {
                    if(getAiRand(0,100,0) >= 90 && ifSafeFourPoint2(missionFirstPoint)) {
                        owner.sendReqHero(6);
                        isSetCreateBomb = true;
                    }
                } else if (AppDelegate.curFrame > 2000 && aiState == 5) {
                    if (getAiRand(0, 100, 0) >= 95 && ifSafeFourPoint2(missionFirstPoint)) {
                        owner.sendReqHero(6);
                        isSetCreateBomb = true;
                    }
                }else if (AppDelegate.curFrame > 6000 && aiState == 3) {
                    if (getAiRand(0, 100, 0) >= 90 && ifSafeFourPoint2(missionFirstPoint)) {
                        owner.sendReqHero(6);
                        isSetCreateBomb = true;
                    }
                }

                // After frame 9000, every 15th frame sends 6 whatever the draws gave.
                if (!isSetCreateBomb && AppDelegate.curFrame > 9000  && AppDelegate.curFrame % 15 == 0) {
                    owner.sendReqHero(6);
                    isSetCreateBomb = true;
                }
                
                // ifSafeFourPoint2 empties tLine (unless riding pet 10), so after these checks the
                // route is usually gone and the next tick replans. The halt below uses the local
                // copy of the second waypoint and fires when that cell is boxed in on all four
                // sides.
                if (isSetCreateBomb) {
                    if (misssionSecondPoint != null) {
                        if (!ifSafeFourPoint4(misssionSecondPoint, 4)) {
                            owner.sendReqHero(5);
                        }
                    }
                }
            }
        } else if (aiState != 8 && Constant.runModel == 1) {
            // No route: after frame 5000, on every 30th frame, a target within 5 and a level above
            // VariableBaseMap[14] allow command 6. It gets more likely later: a draw of 20, 60 or
            // 80 or more after frames 9000, 7000 and 5000, or any draw when our cell has an
            // escape.
            if (!checkMonsterAlive && startPos.IsWarn < 103) {
                if (AppDelegate.curFrame > 5000 && AppDelegate.curFrame % 30 == 0) {
                    if (monster != null && Convert.ToInt32(owner.aiControlList.Avoid * 100) < getAiRand(0, 100) && Vector2.Distance(owner.MBody.Pos, monster.MBody.Pos) < 5 && owner.teamData.battleData.level > Convert.ToInt32(BaseData.VariableBaseMap[14].intValue)) {
                        if (AppDelegate.curFrame > 9000 && (getAiRand(0, 100, 0) >= 20 || ifSafeFourPoint2(startPos))) {
                            owner.sendReqHero(6);
                            isSetCreateBomb = true;
                        } else if (AppDelegate.curFrame > 7000 && (getAiRand(0, 100, 0) >= 60 || ifSafeFourPoint2(startPos))) {
                            owner.sendReqHero(6);
                            isSetCreateBomb = true;
                        } else if (AppDelegate.curFrame > 5000 && (getAiRand(0, 100, 0) >= 80 || ifSafeFourPoint2(startPos))) {
                            owner.sendReqHero(6);
                            isSetCreateBomb = true;
                        }

                        if (!isSetCreateBomb && AppDelegate.curFrame > 9000 && AppDelegate.curFrame % 30 == 0) {
                            owner.sendReqHero(6);
                            isSetCreateBomb = true;
                        }
                    }
                }
			}
		}

        //自动放炸弹
        if (aiState != 8 && !isSetCreateBomb && startPos.IsWarn < 103 && AppDelegate.curFrame % 10 == 0) {
            // Every 10th frame outside a chase: a target touching us (under 0.5 with a route,
            // under 1.5 without) triggers 6 if an escape exists.
            if (aiState != 1 && monster != null &&  Convert.ToInt32(owner.aiControlList.Avoid * 100) < getAiRand(0, 100) && owner.teamData.battleData.level > Convert.ToInt32(BaseData.VariableBaseMap[14].intValue)) {
                if (tLine.Count > 0 && Vector2.Distance(owner.MBody.Pos,monster.MBody.Pos) < 0.5f || tLine.Count == 0 && Vector2.Distance(owner.MBody.Pos,monster.MBody.Pos) < 1.5f ) {
                    if (ifSafeFourPoint2(startPos)) {
                        owner.sendReqHero(6);
                        isSetCreateBomb = true;
                    }
                }
			}
		}

        // Zombie mode, a non-zombie hero that is fleeing: with lastUpdateWarnFrame 0 on our cell,
        // a 50% draw and the zombie less than 3 away, send 6.
        if (!isSetCreateBomb && Constant.battleType == BATTLE_TYPE.ZOMBIE && aiState == 3 && !owner._modelZombieHelper.IsZombie && startPos.lastUpdateWarnFrame == 0 && getAiRand(0,100,0) > 50 && Vector2.Distance(HeroManger.Instance.ZombieHero.MBody.Pos,owner.MBody.Pos) < 3) {
            owner.sendReqHero(6);
            isSetCreateBomb = true;
        }
        
        //靠近柱子
        if (!isSetCreateBomb && Constant.battleType == BATTLE_TYPE.ZOMBIE && aiState != 3 && 
            !owner._modelZombieHelper.IsZombie && startPos.lastUpdateWarnFrame == 0 && getAiRand(0, 100, 0) > 30 &&
            Vector2.Distance(HeroManger.Instance.ZombieHero.MBody.Pos, owner.MBody.Pos) > 3) {
            // A non-zombie hero not fleeing, with the zombie more than 3 away and a draw above 30,
            // sends 6 when it stands within 1.3 of a zhuzi with health left.
            for (int i = 0; i < SingtonMgr.mapFactory.mapZhuziObj.Count; i++) {
                MapController zhuzi1 = SingtonMgr.mapFactory.mapZhuziObj[i];
                if (zhuzi1.NowBlood > 0 && Vector2.Distance(zhuzi1.transform.position, owner.MBody.Pos) < 1.3f) {
                    owner.sendReqHero(6);
                    isSetCreateBomb = true;
                    break;
                }
            }
        }

        // Every 10th frame: if our cell is unwarned and an enemy target's cell is warned from a
        // bomb cell owned by this hero, a UseRemote draw uses prop 24, or else prop 19 on a
        // bombObj found in the facing direction.
        if (aiState != 8 && AppDelegate.curFrame % 10 == 0 && owner.teamData.battleData.level > Convert.ToInt32(BaseData.VariableBaseMap[14].intValue)) {
            bool setUseRemote = false;
            //遥控
            if (startPos.IsWarn == 0 && monster != null && monster.TeamId != owner.TeamId && owner._heroHelper1.getmyBombNum() > 0) {
                getMonsterPos();
                if (monPos.IsWarn > 0 && monPos.BaoZhaFrom > 0) {
                    // BaoZhaFrom is a cell id. getMapXById and getMapYById turn it back into that
                    // cell's coordinates.
                    Point zkToZ = SingtonMgr.mapFactory.MapPointList[Constant.getMapXById(monPos.BaoZhaFrom), Constant.getMapYById(monPos.BaoZhaFrom)];
                    if (zkToZ.bombObj != null && zkToZ.bombObj.Uid == owner.Uid && Convert.ToInt32(owner.aiControlList.UseRemote*100) >= getAiRand(0,100)) {
                        if (owner.propHelper.isHaveTool(24)) {
                            owner.sendReqHero(5);
                            owner.propHelper.useAiHaveProp(24);
                            setUseRemote        = true;
                        }

                        if (!setUseRemote) {
                            // faceDir 1 and -1 scan X up and down, 2 and -2 scan Y up and down,
                            // starting from our own cell and stopping at the first wall or after
                            // ToolBaseMap[19].Value1 cells. Example: with Value1 3, our cell and
                            // the next two are checked.
                            if (owner.faceDir == 1) {
                                int tySize = 1;
                                for (int i = startPos.X; i < Constant.MapWidth; i++) {
                                    Point misPoint = SingtonMgr.mapFactory.MapPointList[i, startPos.Y];
                                    if (misPoint.IsWall != 0 || tySize > BaseData.ToolBaseMap[19].Value1) {
                                        break;
                                    }

                                    tySize += 1;
                                    if (misPoint.bombObj != null) {
                                        owner.sendReqHero(5);
                                        owner.propHelper.useAiHaveProp(19);
                                        setUseRemote = true;
                                        break;
                                    }
                                }
                            } 
                            
                            if (owner.faceDir == -1 && !setUseRemote)  {
                                int tySize = 1;
                                for (int i = startPos.X; i >= 0; i--) {
                                    Point misPoint = SingtonMgr.mapFactory.MapPointList[i, startPos.Y];
                                    if (misPoint.IsWall != 0 || tySize > BaseData.ToolBaseMap[19].Value1) {
                                        break;
                                    }

                                    tySize += 1;
                                    if (misPoint.bombObj != null) {
                                        owner.sendReqHero(5);
                                        owner.propHelper.useAiHaveProp(19);
                                        setUseRemote = true;
                                        break;
                                    }
                                }
                            }

                            if (owner.faceDir == 2 && !setUseRemote) {
                                int tySize = 1;
                                for (int j = startPos.Y; j < Constant.MapHeight; j++) {
                                    Point misPoint = SingtonMgr.mapFactory.MapPointList[startPos.X, j];
                                    if (misPoint.IsWall != 0 || tySize > BaseData.ToolBaseMap[19].Value1) {
                                        break;
                                    }

                                    tySize += 1;
                                    if (misPoint.bombObj != null) {
                                        owner.sendReqHero(5);
                                        owner.propHelper.useAiHaveProp(19);
                                        setUseRemote = true;
                                        break;
                                    }
                                }
                            } 
                            
                            if (owner.faceDir == -2 && !setUseRemote) {
                                int tySize = 1;
                                for (int j = startPos.Y; j >= 0; j--) {
                                    Point misPoint = SingtonMgr.mapFactory.MapPointList[startPos.X, j];
                                    if (misPoint.IsWall != 0 || tySize > BaseData.ToolBaseMap[19].Value1) {
                                        break;
                                    }

                                    tySize += 1;
                                    if (misPoint.bombObj != null) {
                                        owner.sendReqHero(5);
                                        owner.propHelper.useAiHaveProp(19);
                                        setUseRemote = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
				}
			}

            if (setUseRemote) {
                // A successful use pauses the whole AI for 60 frames.
                setstopFrameTime(60);
            }
		}
    }

    /// <summary>
    /// Switches state only on a real change. It halts, replaces tLine, and at once runs a full
    /// mUpdate, so the new state is acted on within this same call.
    /// </summary>
    private void setState(int state) {
        if (aiState == state) {
            return;
        }

        owner.sendReqHero(5);

        tLine.Clear();
        tLine   = new Dictionary<int, Point>();
        aiState = state;
        mUpdate(0.017f);
    }

    /// <summary>
    /// Maps a body position to the cell it mostly covers. The position is shifted by half a cell
    /// and rounded (Convert.ToInt32 rounds half to even) to a centre cell. The centre and its
    /// in-bounds neighbours, diagonals included, then compete by distance to each cell's X+0.5,
    /// Y+0.5. Example: (3.2, 4.7) shifts to (3.7, 5.2) and rounds to (4, 5); the centre scores
    /// 0.85, but (3, 5) scores 0.36 and wins if it is walkable.
    /// </summary>
    public Point getMyPosToAi(Vector2 mbPos) {
        float mbSize = 1f;
        float i      = mbPos.x + mbSize / 2 > Constant.MapWidth - 1 ? (Constant.MapWidth - 1) : (mbPos.x + mbSize / 2);
        float j      = mbPos.y + mbSize / 2 > Constant.MapHeight - 1 ? (Constant.MapHeight - 1) : (mbPos.y + mbSize / 2);
        int   iPos   = Convert.ToInt32(i) >= Constant.MapWidth - 1 ? (Constant.MapWidth - 1) : Convert.ToInt32(i);
        int   jPos   = Convert.ToInt32(j) >= Constant.MapHeight - 1 ? (Constant.MapHeight - 1) : Convert.ToInt32(j);

        Point centerPoint       = map[Convert.ToInt32(iPos), Convert.ToInt32(jPos)];
        var   isCanSelectPoints = new Dictionary<int, Point>();
        // Keys are insertion order 0..n-1, and the loop below walks them. A diagonal is added only
        // when both of its straight neighbours exist.
        isCanSelectPoints.Add(isCanSelectPoints.Count, centerPoint);
        Point upPoint          = null;
        Point downPoint        = null;
        Point leftPoint        = null;
        Point rightPoint       = null;
        Point upLeftPoint      = null;
        Point upRightPoint     = null;
        Point downLeftPoint    = null;
        Point downRightPoint   = null;
        if (centerPoint.Y < mapHeight - 1) {
            upPoint = map[centerPoint.X, centerPoint.Y + 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, upPoint);
        }

        if (centerPoint.Y > 0) {
            downPoint = map[centerPoint.X, centerPoint.Y - 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, downPoint);
        }

        if (centerPoint.X > 0) {
            leftPoint = map[centerPoint.X - 1, centerPoint.Y];
            isCanSelectPoints.Add(isCanSelectPoints.Count, leftPoint);
        }

        if (centerPoint.X < mapWith - 1) {
            rightPoint = map[centerPoint.X + 1, centerPoint.Y];
            isCanSelectPoints.Add(isCanSelectPoints.Count, rightPoint);
        }

        if (upPoint != null && leftPoint != null) {
            upLeftPoint = map[centerPoint.X - 1, centerPoint.Y + 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, upLeftPoint);
        }

        if (upPoint != null && rightPoint != null) {
            upRightPoint = map[centerPoint.X + 1, centerPoint.Y + 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, upRightPoint);
        }

        if (downPoint != null && leftPoint != null) {
            downLeftPoint = map[centerPoint.X - 1, centerPoint.Y - 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, downLeftPoint);
        }

        if (downPoint != null && rightPoint != null) {
            downRightPoint = map[centerPoint.X + 1, centerPoint.Y - 1];
            isCanSelectPoints.Add(isCanSelectPoints.Count, downRightPoint);
        }

        Vector2 misPos       = new Vector2(i, j);
        float   minDistance  = 1000;
        int     nearestIndex = 0;
        for (int i1 = 0; i1 < isCanSelectPoints.Count; i1++) {
            Vector2 posMis = new Vector2(isCanSelectPoints[i1].X + mbSize / 2, isCanSelectPoints[i1].Y + mbSize / 2);
            float   dia    = Vector2.Distance(misPos, posMis);
            if (minDistance > dia) {
                // Walkable means IsWall 0, a mapObj that is canDuo or isBase, or, while riding pet
                // 10, anything but IsWall 1. If nothing qualifies, index 0, the centre cell, is
                // returned.
                if (isCanSelectPoints[i1].IsWall == 0 || (isCanSelectPoints[i1].mapObj != null && (isCanSelectPoints[i1].mapObj.canDuo || isCanSelectPoints[i1].mapObj.isBase)) ||
                    (owner.propHelper.isPetRide == 10 && isCanSelectPoints[i1].IsWall != 1)) {
                    // A 101 cell is taken only when the shifted position lies within 0.5 of its
                    // centre.
                    if (isCanSelectPoints[i1].IsWarn != 101 || !(dia > 0.5f)) {
                        nearestIndex = i1;
                        minDistance  = dia;
                    }
                }
            }
        }


        return isCanSelectPoints[nearestIndex];
    }

    /// <summary>
    /// Seeded draw in the range from r1 to r2, with the seed built as startBattleTime + (curFrame +
    /// TeamKey + 1)*1000 + team pos + newRandSeed*10. Example: start S, frame 100, TeamKey 2, pos
    /// 3, first call of a tick gives S + 103000 + 3 + 10 = S + 103013. Every call advances the
    /// counter, so adding or removing a draw shifts all later draws in the tick.
    /// </summary>
    public int getAiRand(int r1 = 0, int r2 = 100, int randseed = 0) {
        newRandSeed++;
        int ai101    = AppDelegate.startBattleTime + (AppDelegate.curFrame + owner.TeamKey + 1) * 1000 + owner.teamData.pos + (newRandSeed * 10);
        return Constant.getRandBySeed(ai101, r1, r2);
    }

    /// <summary>
    /// Returns -1 unless all four straight neighbours are walls or off-map. When enclosed, it
    /// returns the move code toward the first neighbour (left 2, right 1, up 3, down 4) whose
    /// mapObj canMove with an open cell two steps out, or is canDuo; otherwise it returns 0.
    /// </summary>
    private int ifZKBaoWei(Point point) {
        Point upPoint       = null;
        Point downPoint     = null;
        Point leftPoint     = null;
        Point rightPoint    = null;
        Point up2Point      = null;
        Point down2Point    = null;
        Point left2Point    = null;
        Point right2Point   = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        if (point.Y < mapHeight - 2) {
            up2Point = map[point.X, point.Y + 2];
        }

        if (point.Y > 1) {
            down2Point = map[point.X, point.Y - 2];
        }

        if (point.X > 1) {
            left2Point = map[point.X - 2, point.Y];
        }

        if (point.X < mapWith - 2) {
            right2Point = map[point.X + 2, point.Y];
        }

        int aixi = 0;
        if (upPoint == null || upPoint.IsWall != 0) {
            aixi += 1;
        }

        if (downPoint == null || downPoint.IsWall != 0) {
            aixi += 1;
        }

        if (leftPoint == null || leftPoint.IsWall != 0) {
            aixi += 1;
        }

        if (rightPoint == null || rightPoint.IsWall != 0) {
            aixi += 1;
        }

        int isBaowei = 0;
        if (aixi == 4) {
            if (isBaowei == 0 && leftPoint != null) {
                if (leftPoint.mapObj.canMove && left2Point != null && left2Point.IsWall == 0 || leftPoint.mapObj.canDuo) {
                    isBaowei = 2;
                }
            }

            if (isBaowei == 0 && rightPoint != null) {
                if (rightPoint.mapObj.canMove && right2Point != null && right2Point.IsWall == 0 || rightPoint.mapObj.canDuo) {
                    isBaowei = 1;
                }
            }

            if (isBaowei == 0 && upPoint != null) {
                if (upPoint.mapObj.canMove && up2Point != null && up2Point.IsWall == 0 || upPoint.mapObj.canDuo) {
                    isBaowei = 3;
                }
            }

            if (isBaowei == 0 && downPoint != null) {
                if (downPoint.mapObj.canMove && down2Point != null && down2Point.IsWall == 0 || downPoint.mapObj.canDuo) {
                    isBaowei = 4;
                }
            }
        } else {
            isBaowei = -1;
        }

        return isBaowei;
    }

    /// <summary>
    /// With the tiPaoPao ability, returns the move code toward the first adjacent bombObj that is
    /// not stopEat, checking left 2, right 1, up 3 and down 4; otherwise it returns 0.
    /// </summary>
    private int findCanTiPaoPao(Point point) {
        if(!owner.propHelper.tiPaoPao) {
            return 0;
        }
        
        Point upPoint          = null;
        Point downPoint        = null;
        Point leftPoint        = null;
        Point rightPoint       = null;
        Point up2Point         = null;
        Point down2Point       = null;
        Point left2Point       = null;
        Point right2Point      = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        if (point.Y < mapHeight - 2) {
            up2Point = map[point.X, point.Y + 2];
        }

        if (point.Y > 1) {
            down2Point = map[point.X, point.Y - 2];
        }

        if (point.X > 1) {
            left2Point = map[point.X - 2, point.Y];
        }

        if (point.X < mapWith - 2) {
            right2Point = map[point.X + 2, point.Y];
        }

        int getWhichAez = 0;
        if (leftPoint != null && leftPoint.bombObj != null && !leftPoint.bombObj.stopEat) {
            getWhichAez = 2;
        } else if (rightPoint != null && rightPoint.bombObj != null && !rightPoint.bombObj.stopEat) {
            getWhichAez = 1;
        } else if (upPoint != null && upPoint.bombObj != null && !upPoint.bombObj.stopEat) {
            getWhichAez = 3;
        } else if (downPoint != null && downPoint.bombObj != null && !downPoint.bombObj.stopEat) {
            getWhichAez = 4;
        }

        return getWhichAez;
    }

    /// <summary>
    /// The same choice as ifZKBaoWei, without requiring enclosure. It returns the move code toward
    /// the first neighbour (left 2, right 1, up 3, down 4) whose mapObj canMove with an open cell
    /// behind it, or is canDuo on an unwarned cell, and 0 when none qualifies. setAiState uses it
    /// when fleeing finds no route.
    /// </summary>
    private int findCanTuiZK(Point point) {
        Point upPoint       = null;
        Point downPoint     = null;
        Point leftPoint     = null;
        Point rightPoint    = null;
        Point up2Point      = null;
        Point down2Point    = null;
        Point left2Point    = null;
        Point right2Point   = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        if (point.Y < mapHeight - 2) {
            up2Point = map[point.X, point.Y + 2];
        }

        if (point.Y > 1) {
            down2Point = map[point.X, point.Y - 2];
        }

        if (point.X > 1) {
            left2Point = map[point.X - 2, point.Y];
        }

        if (point.X < mapWith - 2) {
            right2Point = map[point.X + 2, point.Y];
        }

        int getWhichAez = 0;
        if (leftPoint != null && leftPoint.mapObj != null) {
            if (leftPoint.mapObj.canMove && left2Point != null && left2Point.IsWall == 0 || leftPoint.mapObj.canDuo && leftPoint.IsWarn == 0) {
                getWhichAez = 2;
            }
        }

        if (getWhichAez == 0 && rightPoint != null && rightPoint.mapObj != null) {
            if (rightPoint.mapObj.canMove && right2Point != null && right2Point.IsWall == 0 || rightPoint.mapObj.canDuo && rightPoint.IsWarn == 0) {
                getWhichAez = 1;
            }
        }

        if (getWhichAez == 0 && upPoint != null && upPoint.mapObj != null) {
            if (upPoint.mapObj.canMove && up2Point != null && up2Point.IsWall == 0 || upPoint.mapObj.canDuo && upPoint.IsWarn == 0) {
                getWhichAez = 3;
            }
        }

        if (getWhichAez == 0 && downPoint != null && downPoint.mapObj != null) {
            if (downPoint.mapObj.canMove && down2Point != null && down2Point.IsWall == 0 || downPoint.mapObj.canDuo && downPoint.IsWarn == 0) {
                getWhichAez = 4;
            }
        }

        return getWhichAez;
    }

    /// <summary>
    /// Returns a code for the first open straight neighbour warned below 105, checking up, down,
    /// left and right and returning 3, 4, 1 and 2 respectively; 0 when none.
    /// </summary>
    private int findSafeSeedHeightToSize(Point point) {
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        if (upPoint != null && upPoint.IsWall == 0 && upPoint.IsWarn < 105) {
            return 3; 
        }

        if (downPoint != null && downPoint.IsWall == 0 && downPoint.IsWarn < 105) {
            return 4;
        }

        if (leftPoint != null && leftPoint.IsWall == 0  && leftPoint.IsWarn < 105) {
            return 1;
        }

        if (rightPoint != null && rightPoint.IsWall == 0 && rightPoint.IsWarn < 105) {
            return 2;
        }

        return 0;
    }

    private bool ifFaceSafe() {
        int moveType = 0;
        if (owner.moving && owner.movingDir == 1) {
            moveType = 1;
        } else if (owner.moving && owner.movingDir == -1) {
            moveType = 2;
        } else if (owner.movingY) {
            moveType = 3;
        } else if (owner.movingY2) {
            moveType = 4;
        }

        return true;
    }

    
    /// <summary>
    /// Appends the cell above to tLine if it is open and unwarned. With isRe, and only while tLine
    /// is still empty, a cell warned 102 or 103 is accepted as a fallback.
    /// </summary>
    private void findSafeFloorUp(Point point, bool isRe = false) {
        Point upPoint = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }
                
        if(upPoint != null && upPoint.IsWall == 0 && upPoint.IsWarn == 0) {
            tLine.Add(tLine.Count, upPoint);
        }

        if(isRe && tLine.Count == 0 && upPoint != null && upPoint.IsWall == 0 && upPoint.IsWarn > 101 && upPoint.IsWarn <= 103) {
            tLine.Add(tLine.Count, upPoint);
        }
    }
    
    /// <summary>
    /// The same rule for the cell at Y-1.
    /// </summary>
    private void findSafeFloorDown(Point point, bool isRe = false) {
        Point downPoint = null;
        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }
                
        if(downPoint != null && downPoint.IsWall == 0 && downPoint.IsWarn == 0) {
            tLine.Add(tLine.Count, downPoint);
        }

        if(isRe && tLine.Count == 0 && downPoint != null && downPoint.IsWall == 0 && downPoint.IsWarn > 101 && downPoint.IsWarn <= 103) {
            tLine.Add(tLine.Count, downPoint);
        }
    }

    
    /// <summary>
    /// The same rule for the cell at X+1.
    /// </summary>
    private void findSafeFloorRight(Point point, bool isRe = false) {
        Point rightPoint = null;
        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        if(rightPoint != null && rightPoint.IsWall == 0 && rightPoint.IsWarn == 0) {
            tLine.Add(tLine.Count, rightPoint);
        }
        
        if(isRe && tLine.Count == 0 && rightPoint != null && rightPoint.IsWall == 0 && rightPoint.IsWarn > 101 && rightPoint.IsWarn <= 103) {
            tLine.Add(tLine.Count, rightPoint);
        }
    }
    
    /// <summary>
    /// The same rule for the cell at X-1.
    /// </summary>
    private void findSafeFloorLeft(Point point, bool isRe = false) {
        Point leftPoint = null;
        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }
                
        if(leftPoint != null && leftPoint.IsWall == 0 && leftPoint.IsWarn == 0) {
            tLine.Add(tLine.Count, leftPoint);
        }

        if(isRe && tLine.Count == 0 && leftPoint != null && leftPoint.IsWall == 0 && leftPoint.IsWarn > 101 && leftPoint.IsWarn <= 103) {
            tLine.Add(tLine.Count, leftPoint);
        }
    }
    
    /// <summary>
    /// Keeps picking a random side (draw up to 25 right, up to 50 up, up to 75 down, otherwise
    /// left) with the 102/103 fallback on, until tLine holds one cell. It gives up after a little
    /// over 100 tries. It expects an empty tLine, because a non-empty one skips the loop.
    /// </summary>
    private void findSafeFloor(Point point,bool isRe = true) {
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        bool isReAi    = true;
        var  pointList = new List<Point>();
        int ai         = 0;
        int cot        = 0;
        while (tLine.Count == 0) {
            int rand = getAiRand(0, 100, 5);
            if (ai == 2 || (ai == 0 && rand <= 25)) {
                findSafeFloorRight(point, isReAi);
            } else if (ai == 3 || (ai == 0 && rand <= 50)) {
                findSafeFloorUp(point, isReAi);
            } else if (ai == 4 || (ai == 0 && rand <= 75)) {
                findSafeFloorDown(point, isReAi);
            } else if (ai == 1 || (ai == 0 && rand <= 100)) {
                findSafeFloorLeft(point, isReAi);
            }

            if (cot > 100) {
                break;
            }

            if (cot > 10) {
                ai = 0;
            }

            cot++;
        }
        

        tLineCount = tLine.Count;
    }
    
    
	/// <summary>
	/// Picks monster for this tick from every hero except this one and BombStartHero. The default
	/// is the nearest living enemy. Three lists override it in this order: grab-ball enemy carriers
	/// and the zombie-mode cases, then dead heroes not in revive countdown (AI-run, above the level
	/// limit, or teammates), then living non-AI enemies within 5.
	/// </summary>
	private void findMonster()
    {
        monster = null;
        Dictionary<int, HeroController> monsterListByWall = new Dictionary<int, HeroController>();
        Dictionary<int, HeroController> monster1ListBynotWall = new Dictionary<int, HeroController>();
        Dictionary<int, HeroController> monster2ListBynotWall = new Dictionary<int, HeroController>();
        float monsterSize = 0;
        foreach (var hs in HeroManger.Instance.heroMapsKey)
        {
            HeroController ho = HeroManger.Instance.heroMaps[hs.Value];
            if (ho.Uid != owner.Uid && HeroManger.Instance.BombStartHero != ho.Uid)
            {
                if (ho.alive && ho.TeamId != owner.TeamId )
                {
                    float missionSize = Vector2.Distance(owner.MBody.Pos, ho.MBody.Pos);
                    if (monsterSize == 0 || missionSize < monsterSize)
                    {
                        monsterSize = missionSize;
                        monster = ho;
                    }
                }

                // Dead and not yet counting down to revive.
                if (!ho.alive && !ho.ifReviveDownTime)
                {
                    if (ho.aiModel || ho.teamData.battleData.level > Convert.ToInt32(BaseData.VariableBaseMap[14].intValue) || ho.TeamId == owner.TeamId)
                    {
                        if (!owner._modelZombieHelper.IsZombie || !ho._modelZombieHelper.isBaseToMe || !(BattleUIController.Instance._uiModelZombie.saveHeroController == null))
                        {
                            monsterListByWall.Add(monsterListByWall.Count, ho);
                        }
                    }
                }

                if (ho.aiModel == false && ho.alive)
                {
                    monster2ListBynotWall.Add(monster2ListBynotWall.Count, ho);
                }
                
                if (Constant.battleType == BATTLE_TYPE.GRAB_BALL && ho._modelQBaseHelper.isBall() && ho.TeamId != owner.TeamId) {
                    monster1ListBynotWall.Add(monster1ListBynotWall.Count,ho);
                }
                
                if (Constant.battleType == BATTLE_TYPE.ZOMBIE && owner._modelZombieHelper.IsZombie) {
                    HeroController attackingController = BattleUIController.Instance._uiModelZombie.saveHeroController;
                    // As the zombie, isBaseToMe heroes count only while no cooldown runs. A failed
                    // ZombieCatch draw starts a 3-second cooldown in which they are ignored.
                    if (ho._modelZombieHelper.isBaseToMe && attackingController != null && zombieNoFindBasePeopleTime == 0) {
                        if (owner.aiControlList.ZombieCatch < 1 && Convert.ToInt32(owner.aiControlList.ZombieCatch * 100) < getAiRand(0, 100,0)) {
                            zombieNoFindBasePeopleTime = 3;
                        }
                        
                        Debug.Log("zombieNoFindBasePeopleTime "+zombieNoFindBasePeopleTime);
                        
                        if (zombieNoFindBasePeopleTime == 0) {
                            monster1ListBynotWall.Add(monster1ListBynotWall.Count,ho);
                        }
                    }
                } else if (Constant.battleType == BATTLE_TYPE.ZOMBIE && ho.Uid != owner.Uid && !ho.alive  && !ho.ifReviveDownTime && ho.TeamId == owner.TeamId) {
                    monster1ListBynotWall.Add(monster1ListBynotWall.Count,ho);
                }
            }
        }

        if (monster1ListBynotWall.Count > 0) {
            monsterSize = 0;
            for (int i = 0; i < monster1ListBynotWall.Count; i++) {
                HeroController monsterObj = monster1ListBynotWall[i];
                float          s1         = Vector2.Distance(owner.MBody.Pos, monsterObj.MBody.Pos);
                if (monsterSize == 0 || s1 < monsterSize) {
                    monsterSize = s1;
                    monster     = monsterObj;
                }
            }
        } else if (monsterListByWall.Count > 0) {
            monsterSize = 0;
            for (int i = 0; i < monsterListByWall.Count; i++) {
                HeroController monsterObj = monsterListByWall[i];
                float          s1         = Vector2.Distance(owner.MBody.Pos, monsterObj.MBody.Pos);
                // The TeamId test makes the first teammate in the list win and end the loop, even
                // over a nearer enemy.
                if (monsterSize == 0 || s1 < monsterSize || monsterObj.TeamId == owner.TeamId) {
                    monsterSize = s1;
                    monster     = monsterObj;
                    if (monsterObj.TeamId == owner.TeamId) {
                        break;
                    }
                }
            }
        }

        else if (monster2ListBynotWall.Count > 0) {
            monsterSize = 0;
            for (int i = 0; i < monster2ListBynotWall.Count; i++) {
                HeroController monsterObj = monster2ListBynotWall[i];
                float          s1         = Vector2.Distance(owner.MBody.Pos, monsterObj.MBody.Pos);
                if (monsterSize == 0 || s1 < monsterSize) {
                    // Only a listed enemy within 5 replaces the nearest-enemy default. monsterSize
                    // restarts at 0, so the first such hero is always taken.
                    if (monsterObj.TeamId != owner.TeamId && s1 < 5) {
                        monsterSize = s1;
                        monster     = monsterObj;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 处理线路，剔除不需要的点.
    /// </summary>
    public void ShowPath(Point start, Point end,bool isAddEnd = false) {
        // Turns the Parent chain left by FindPath into tLine, walking from end back to the cell
        // with no parent. Afterwards the route is dropped when it is one cell exactly under the
        // body, when its first cell is 2 or more away on either axis, or when start equals end. An
        // end that was never reached keeps a null Parent, so its route is only end itself and is
        // dropped unless end is close.
        tLine.Clear();
        Dictionary<int, Point>  misLine    = new Dictionary<int, Point>();
        Point     point     = end;
        Dictionary<int, bool> listById = new Dictionary<int, bool>();
        int       cot       = 0;
        while (true) {
            Color nowColor = Color.gray;
            if (point == start)
                nowColor = Color.green;
            else if (point == end)
                nowColor = Color.red;

            var misId = Constant.getTyId(point.X, point.Y);

            // The walk stops after 51 cells. A longer chain loses its start-side part, and the
            // first-cell distance check below then drops it.
            if (cot > 50) {
                break;
            }

            misLine.Add(misLine.Count, point);
            listById[misId] = true;
            if (point.Parent == null) //找到寻路起始点，中断跳出循环
                break;
            point = point.Parent;
            cot++;
        }

        if (misLine != null && misLine.Count > 0) {
            // misLine runs from end to start. Going from the top index down to 1 puts start first
            // and leaves end out, and isAddEnd adds end back.
            for (int i = misLine.Count - 1; i > 0; i--) {
                tLine.Add(tLine.Count, misLine[i]);
            }
            if(isAddEnd) {
                tLine.Add(tLine.Count,end);
            }
        }

        //删除过近点
        Vector2 mbPos = owner.MBody.Pos;
        if (tLine.Count == 1) {
            if (Math.Abs(tLine[0].X - mbPos.x) == 0 && Math.Abs(tLine[0].Y - mbPos.y) == 0) {
                tLine.Clear();
            }
        }

        if (tLine.Count > 0) {
            //线路不可以大于2格
            if (Math.Abs(tLine[0].X - mbPos.x) >= 2 || Math.Abs(tLine[0].Y - mbPos.y) >= 2) {
                tLine.Clear();
            }
        }

        if (start.X == end.X && start.Y == end.Y) {
            tLine.Clear();
        }

        tLineCount = tLine.Count;
    }

    /// <summary>
    /// 开始寻路
    /// </summary>
    public void FindPath(Point start, Point end, int wall = 0) {
        // A* from start to end over the shared cells. Results exist only as Parent/F/G/H, so
        // ShowPath must follow. wall picks checkWallUse's rule: 0 allows only unwarned cells, and
        // -1 also allows 102 and 103 cells that are not dead ends. It stops when end enters the
        // open list or after 201 expansions.
        if (end == null) {
            return;
        }

            start.Parent    = null;
            end.Parent      = null;
            var openList  = new List<Point>();
            var closeList = new List<Point>();
            openList.Add(start);
            bool isFound = false;
            int  cot     = 0;
            while (openList.Count > 0) {
                //从开启列表中找到 F 值最小的点
                Point current = FindMinFOfPoint(openList);
                openList.Remove(current);
                closeList.Add(current);
                //获取当前点周围的点
                List<Point> surroundPoints = GetSurroundPoints(current, wall);
                PointsFilter(surroundPoints, closeList);
                //对每一个周围点进行验证，将其放入开启列表中
                for (int i = 0; i < surroundPoints.Count; i++) {
                    Point point = surroundPoints[i];
                    if (openList.IndexOf(point) > -1) //如果周围的点已经在开放列表中时
                    {
                        //计算出当前点的 G 值，如果比原来的大，就什么都不做，否则重设父节点、G 和 F
                        float newG = CalcG(point, point.Parent);
                        if (newG < point.G)
                            point.UpdateParent(current, newG);
                    } else //如果周围的点没有在开放列表中时
                    {
                        point.Parent = current;  //设置父节点
                        // F = G + Manhattan distance to end.
                        CalcF(point, end);       //计算 F
                        openList.Add(point); //放进开启列表
                    }

                    //如果结束点在开启列表中，表示已经找到路径
                    if (point.X == end.X && point.Y == end.Y) {
                        end     = point;
                        isFound = true;
                        break;
                    }
                }

                if (isFound || openList.IndexOf(end) > -1) {
                    break;
                }

                cot++;
                if (cot > 200) {
                    break;
                }
            }
    }

    /// <summary>
    /// Removes every closed point from src. Each check is an IndexOf scan.
    /// </summary>
    private void PointsFilter(List<Point> src, List<Point> closeList) {
        for (int i = 0; i < closeList.Count; i++) {
            Point cl = closeList[i];
            if (src.IndexOf(cl) > -1) {
                src.Remove(cl);
            }
        }
    }

    /// <summary>
    /// 寻安全路线.
    /// </summary>
    public Point findSafeFloors(Point start, bool readLine = true, int safeXi = -1) {
        // Searches out from start for an open, unwarned cell whose four sides are not all blocked
        // or warned 101; in state 3 the cell must also lie within AvoidRadius. Each such cell
        // becomes endPoint, and a draw above 50 (above 80 in zombie mode) stops there, so the
        // result is not always the nearest. With readLine the chain is copied into tLine, endPoint
        // included. Returns endPoint either way.
        start.Parent    = null;
        var openList  = new List<Point>();
        var closeList = new List<Point>();
        openList.Add(start);
        bool  isFound  = false;
        Point endPoint = null;
        int   cot      = 0;
        while (openList.Count > 0) {
            //从开启列表中找到 F 值最小的点
            Point current = FindMinFOfPoint(openList);
            openList.Remove(current);
            closeList.Add(current);
            //获取当前点周围的点
            List<Point> surroundPoints = GetSurroundPoints(current, safeXi);
            PointsFilter(surroundPoints, closeList);
            //对每一个周围点进行验证，将其放入开启列表中
            for (int i = 0; i < surroundPoints.Count; i++) {
                Point point = surroundPoints[i];
                // A neighbour is re-parented to current even when already queued, so the chain
                // follows the latest expansion.
                point.Parent = null;
                if (openList.IndexOf(point) > -1) //如果周围的点已经在开放列表中时
                {
                    point.Parent = current;
                } else //如果周围的点没有在开放列表中时
                {
                    point.Parent = current;  //设置父节点
                    openList.Add(point); //放进开启列表
                }

                if (point.IsWall == 0 && point.IsWarn == 0 ) {
                    // Example: with AvoidRadius 3 from (5,5), (7,6) at 2.24 is accepted and (8,6)
                    // at 3.16 is not.
                    if (aiState != 3 || (aiState == 3 && Vector2.Distance(new Vector2(start.X,start.Y),new Vector2(point.X,point.Y)) <= owner.aiControlList.AvoidRadius)) {
                        if (ifSafeFourPoint4(point,4)) {
                            endPoint = point;
                            if (getAiRand(0, 100, 6) >
                                (Constant.battleType == BATTLE_TYPE.ZOMBIE ? 80 : 50)) {
                                isFound = true;
                                break;
                            }
                        }
                    }
                }
            }

            if (isFound || cot > 100) {
                break;
            }

            cot++;
        }

        if (readLine) {
            if (endPoint != null && (start.X != endPoint.X || start.Y != endPoint.Y)) {
                //清空
                tLine.Clear();
                Dictionary<int, Point>  misLine    = new Dictionary<int, Point>();
                Point     point     = endPoint;
                Dictionary<int, bool> listById = new Dictionary<int, bool>();
                int       misCot           = 0;
                while (true) {
                    Color nowColor = Color.gray;
                    if (point == start)
                        nowColor = Color.green;
                    else if (point == endPoint)
                        nowColor = Color.red;

                    var misId = Constant.getTyId(point.X, point.Y);

                    if (misCot > 50) {
                        break;
                    }

                    misLine.Add(misLine.Count, point);
                    listById[misId] = true;
                    if (point.Parent == null) //找到寻路起始点，中断跳出循环
                        break;
                    point = point.Parent;
                    misCot++;
                }

                if (misLine != null && misLine.Count > 0) {
                    for (int i = misLine.Count - 1; i > 0; i--) {
                        tLine.Add(tLine.Count, misLine[i]);
                    }
                    // Unlike ShowPath, the escape cell itself is always appended. tLine is left
                    // untouched when nothing is found or the result is start.
                    tLine.Add(tLine.Count,endPoint);
                }

                //删除过近点
                Vector2 mbPos = owner.MBody.Pos;
                if (tLine.Count == 1) {
                    if (Math.Abs(tLine[0].X - mbPos.x) == 0 && Math.Abs(tLine[0].Y - mbPos.y) == 0) {
                        tLine.Clear();

                        tLine = new Dictionary<int,Point> ();
                    }
                }

                tLineCount = tLine.Count;
            }
        }

        return endPoint;
    }


    private void ifNowPointSafe() {
        if (tLine != null && tLine.Count > 0) {
            Vector2 vt3  = owner.MBody.Pos;
            Vector2 vtv   = new Vector2(Math.Min(Math.Max(Convert.ToInt32(vt3.x), 0), Constant.MapWidth - 1), Math.Min(Math.Max(Convert.ToInt32(vt3.y), 0), Constant.MapHeight - 1));
            Point pointCu = map[Convert.ToInt32(vtv.x), Convert.ToInt32(vtv.y)];
            Point point2  = tLine[0];
            Point misPoint2  = null;
            if(tLine.Count > 1) {
               misPoint2  = tLine[1];
            }
        }
    }
    
    /// <summary>
    /// Searches out through unwarned cells (mode 0) for a prop cell warned 0, 102 or 103. Each
    /// qualifying cell replaces endPoint, and a draw above 70 stops. tLine is then planned to it;
    /// if no path results and the prop is elsewhere, tLine holds only the prop cell. Returns the
    /// prop cell or null.
    /// </summary>
    private Point findProp(Point start) {
        start.Parent    = null;
        var openList  = new List<Point>();
        var closeList = new List<Point>();
        openList.Add(start);
        Point endPoint = null;
        bool isFound = false;
        int  cot     = 0;
        while (openList.Count > 0) {
            //从开启列表中找到 F 值最小的点
            Point current = FindMinFOfPoint(openList);
            openList.Remove(current);
            closeList.Add(current);
            //获取当前点周围的点
            List<Point> surroundPoints = GetSurroundPoints(current);
            PointsFilter(surroundPoints, closeList);
            //对每一个周围点进行验证，将其放入开启列表中
            for (int i = 0; i < surroundPoints.Count; i++) {
                Point point = surroundPoints[i];
                point.Parent = null;
                if (openList.IndexOf(point) > -1) //如果周围的点已经在开放列表中时
                {
                    point.Parent = current;
                } else //如果周围的点没有在开放列表中时
                {
                    point.Parent = current;  //设置父节点
                    openList.Add(point); //放进开启列表
                }

                if (point.IsWall == 0) {
                    if (point.propObj != null) {
                        // && groups before ||. A prop must be within LookForRadius, accepted by
                        // ifAllPropMan2 and rejected by ifPropMan, unless lastNotFindMonster,
                        // which alone admits any prop.
                        if (point.IsWarn > 101 && point.IsWarn < 104 || point.IsWarn == 0) {
                            if (Vector2.Distance(new Vector2(start.X, start.Y),
                                    new Vector2(point.X, point.Y)) <=
                                owner.aiControlList.LookForRadius &&
                                owner.propHelper.ifAllPropMan2(point) &&
                                !owner.propHelper.ifPropMan(point.propObj._Type) || lastNotFindMonster) {
                                endPoint = point;
                                if (getAiRand(0, 100, 7) > 70) {
                                    isFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (isFound || cot > 100) {
                break;
            }

            cot++;
        }

        //清空
        tLine.Clear();
        if (endPoint != null) {
            // Mode 0 path without isAddEnd, after which the prop cell is appended as the final
            // waypoint.
            FindPath(start, endPoint);
            ShowPath(start, endPoint);
            if (tLine.Count > 0) {
                tLine.Add(tLine.Count, endPoint);
            } else if (tLine.Count == 0) {
                if (start.X != endPoint.X || start.Y != endPoint.Y) {
                    tLine.Add(tLine.Count, endPoint);
                }
            }
        }

        if (endPoint != null) {
            if (start.X == endPoint.X && start.Y == endPoint.Y) {
                tLine.Clear();
            }
        }

        return endPoint;
    }
    
    /// <summary>
    /// A* toward end where neighbours must be open cells warned 0 or 102, or end itself. end may be
    /// a new Point, so matching is by X and Y, and end becomes the map cell once reached. tLine
    /// receives the chain from start up to, but not including, end, so the hero stops beside the
    /// target. An unreached end leaves tLine empty, and equal start and end leave it unchanged.
    /// </summary>
    private Point findZhuanKuai(Point start, Point end) {
        if (end == null) {
            return null;
        }

        end.Parent      = null;
        start.Parent    = null;
        var openList  = new List<Point>();
        var closeList = new List<Point>();
        openList.Add(start);
        bool isFound = false;
        int  cot     = 0;
        while (openList.Count > 0) {
            //从开启列表中找到 F 值最小的点
            Point current = FindMinFOfPoint(openList);
            openList.Remove(current);
            closeList.Add(current);
            //获取当前点周围的点
            List<Point> surroundPoints = GetSurroundPoints2(current, end);
            PointsFilter(surroundPoints, closeList);
            //对每一个周围点进行验证，将其放入开启列表中
            for (int i = 0; i < surroundPoints.Count; i++) {
                Point point = surroundPoints[i];
                if (openList.IndexOf(point) > -1) //如果周围的点已经在开放列表中时
                {
                    //计算出当前点的 G 值，如果比原来的大，就什么都不做，否则重设父节点、G 和 F
                    float newG = CalcG(point, point.Parent);
                    if (newG < point.G)
                        point.UpdateParent(current, newG);
                } else //如果周围的点没有在开放列表中时
                {
                    point.Parent = current;  //设置父节点
                    CalcF(point, end);       //计算 F
                    openList.Add(point); //放进开启列表
                }

                //如果结束点在开启列表中，表示已经找到路径
                if (point.X == end.X && point.Y == end.Y) {
                    end     = point;
                    isFound = true;
                    break;
                }
            }

            if (isFound || openList.IndexOf(end) > -1) {
                break;
            }

            //防止卡死
            if(cot > 100) {
                UnityEngine.Debug.Log("超出 find砖块次数 "+owner.Uid+" endx"+end.X+"ey"+end.Y+" dsfs"+AppDelegate.curFrame);
                break;
            }
            
            cot += 1;
        }

        if (end != null) {
            //清空
            if (start.X != end.X || start.Y != end.Y) {
                tLine.Clear();
                tLine = new Dictionary<int, Point>();
                Dictionary<int, Point> misLine    = new Dictionary<int, Point>();
                Point     point     = end;
                Dictionary<int, bool> listById = new Dictionary<int, bool>();
                int       cott           = 0;
                while (true) {
                    Color nowColor = Color.gray;
                    if (point == start)
                        nowColor = Color.green;
                    else if (point == end)
                        nowColor = Color.red;

                    var misId = Constant.getTyId(point.X, point.Y);
                    // This walk stops after 101 steps. Unlike ShowPath, it has no first-cell
                    // distance check.
                    misLine.Add(misLine.Count, point);
                    listById[misId] = true;
                    if (point.Parent == null) //找到寻路起始点，中断跳出循环
                        break;
                    point = point.Parent;
                    cott++;
                    if (cott > 100) {
                        break;
                    }
                }

                if (misLine != null && misLine.Count > 0) {
                    for (int i = misLine.Count - 1; i > 0; i--) {
                        tLine.Add(tLine.Count, misLine[i]);
                    }
                }

                Vector2 mbPos = owner.MBody.Pos;
                if (tLine.Count == 1) {
                    // A single remaining cell under the body means there is nothing to walk,
                    // unless start is an IsWall 1 cell.
                    if (Math.Abs(tLine[0].X - mbPos.x) < 0.000001f && Math.Abs(tLine[0].Y - mbPos.y) < 0.000001f && start.IsWall != 1) {
                        tLine.Clear();

                        tLine = new Dictionary<int,Point> ();
                    }
                }

                tLineCount = tLine.Count;
            }
        }

        return end;
    }
    
    /// <summary>
    /// Reachability test only. It expands through IsWall 0 cells of any warning plus end, and
    /// returns true as soon as end is a neighbour. It returns false from an IsWall 1 cell or after
    /// 52 expansions. It rewrites Parent on shared cells; findZKState calls it after findZhuanKuai
    /// has already copied its route.
    /// </summary>
    private bool findZhuanKuai2(Point start, Point end) {
        if (end == null || start.IsWall == 1) {
            return false;
        }

        end.Parent      = null;
        start.Parent    = null;
        var openList  = new List<Point>();
        var closeList = new List<Point>();
        openList.Add(start);
        bool isFound = false;
        int  cot     = 0;
        while (openList.Count > 0) {
            //从开启列表中找到 F 值最小的点
            Point current = FindMinFOfPoint(openList);
            openList.Remove(current);
            closeList.Add(current);
            //获取当前点周围的点
            List<Point> surroundPoints = GetSurroundPoints3(current, end);
            PointsFilter(surroundPoints, closeList);
            //对每一个周围点进行验证，将其放入开启列表中
            for (int i = 0; i < surroundPoints.Count; i++) {
                Point point = surroundPoints[i];
                if (openList.IndexOf(point) > -1) //如果周围的点已经在开放列表中时
                {
                    //计算出当前点的 G 值，如果比原来的大，就什么都不做，否则重设父节点、G 和 F
                    float newG = CalcG(point, point.Parent);
                    if (newG < point.G)
                        point.UpdateParent(current, newG);
                } else //如果周围的点没有在开放列表中时
                {
                    point.Parent = current;  //设置父节点
                    CalcF(point, end);       //计算 F
                    openList.Add(point); //放进开启列表
                }

                //如果结束点在开启列表中，表示已经找到路径
                if (point.X == end.X && point.Y == end.Y) {
                    return true;
                }
            }

            //防止卡死
            if (cot > 50) {
                break;
            }
            cot += 1;
        }

        return false;
    }

    
    /// <summary>
    /// False when each of the four sides is off-map or an open cell warned 101 or 105; walls count
    /// as passing here. Riding pet 10 always passes.
    /// </summary>
    private bool ifSafeFourPoint(Point point){
        //骑宠状态不做判断
        if (owner.propHelper.isPetRide == 10) {
            return true;
        }
        
        
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        int getisIndex = 0;
        if (upPoint == null || (upPoint.IsWall == 0 && (upPoint.IsWarn ==101 || upPoint.IsWarn == 105))) {
            getisIndex += 1;
        }

        if (downPoint == null || (downPoint.IsWall == 0 && (downPoint.IsWarn ==101 || downPoint.IsWarn == 105))) {
            getisIndex += 1;
        }

        if (leftPoint == null || (leftPoint.IsWall == 0 && (leftPoint.IsWarn == 101 || leftPoint.IsWarn == 105))) {
            getisIndex += 1;
        }

        if (rightPoint == null || (rightPoint.IsWall == 0 && (rightPoint.IsWarn == 101 || rightPoint.IsWarn == 105))) {
            getisIndex += 1;
        }

        if (getisIndex >= 4) {
            return false;
        }

        return true;
    }
    
    
    /// <summary>
    /// False when at least safeNum sides are off-map, not open, or warned 101. With the default of
    /// 4, only a fully boxed cell fails.
    /// </summary>
    private bool ifSafeFourPoint4(Point point,int safeNum  = 4) {
        //骑宠状态不做判断
        if (owner.propHelper.isPetRide == 10) {
            return true;
        }
        
        
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        int getisIndex = 0;
        if (upPoint == null || (upPoint.IsWall != 0 || upPoint.IsWarn == 101)) {
            getisIndex += 1;
        }

        if (downPoint == null || (downPoint.IsWall != 0 || downPoint.IsWarn == 101)) {
            getisIndex += 1;
        }

        if (leftPoint == null || (leftPoint.IsWall != 0 || leftPoint.IsWarn == 101)) {
            getisIndex += 1;
        }

        if (rightPoint == null || (rightPoint.IsWall != 0 || rightPoint.IsWarn == 101)) {
            getisIndex += 1;
        }
        
        
        if (getisIndex >= safeNum) {
            return false;
        }

        return true;
    }
    
    
    /// <summary>
    /// Same as ifSafeFourPoint4, except that any warning counts a side as blocked.
    /// </summary>
    private bool ifSafeFourPoint3(Point point,int safeNum  = 4) {
        //骑宠状态不做判断
        if (owner.propHelper.isPetRide == 10) {
            return true;
        }
        
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        int getisIndex = 0;
        if (upPoint == null || (upPoint.IsWall != 0 || upPoint.IsWarn != 0 )) {
            getisIndex += 1;
        }

        if (downPoint == null || (downPoint.IsWall != 0 || downPoint.IsWarn != 0)) {
            getisIndex += 1;
        }

        if (leftPoint == null || (leftPoint.IsWall != 0 || leftPoint.IsWarn != 0)) {
            getisIndex += 1;
        }

        if (rightPoint == null || (rightPoint.IsWall != 0 || rightPoint.IsWarn != 0)) {
            getisIndex += 1;
        }

        if (getisIndex >= safeNum) {
            return false;
        }

        return true;
    }
    
    
    /// <summary>
    /// Asks whether command 6 at point leaves an escape. It marks point 101 and, along each axis,
    /// up to getFlameNum cells 102 where they were unwarned, stopping after the first wall cell. It
    /// then runs findSafeFloors without writing a route, restores every cell and clears every
    /// Parent. tLine is emptied. Example: flame 2 at (5,5) with a wall at (6,5) marks (6,5) if
    /// unwarned and stops, while (4,5) and (3,5) become 102.
    /// </summary>
    private bool ifSafeFourPoint2(Point point,int safeNum  = 4) {
        //骑宠状态不做判断
        if (owner.propHelper.isPetRide == 10) {
            return true;
        }
        
        Dictionary<int,int> misListPoint = new Dictionary<int, int>();
        // Originals are saved by cell Id before any change. Cells that already carry a warning are
        // neither saved nor changed.
        misListPoint[point.Id] = point.IsWarn;
        point.IsWarn = 101;
        int   misBox = owner.propHelper.getFlameNum();
        int x = point.X;
        int y = point.Y;
        for (int i = 1; i <= misBox; i++) {
            Vector2 vt1 = new Vector2(x + i, y);
            if (vt1.x <= Constant.MapWidth - 1) {
                Point misPoint1 = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(vt1.x), Convert.ToInt32(vt1.y)];
                if (misPoint1.IsWarn == 0) {
                    misListPoint[misPoint1.Id] = misPoint1.IsWarn;
                    misPoint1.IsWarn = 102;
                }
                if (misPoint1.IsWall != 0) {
                    break;
                }
            }
        }

        for (int i = -1; i >= -misBox; i--) {
            Vector2 vt2 = new Vector2(x + i, y);
            if (vt2.x >= 0) {
                Point misPoint2 = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(vt2.x), Convert.ToInt32(vt2.y)];
                if (misPoint2.IsWarn == 0) {
                    misListPoint[misPoint2.Id] = misPoint2.IsWarn;
                    misPoint2.IsWarn = 102;
                }
                if (misPoint2.IsWall != 0) {
                    break;
                }
            }
        }

        for (int i = 1; i <= misBox; i++) {
            Vector2 vt3 = new Vector2(x, y + i);
            if (vt3.y <= Constant.MapHeight - 1) {
                Point misPoint3 = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(vt3.x), Convert.ToInt32(vt3.y)];
                if (misPoint3.IsWarn == 0) {
                    misListPoint[misPoint3.Id] = misPoint3.IsWarn;
                    misPoint3.IsWarn = 102;
                }
                if (misPoint3.IsWall != 0) {
                    break;
                }
            }
        }

        for (int i = -1; i >= -misBox; i--) {
            Vector2 vt4 = new Vector2(x, y + i);
            if (vt4.y >= 0) {
                var misPoint4 = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(vt4.x), Convert.ToInt32(vt4.y)];
                if (misPoint4.IsWarn == 0) {
                    misListPoint[misPoint4.Id] = misPoint4.IsWarn;
                    misPoint4.IsWarn = 102;
                }
                if (misPoint4.IsWall != 0) {
                    break;
                }
            }
        }


        Point nowPoint = findSafeFloors(point, false, -1);
        tLine.Clear();
        // The restore pass covers the whole grid, so after this call no Parent links remain from
        // this or any earlier search.
        for (int i = 0; i < Constant.MapWidth; i++) {
            for (int j = 0; j < Constant.MapHeight; j++) {
                int  misId      = SingtonMgr.mapFactory.MapPointList[i, j].Id;
                if (misListPoint.ContainsKey(misId)) {
                    SingtonMgr.mapFactory.MapPointList[i, j].IsWarn = misListPoint[misId];
                }

                SingtonMgr.mapFactory.MapPointList[i, j].Parent = null;
            }
        }

        if (nowPoint != null) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Straight neighbours that are IsWall 0 (any warning) or are end, in the order down, up, left,
    /// right.
    /// </summary>
    private List<Point> GetSurroundPoints3(Point point, Point end) {
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        Point leftDownPoint  = null;
        Point rightDownPoint = null;
        Point leftUpPoint    = null;
        Point rightUpPoint   = null;

        //确保不超过数组限制
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        bool isRe = true;
        var  list = new List<Point>();
        if (downPoint != null) {
            if (downPoint.IsWall == 0 || (end.X == downPoint.X && end.Y == downPoint.Y)) {
                list.Add(downPoint);
                isRe = false;
            }
        }

        if (upPoint != null) {
            if (upPoint.IsWall == 0 || (end.X == upPoint.X && end.Y == upPoint.Y)) {
                list.Add(upPoint);
                isRe = false;
            }
        }

        if (leftPoint != null) {
            if (leftPoint.IsWall == 0 || (end.X == leftPoint.X && end.Y == leftPoint.Y)) {
                list.Add(leftPoint);
                isRe = false;
            }
        }

        if (rightPoint != null) {
            if (rightPoint.IsWall == 0 || (end.X == rightPoint.X && end.Y == rightPoint.Y)) {
                list.Add(rightPoint);
                isRe = false;
            }
        }

        return list;
    }

    /// <summary>
    /// Straight neighbours that checkWallUse accepts in mode -11: open cells warned 0 or 102, plus
    /// the end cell.
    /// </summary>
    private List<Point> GetSurroundPoints2(Point point, Point end) {
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        Point leftDownPoint  = null;
        Point rightDownPoint = null;
        Point leftUpPoint    = null;
        Point rightUpPoint   = null;

        //确保不超过数组限制
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        bool isRe = true;
        var  list = new List<Point>();
        if (downPoint != null && checkWallUse(downPoint, -11, end)) {
            list.Add(downPoint);
            isRe = false;
        }

        if (upPoint != null && checkWallUse(upPoint, -11, end)) {
            list.Add(upPoint);
            isRe = false;
        }

        if (leftPoint != null && checkWallUse(leftPoint, -11, end)) {
            list.Add(leftPoint);
            isRe = false;
        }

        if (rightPoint != null && checkWallUse(rightPoint, -11, end)) {
            list.Add(rightPoint);
            isRe = false;
        }

        return list;
    }

    /// <summary>
    /// 找周围能走的点,注意，不要越界
    /// </summary>
    private List<Point> GetSurroundPoints(Point point, int wall = 0, int face = 0) {
        // Straight neighbours that checkWallUse accepts in the given mode, in the order down, up,
        // left, right. face is always 0 in this class. The order decides ties in FindMinFOfPoint
        // and the order of random draws inside checkWallUse.
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        Point leftDownPoint  = null;
        Point rightDownPoint = null;
        Point leftUpPoint    = null;
        Point rightUpPoint   = null;

        //确保不超过数组限制
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        bool isRe = true;
        var  list = new List<Point>();

        if (face == 0) {
            if (downPoint != null && checkWallUse(downPoint, wall)) {
                list.Add(downPoint);
                isRe = false;
            }

            if (upPoint != null && checkWallUse(upPoint, wall)) {
                list.Add(upPoint);
                isRe = false;
            }

            if (leftPoint != null && checkWallUse(leftPoint, wall)) {
                list.Add(leftPoint);
                isRe = false;
            }

            if (rightPoint != null && checkWallUse(rightPoint, wall)) {
                list.Add(rightPoint);
                isRe = false;
            }
        }

        return list;
    }

    /// <summary>
    /// Decides whether a search may step onto _point. Mode -11: open and warned 0 or 102, or the
    /// end cell. Other modes: walkable (open, not IsWall 1 while riding pet 10, or IsWall 2 and
    /// canDuo) and unwarned. Mode -1 also accepts warnings from 102 up to below pl (104, or 105
    /// while isNotSafeSite) on cells ifZKBaoWeiToSafe accepts. Example: mode -1 and warning 103
    /// passes if two sides are open.
    /// </summary>
    private bool checkWallUse(Point _point, int wall = 0, Point _end = null) {
        bool isRe = false;
        int  pl   = 104;
        if (isNotSafeSite) {
            pl = 105;
        }
        
        if (wall == -11) {
            if (_point.IsWall == 0 && _point.IsWarn == 0 || (_point.IsWall == 0 && _point.IsWarn == 102) ||
                (_end.X == _point.X && _end.Y == _point.Y)) {
                isRe = true;
            }
        } else {
            //没有墙壁,已经射线
            if (_point.IsWall == 0 || (owner.propHelper.isPetRide == 10 && _point.IsWall != 1) ||
                (_point.IsWall == 2 &&
                 _point.mapObj.canDuo)) {
                // In football a 101 cell may also pass in mode -1, when the FootBallKick draw
                // fails.
                if (_point.IsWarn == 0 || (wall == -1 &&
                                           (_point.IsWarn > 101 || (Constant.battleType == BATTLE_TYPE.FOOTBALL &&
                                                                    _point.IsWarn >= 101 && Convert.ToInt32(owner.aiControlList.FootBallKick*100) < getAiRand(0,100,0))) &&
                                           (_point.IsWarn < pl && ifZKBaoWeiToSafe(_point)))) {
                    isRe = true;
                }
            }
        }

        //夺旗模式
        if (Constant.battleType == BATTLE_TYPE.GRAB_BALL || Constant.battleType == BATTLE_TYPE.ZOMBIE) {
            // Grab ball and zombie modes always allow base cells, except in mode -11.
            if (!isRe && wall != -11 && _point.mapObj != null && _point.mapObj.isBase) {
                isRe = true;
            }
        }
        
        // Non-zombie heroes in zombie mode refuse cells closer to the zombie than zombieSafeSize,
        // or half of that while isNotSafeSite.
        if (isRe && Constant.battleType == BATTLE_TYPE.ZOMBIE && !owner._modelZombieHelper.IsZombie) {
            if (!isNotSafeSite) {
                if (_zombieHelper.getZombieToMyPos(_point) < _zombieHelper.zombieSafeSize) {
                    isRe = false;
                }
            }
            else {
                if (_zombieHelper.getZombieToMyPos(_point) < _zombieHelper.zombieSafeSize/2) {
                    isRe = false;
                }
            }
        }
        
        // Outside isNotSafeSite, traps (controlled props 12 to 14) are refused with probability
        // TreadTrap, and props with WhetherPick 0 with probability PickupDebuff. In mode -11 this
        // applies only while stopFrame is 30 or less. These draws advance getAiRand's counter.
        if (isRe && !isNotSafeSite) {
            //不要踩进陷阱
            if (wall != -11 || stopFrame <= 30) {
                if (_point.propObj != null && _point.propObj.isCtrl) {
                    if (_point.propObj._Type == 12 ||
                        _point.propObj._Type == 13 ||
                        _point.propObj._Type == 14) {
                        if(owner.aiControlList.TreadTrap > 0 && Convert.ToInt32(owner.aiControlList.TreadTrap * 100) >= getAiRand(0, 100,0)) {
                            isRe = false;
                        }
                    }
                }
                
                //不受负面道具
                if (_point.propObj != null && BaseData.ToolBaseMap[_point.propObj._Type].WhetherPick == 0) {
                    if (owner.aiControlList.PickupDebuff > 0 && Convert.ToInt32(owner.aiControlList.PickupDebuff * 100) >= getAiRand(0, 100,0)) {
                        isRe = false;
                    }
                }
            }
        }

        return isRe;
    }

    /// <summary>
    /// False for a dead end, where three or more sides are walls or off-map. Example: a corridor
    /// cell walled left and right passes, and a pocket open on one side only fails.
    /// </summary>
    private bool ifZKBaoWeiToSafe(Point point) {
        Point upPoint        = null;
        Point downPoint      = null;
        Point leftPoint      = null;
        Point rightPoint     = null;
        if (point.Y < mapHeight - 1) {
            upPoint = map[point.X, point.Y + 1];
        }

        if (point.Y > 0) {
            downPoint = map[point.X, point.Y - 1];
        }

        if (point.X > 0) {
            leftPoint = map[point.X - 1, point.Y];
        }

        if (point.X < mapWith - 1) {
            rightPoint = map[point.X + 1, point.Y];
        }

        int getisIndex = 0;
        if (upPoint == null || upPoint.IsWall != 0) {
            getisIndex += 1;
        }

        if (downPoint == null || downPoint.IsWall != 0) {
            getisIndex += 1;
        }

        if (leftPoint == null || leftPoint.IsWall != 0) {
            getisIndex += 1;
        }

        if (rightPoint == null || rightPoint.IsWall != 0) {
            getisIndex += 1;
        }

        if (getisIndex >= 3) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 从开启列表找出F值最小的点.
    /// </summary>
    private Point FindMinFOfPoint(List<Point> openList) {
        // Linear scan for the lowest F; on ties the earliest in the list wins. An empty list gives
        // null, which the search loops never pass in.
        float size  = float.MaxValue;
        Point point = null;
        for (int i = 0; i < openList.Count; i++) {
            Point p = openList[i];
            if (p.F < size) {
                point = p;
                size  = p.F;
            }
        }

        return point;
    }

    /// <summary>
    ///计算出当前点和父节点的距离
    /// </summary>
    private float CalcG(Point now, Point parent) {
        // The parent's G plus the straight distance. With four-way neighbours this is parent.G +
        // 1.
        return Vector2.Distance(new Vector2(now.X, now.Y), new Vector2(parent.X, parent.Y)) + parent.G;
    }

    /// <summary>
    /// 曼哈顿算法计算h值
    /// </summary>
    private void CalcF(Point now, Point end) {
        // G comes from the parent as in CalcG, H is the Manhattan distance to end, and F = G + H.
        // Example: now (2,3), parent (2,2) with G 4, end (5,7): H = 3 + 4 = 7, G = 5, F = 12.
        float h = Mathf.Abs(end.X - now.X) + Mathf.Abs(end.Y - now.Y);
        //寻找父节点.
        float g = 0;
        if (now.Parent == null) {
            g = 0;
        } else {
            g = Vector2.Distance(new Vector2(now.X, now.Y), new Vector2(now.Parent.X, now.Parent.Y)) +
                now.Parent.G;
        }

        float f = g + h;
        now.F = f;
        now.G = g;
        now.H = h;
    }
    
    
    /// <summary>
    /// First cell in column order whose mapObj is a base middle of the given team; null when the
    /// map has none.
    /// </summary>
    private Point getBallMyBase(int teamid) {
        for (int i = 0; i < Constant.MapWidth; i++) {
            for (int j = 0; j < Constant.MapHeight; j++) {
                if (SingtonMgr.mapFactory.MapPointList[i, j] != null) {
                    Point misPoint = SingtonMgr.mapFactory.MapPointList[i, j];
                    if (misPoint.mapObj != null && misPoint.mapObj.isBaseMiddle && misPoint.mapObj.BaseTeamId == teamid) {
                        return misPoint;
                    }
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// 已经在家基地
    /// </summary>
    private bool isZBallBase(int teamid) {
        // True when owner.Uid is listed in that base cell's HideHeroList with a value of 0 or
        // more.
        Point myBaseBoint = getBallMyBase(teamid);
        if (myBaseBoint.mapObj != null && myBaseBoint.mapObj.HideHeroList.ContainsKey(owner.Uid) && myBaseBoint.mapObj.HideHeroList[owner.Uid] >= 0) {
            return true;
        }
        
        return false;
    }
    
    

    /// <summary>
    /// 地图上夺旗球
    /// </summary>
    private bool isBallBaseTrue() {
        // Grab ball only. Carrying a ball is enough. Otherwise it is false when our team's
        // base-ball list is empty or the enemy target carries a ball. Because && binds before ||,
        // a null list with no enemy carrier gives true.
        if (Constant.battleType != BATTLE_TYPE.GRAB_BALL) {
            return false;
        }

        if (owner._modelQBaseHelper.isBall()) {
            return true;
        }

        List<GameObject> ballBaseObjList = SingtonMgr.mapFactory.getBaseBallObjListByTid(owner.TeamId);
        if (ballBaseObjList != null && ballBaseObjList.Count == 0 || (monster != null && monster.TeamId != owner.TeamId && monster._modelQBaseHelper.isBall())) {
            return false;
        }
        
        return true;
    }

    private bool isTiFootBall() {
        // Outside football, a failed FootBallKick draw gives false; in football no draw is made.
        // It then takes the first bombObj in column order that is not stopEat and lies more than
        // 0.9 but less than 4 from myPos, and plans a mode -1 route to it. It returns true when
        // tLine is non-empty, and the route stays in tLine.
        if (Constant.battleType != BATTLE_TYPE.FOOTBALL && Convert.ToInt32(owner.aiControlList.FootBallKick * 100) < getAiRand(0,100,0)) {
            return false;
        }
        
        Point tiFootBallPos = null;
        for (int i = 0; i < Constant.MapWidth; i++) {
            for (int j = 0; j < Constant.MapHeight; j++) {
                if (SingtonMgr.mapFactory.MapPointList[i, j] != null) {
                    Point misPoint = SingtonMgr.mapFactory.MapPointList[i, j];
                    if (misPoint.bombObj != null && !misPoint.bombObj.stopEat && Vector2.Distance(myPos,new Vector2(misPoint.X,misPoint.Y)) > 0.9f && Vector2.Distance(myPos,new Vector2(i,j)) < 4) {
                        tiFootBallPos = misPoint;
                        break;
                    }
                }
            }

            if (tiFootBallPos != null) {
                break;
            }
        }


        if (tiFootBallPos != null) {
            FindPath(startPos, tiFootBallPos, -1);
            ShowPath(startPos, tiFootBallPos, true);

            if (tLine.Count > 0) {
                return true;
            }
        }


        return false;
    }
}
