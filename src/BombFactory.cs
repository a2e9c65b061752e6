/*
 * Tracks the bombs on the battle grid and handles what happens when they go off; each bomb lives
 * in the bombObj slot of a Point in SingtonMgr.mapFactory.MapPointList. Placing a bomb
 * (createBomb, then addBombByController) marks its cell and flame arms in the map's AI marks and
 * per-cell warning counters, and removeWarnListById undoes those marks while the bomb is still in
 * its slot. checkBombBaozha spreads an explosion along four arms, writing a flame code into each
 * cell it reaches and chaining into other bombs. createBaozhaFlame takes one cell id and a flame
 * code of that kind and turns them into effects, box breaks, prop reveals and hero hits. In
 * football battles mUpdate drops waves of bombs through findBombModel, whose positions come from
 * getRand's seeds (battle start time, frame and a call counter), so the same calls in the same
 * order give the same drops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using protocol;

public class BombFactory
{
    /// <summary>
    /// Copied into each bomb by addBombByController and advanced once per added bomb, starting at
    /// 1; resetBaoZhaList does not reset it.
    /// </summary>
    private int lId = 1; //自增加的，不进行复用

    /// <summary> 存储每个位置炸弹对象Body的集合。
    /// key:（y*15+x）
    /// value:（Body）
    /// 公式：x=key%15,y=floor（key/15） 
    /// </summary>
    public Dictionary<int,int> baozhaList;
    private Dictionary<int,Dictionary<int,GameObject>> bombObjList;	
    private Dictionary<int,GameObject> zkActionObjList;
    /// <summary>
    /// Calls resetBaoZhaList so that baozhaList exists and both counters start at 0 before any
    /// other call.
    /// </summary>
    public BombFactory()
    {
        this.bombObjList = new Dictionary<int, Dictionary<int, GameObject>> ();
        this.zkActionObjList = new Dictionary<int,GameObject> ();
        resetBaoZhaList ();
    }
    /// <summary>
    /// Restarts this factory's battle state: an empty baozhaList, a wave count of 0 so
    /// findBombModel again starts from the first BombNumBaseMap range, and a random counter of 0 so
    /// getRand repeats its seed sequence for the same start time and frames.
    /// </summary>
    public void resetBaoZhaList(){
        baozhaList = new Dictionary<int,int> ();
        _countNum=0; //第几次判断炸弹投放几率
        _randseed=0; //用于统一随机
    }

    /*------------- manage all bombs--------------*/
    /// <summary> 增加炸弹对象。 </summary>
    public int addBombByController(int i, int j, BombController bomb)
    {
        // A cell holds one bomb; any bomb already in the slot has destoryBody called before the
        // new one replaces it.
        if(SingtonMgr.mapFactory.MapPointList[i,j].bombObj!=null){
            SingtonMgr.mapFactory.MapPointList[i,j].bombObj.destoryBody();
        }
        // The bomb gets the current counter value, and the counter moves on only after the slot
        // and the warnings are set.
        bomb.lId = lId;
        SingtonMgr.mapFactory.MapPointList[i,j].setBombObj(bomb);
        // Football battles skip the warning marks, so the AI marks and bombWarnVal stay untouched
        // for bombs placed there.
        if (Constant.battleType != BATTLE_TYPE.FOOTBALL) {
			addWarnListById(i,j);
		}
        lId++;
        // Returns the bomb's own Id, not the lId just assigned.
        return bomb.Id;
    }
    /// <summary> 去除炸弹对象。 </summary>
    public void removeBombById(int id,int lid)
    {
        // id is a packed cell id that Constant decodes into a column and a row. Only the slot is
        // cleared here, so removeWarnListById has to run before this while it can still read the
        // bomb.
        int i = Constant.getMapXById (id);
        int j = Constant.getMapYById (id);
        SingtonMgr.mapFactory.MapPointList[i,j].setBombObj(null);
    }
    /// <summary> 判断某个炸弹是否存在。 </summary>
    public bool ifBombById(int id)
    {
        // True when the decoded cell's slot holds any bomb; the id is not compared with the bomb's
        // own ids.
        int i = Constant.getMapXById (id);
        int j = Constant.getMapYById (id);
        if (SingtonMgr.mapFactory.MapPointList[i,j].bombObj != null) {
            return true;
        }
        return false;
    }
    public void setWarnListXiById(int _stateVal, int id, int _flameNum, int _level = 1)
    {

    }
	/// <summary>
	/// Marks the danger area of the bomb at (x, y). The bomb's own cell gets AI mark 101 and each
	/// flame cell gets 102, all tagged with the bomb's Uid, and bombWarnVal rises by one on every
	/// cell touched. Each arm walks up to flameNum cells, skips cells off the map, and stops right
	/// after the first cell whose IsWall is non-zero, so that wall cell is marked too. Example:
	/// flameNum 2 at (0,3) marks (1,3) and (2,3), nothing to the left, and up to two cells each way
	/// vertically. Nothing happens when the slot is empty.
	/// </summary>
	public void addWarnListById(int x,int y)
	{
		BombController bomb = SingtonMgr.mapFactory.MapPointList [x, y].bombObj;
		if (bomb) {
			int _flameNum = bomb.flameNum;        
            //自己
            SingtonMgr.mapFactory.setMapAiWall(x, y, 101, bomb.Uid);
            SingtonMgr.mapFactory.MapPointList[x, y].addBombWarnVal();
            for (int i = 1; i <= _flameNum; i++)
            {
                Vector2 _warnValList = new Vector2(x + i, y);
                // A cell past the right edge is skipped instead of ending the loop; every later i
                // is off the map as well.
                if (_warnValList.x <= Constant.MapWidth - 1)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    SingtonMgr.mapFactory.setMapAiWall((int)_warnValList.x, Convert.ToInt32(_warnValList.y), 102, bomb.Uid);
                    _point.addBombWarnVal();
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = -1; i >= -_flameNum; i--)
            {
                Vector2 _warnValList = new Vector2(x + i, y);
                if (_warnValList.x >= 0f)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 102, bomb.Uid);
                    _point.addBombWarnVal();
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = 1; i <= _flameNum; i++)
            {
                Vector2 _warnValList = new Vector2(x, y + i);
                if (_warnValList.y <= Constant.MapHeight - 1)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 102, bomb.Uid);
                    _point.addBombWarnVal();
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = -1; i >= -_flameNum; i--)
            {
                Vector2 _warnValList = new Vector2(x, y + i);
                if (_warnValList.y >= 0f)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 102, bomb.Uid);
                    _point.addBombWarnVal();
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }
		}
	}
	/// <summary>
	/// Undoes addWarnListById. It must run while the bomb is still on the point and before flameNum
	/// changes, or the counters will not balance. Only the bomb's own cell is always cleared. Flame
	/// cells are reset to 0 only when _remove is true and no other bomb still warns them. Each arm
	/// stops at its wall cell, as the add loop does.
	/// </summary>
	public void removeWarnListById(int x,int y,bool _remove=false)
	{
		// While AppDelegate.gameStart is false the call does nothing, so any counters added by
		// addWarnListById in that phase stay in place.
		if (!AppDelegate.gameStart) {
			return;
		}
		BombController bomb = SingtonMgr.mapFactory.MapPointList [x, y].bombObj;
		if (bomb) {
			int _flameNum = bomb.flameNum;
            SingtonMgr.mapFactory.setMapAiWall(x, y, 0, string.Empty);
            SingtonMgr.mapFactory.MapPointList[x, y].removeBombWarnVal();
            for (int i = 1; i <= _flameNum; i++)
            {
                Vector2 _warnValList = new Vector2(x + i, y);
                if (_warnValList.x <= Constant.MapWidth - 1)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    _point.removeBombWarnVal();
                    // The count is tested after the decrement. A cell warned by two bombs goes
                    // from 2 to 1 on the first removal and keeps its 102 mark, and it drops to 0
                    // only when the second bomb is removed with _remove set to true.
                    if (_point.bombWarnVal == 0 && _remove)
                    {
                        SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 0, string.Empty);
                    }
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = -1; i >= -_flameNum; i--)
            {
                Vector2 _warnValList = new Vector2(x + i, y);
                if (_warnValList.x >= 0f)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    _point.removeBombWarnVal();
                    if (_point.bombWarnVal == 0 && _remove)
                    {
                        SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 0, string.Empty);
                    }
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = 1; i <= _flameNum; i++)
            {
                Vector2 _warnValList = new Vector2(x, y + i);
                if (_warnValList.y <= Constant.MapHeight - 1)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    _point.removeBombWarnVal();
                    if (_point.bombWarnVal == 0 && _remove)
                    {
                        SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 0, string.Empty);
                    }
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }

            for (int i = -1; i >= -_flameNum; i--)
            {
                Vector2 _warnValList = new Vector2(x, y + i);
                if (_warnValList.y >= 0f)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y)];
                    _point.removeBombWarnVal();
                    if (_point.bombWarnVal == 0 && _remove)
                    {
                        SingtonMgr.mapFactory.setMapAiWall(Convert.ToInt32(_warnValList.x), Convert.ToInt32(_warnValList.y), 0, string.Empty);
                    }
                    if (_point.IsWall != 0)
                    {
                        break;
                    }
                }
            }
        }
	}
	/// <summary> 换key。 </summary>
	public void changeBombListById(int id,int newId)
	{
		// Moves a bomb from the cell of id to the cell of newId. Warnings come off first because
		// removeWarnListById reads the bomb from its old slot; after the move, addWarnListById
		// reads it from the new slot with its current flameNum, whatever the battle type. If the
		// old slot is empty, only the remove call runs and it does nothing.
		int i = Constant.getMapXById (id);
		int j = Constant.getMapYById (id);
		int newi = Constant.getMapXById (newId);
		int newj = Constant.getMapYById (newId);
		removeWarnListById (i, j, true);
		if (SingtonMgr.mapFactory.MapPointList[i,j].bombObj != null) {
			SingtonMgr.mapFactory.MapPointList[newi,newj].setBombObj(SingtonMgr.mapFactory.MapPointList[i,j].bombObj);
			SingtonMgr.mapFactory.MapPointList[i,j].setBombObj(null);
			addWarnListById(newi,newj);
		}
	}
	/// <summary> 获取指定子弹body。 </summary>
	public BombController getBombList(int id)
	{
		// Returns the bomb in the decoded cell's slot, or null when the slot is empty.
		int i = Constant.getMapXById (id);
		int j = Constant.getMapYById (id);
		if (SingtonMgr.mapFactory.MapPointList[i,j].bombObj != null) {
			return SingtonMgr.mapFactory.MapPointList[i,j].bombObj;
		}
		return null;
	}
	public void bombBaozha5V5()
	{
	}
   	/// <summary>
   	/// Spreads the explosion of the bomb at (x, y) by writing a flame code and a source id into
   	/// each cell it reaches, through setIsBaoZha. fromId is the id of the cell whose bomb started
   	/// the chain; 0 means this cell, and chained bombs receive the same value. Codes: 1 for the
   	/// bomb's own cell, -1 for a hard wall, 2 and 3 for horizontal and vertical middle cells, and
   	/// 10, 20, 30 and 40 for the right, left, down and up arm ends.
   	/// </summary>
   	public void checkBombBaozha(int x, int y, int fromId = 0)
	{
		Point _point = SingtonMgr.mapFactory.MapPointList[x, y];
		BombController bomb = _point.bombObj;
		fromId = fromId == 0 ? _point.Id : fromId;
        //发生爆炸
		if (bomb != null && _point.isBaoZha == 0){//先判断有无子弹，再判断当前位置是否已经爆炸了，用来控制爆炸的范围
			int len = bomb.flameNum;
			// The own cell is marked before the arms are scanned. A chained bomb whose arm reaches
			// back here then fails the isBaoZha == 0 test, provided setIsBaoZha leaves isBaoZha
			// non-zero, so two bombs in each other's range do not recurse forever.
			_point.setIsBaoZha(1, fromId);
			// 向右
			for (int i = 1; i <= len; i++) {
				Vector2 cell = new Vector2 (x + i, y);
				if (cell.x <= Constant.MapWidth - 1) {
					Point _pointt = SingtonMgr.mapFactory.MapPointList[(int)cell.x, (int)cell.y];
					// Cells whose IsWarn is 101 get no code from this arm. A standing bomb there
					// explodes through the recursive call, which marks that cell 1 itself, while a
					// moving bomb only gets delayBaozha set.
					if (_pointt.IsWarn != 101) {
						if (_pointt.IsWall == 1) { //硬墙
							_pointt.setIsBaoZha (-1, fromId);
						} else {
							// A cell gets the end code when it is the last step, is a wall that
							// isn't hard, or has the map edge next. Example on a 15-wide map:
							// flameNum 3 at (5,5) gives (6,5)=2, (7,5)=2, (8,5)=10; at (13,5) it
							// gives (14,5)=10, because x+i+1 reaches the width.
							_pointt.setIsBaoZha (
								i == len || _pointt.IsWall != 0 || x + i + 1 >= Constant.MapWidth 
								? 10 : 2, fromId
							);
						}
					}else if(_pointt.IsWarn == 101 && _pointt.bombObj != null){
						if(_pointt.bombObj.MoveDir == 0)
							checkBombBaozha(_pointt.X, _pointt.Y, fromId);
						else
							_pointt.bombObj.delayBaozha = true;
					}
					// The arm stops after any wall cell, except a wall with IsWall 2 whose mapObj
					// has canDuo set, which the flame passes through. A hard wall is coded -1 and
					// then ends the arm.
					if(_pointt.IsWall != 0 && (_pointt.IsWall != 2 || !_pointt.mapObj.canDuo))break;
				}
			}
			// 向左
			for (int i = -1; i >= -len; i--) {
				Vector2 cell = new Vector2 (x + i, y);
				if (cell.x >= 0) {
					Point _pointt = SingtonMgr.mapFactory.MapPointList[(int)cell.x, (int)cell.y];
					if (_pointt.IsWarn != 101) {
						if (_pointt.IsWall == 1) { //硬墙
							
							_pointt.setIsBaoZha (-1, fromId);
						} else {
							_pointt.setIsBaoZha (
								i == -len || _pointt.IsWall != 0 || x + i - 1 < 0
								? 20 : 2, fromId
							);
						}
					}else if(_pointt.IsWarn == 101 && _pointt.bombObj != null){
						if(_pointt.bombObj.MoveDir == 0)
							checkBombBaozha(_pointt.X, _pointt.Y, fromId);
						else
							_pointt.bombObj.delayBaozha = true;
					}
					if(_pointt.IsWall != 0 && (_pointt.IsWall != 2 || !_pointt.mapObj.canDuo))break;
				}
			}
			// 向下
			for (int i = 1; i <= len; i++) {
				Vector2 cell = new Vector2 (x, y + i);
				if (cell.y <= Constant.MapHeight - 1) {
					Point _pointt = SingtonMgr.mapFactory.MapPointList[(int)cell.x, (int)cell.y];
					if (_pointt.IsWarn != 101) {
						if (_pointt.IsWall == 1) { //硬墙
							_pointt.setIsBaoZha (-1, fromId);
						} else {
							// Vertical arms use 3 for middle cells and 30 (down, growing y) or 40
							// (up, shrinking y) for their ends; createBaozhaFlame rotates its end
							// sprites by these codes.
							_pointt.setIsBaoZha (
								i == len || _pointt.IsWall != 0 || y + i + 1 >= Constant.MapHeight
								? 30 : 3, fromId
							);
						}
					}else if(_pointt.IsWarn == 101 && _pointt.bombObj != null){
						if(_pointt.bombObj.MoveDir == 0)
							checkBombBaozha(_pointt.X, _pointt.Y, fromId);
						else
							_pointt.bombObj.delayBaozha = true;
					}
					if(_pointt.IsWall != 0 && (_pointt.IsWall != 2 || !_pointt.mapObj.canDuo))break;
				}
			}
			// 向上
			for (int i = -1; i >= -len; i--) {
				Vector2 cell = new Vector2 (x, y + i);
				if (cell.y >= 0) {
					Point _pointt = SingtonMgr.mapFactory.MapPointList[(int)cell.x, (int)cell.y];
					if (_pointt.IsWarn != 101) {
						if (_pointt.IsWall == 1) { //硬墙
							_pointt.setIsBaoZha (-1, fromId);
						} else {
							_pointt.setIsBaoZha (
								i == -len || _pointt.IsWall != 0 || y + i - 1 < 0
								? 40 : 3, fromId
							);
						}
					}else if(_pointt.IsWarn == 101 && _pointt.bombObj != null){
						if(_pointt.bombObj.MoveDir == 0)
							checkBombBaozha(_pointt.X, _pointt.Y, fromId);
						else
							_pointt.bombObj.delayBaozha = true;
					}
					if(_pointt.IsWall != 0 && (_pointt.IsWall != 2 || !_pointt.mapObj.canDuo))break;
				}
			}
		}
	}

    /// <summary>
    /// Coordinates are truncated to ints. A bomb in that slot is set off through its own bombBaozha
    /// only while alive is true; createBaozhaFlame clears alive on a bomb standing on a code-1
    /// cell, so such a bomb is not set off again here.
    /// </summary>
    public void ifbombBaozha(Vector2 flamePos, int _id){
        float k = 0.8f;
        int px = (int)flamePos.x;
        int py = (int)flamePos.y;
        if(SingtonMgr.mapFactory.MapPointList[px, py].bombObj != null && SingtonMgr.mapFactory.MapPointList[px, py].bombObj.alive){
            SingtonMgr.mapFactory.MapPointList[px, py].bombObj.bombBaozha();
        }     
    }

    /// <summary>
    /// Scans every map cell and calls startFire on each bomb whose owning hero (myHero) has the
    /// given Uid, not the bomb's own Uid field. Returns true if at least one such bomb was found.
    /// </summary>
    public bool baozhaMyBomb(string uid){
        bool _have =false;
        for (int i = 0; i < Constant.MapWidth; i++)
        {
        	for (int j=0; j < Constant.MapHeight; j++)
            {
                Point obj = SingtonMgr.mapFactory.MapPointList[i,j]; 
                if(obj!=null)
                {
                    if (obj.bombObj != null && obj.bombObj.myHero.Uid == uid)
                    {
                        obj.bombObj.startFire();
                        _have = true;
                    }
                }
            }
        }
        return _have;
    }

    /// <summary>
    /// val packs a cell as px * maxMapXi + py and is decoded here with / and %. Every on-map cell
    /// in the 5x5 square around that cell gets explosion state 1, with itself as the source and the
    /// hero's skin entry at index 5. Example: centre (3,7) covers columns 1 to 5 and rows 5 to 9;
    /// centre (0,7) loses columns -2 and -1 and covers a 3x5 block.
    /// </summary>
    public void setBombModelBaozha(int val, HeroController _hero){
        int py = val % Constant.maxMapXi;
        int px = val / Constant.maxMapXi;
        for (int py_ = py - 2; py_ <= py + 2; py_++)
        {
            for (int px_ = px - 2; px_ <= px +2; px_++)
            {
                if (px_ >= 0 && px_ < Constant.MapWidth && py_ >= 0 && py_ < Constant.MapHeight)
                {
                    Point pointObj = SingtonMgr.mapFactory.MapPointList[px_, py_]; 
                    pointObj.setIsBaoZha(1, pointObj.Id,_hero.heroOtherSkinList[5]);
                }
            }
        }
    }
    /// <summary>
    /// Renders and applies one exploded cell. val is the cell packed as px * maxMapXi + py, and
    /// val2 is a flame code of the kind checkBombBaozha writes. The cell's BaoZhaFrom is decoded
    /// the same way to find the source cell. If a bomb is still in that source slot, its Uid
    /// becomes bombid for the AI mark, the box kill credit and the hero check; otherwise bombid is
    /// empty.
    /// </summary>
    public void createBaozhaFlame(int val, int val2){
        int py = val % Constant.maxMapXi;
        int px = val / Constant.maxMapXi;
        Point _point = SingtonMgr.mapFactory.MapPointList[px, py];
        int bombPy = _point.BaoZhaFrom % Constant.maxMapXi;
        int bombPx = _point.BaoZhaFrom / Constant.maxMapXi;
        Point bombpoint = SingtonMgr.mapFactory.MapPointList[bombPx, bombPy];
        string bombid = bombpoint!=null&&bombpoint.bombObj!=null?bombpoint.bombObj.Uid:string.Empty;
        Vector2 flamePos = new Vector2 (px, py);
        // Hard-wall cells react only when they hold a pillar with blood left: subZhuziBlood runs
        // and a hit effect plays. Nothing else runs for code -1.
        if (val2 == -1)
        {
            MapController _cObject = SingtonMgr.mapFactory.MapPointList[px, py].mapObj;
            if (_cObject != null && _cObject.isZhuzi && _cObject.NowBlood > 0)
            {
                _cObject.subZhuziBlood();
                GameObject _BodyObj = AppDelegate._resLoadClass.getAniPreFabs2();
                _BodyObj.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset("mbbaozha");
                _BodyObj.transform.localScale = new Vector3(3f,3f,3f);
                _BodyObj.GetComponent<SpriteRenderer>().sortingOrder = 3000;
                _BodyObj.transform.localPosition = flamePos;
                BaozhaController _BaozhaController = _BodyObj.GetComponent<BaozhaController>();
                _BaozhaController.destory();
            }
            return;
        }
        // Every other code marks the cell 105 in the AI map, tagged with bombid.
        SingtonMgr.mapFactory.setMapAiWall(px, py, 105, bombid);
        // Orders trail sprites by row: cells with a larger py get smaller sibling indices, and
        // within a row a larger px gives a larger index.
        int _zIndex = (Constant.MapHeight - py) * Constant.maxMapXi + px;
        // Flame sprites are drawn only on cells that aren't breakable boxes (IsWall 2); a box cell
        // gets the smoke effect below instead.
        if (SingtonMgr.mapFactory.MapPointList[px, py].IsWall != 2)
        {
            GameObject bodyObj1;
            GameObject bodyObj2;
            // Skin choice: the skin of the bomb still in the source slot, or 21 if there is none.
            // A non-zero bombSkinId stored on the source cell overrides this and is then cleared,
            // so only the first flame cell drawn after it was set uses it.
            int _skinId = bombpoint.bombObj != null?bombpoint.bombObj.bombSkinId : 21;
            if (bombpoint.bombSkinId != 0){
                _skinId = bombpoint.bombSkinId;
                bombpoint.setbombSkinId(0);
            }
            float scall = 2f;
            scall = 0f;
            // Skins 21, 22 and 35 share the centre animation of skin 21. The second centre layer
            // and every other name use the skin's own number; for example, skin 37 gives
            // baozha37_1_1 and baozha37_1_2.
            string action = _skinId == 21 || _skinId == 22 || _skinId == 35 ? "baozha21_1_1" : "baozha" + _skinId +"_1_1";
            string action2 = "baozha" + _skinId +"_1_2";
            // Code 1 is the bomb's own cell and gets two stacked centre sprites, with sorting
            // orders 5 and 6.
            if (val2 == 1)//发生爆炸
            {
                bodyObj1 = AppDelegate._resLoadClass.getAniPreFabs1();
                bodyObj1.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action);
                bodyObj1.transform.localPosition = flamePos;
                bodyObj1.GetComponent<SpriteRenderer>().sortingOrder = 5;
                if(_skinId == 36){
                    bodyObj1.transform.localScale = new Vector3(2f+scall,2f+scall,2f+scall);
                }else if (scall > 1){
                    bodyObj1.transform.localScale = new Vector3(scall,scall,scall);
                }
                BaozhaController _BaozhaController1 = bodyObj1.GetComponent<BaozhaController>();
                _BaozhaController1.destory();

                bodyObj2 = AppDelegate._resLoadClass.getAniPreFabs2();
                bodyObj2.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action2);
                bodyObj2.transform.localPosition = flamePos;
                if(_skinId > 21) {
                    bodyObj2.transform.localScale = new Vector3(2f+scall,2f+scall,2f+scall);
                }else if (scall > 1){
                    bodyObj2.transform.localScale = new Vector3(scall,scall,scall);
                }
                bodyObj2.GetComponent<SpriteRenderer>().sortingOrder = 6;
                BaozhaController _BaozhaController2 = bodyObj2.GetComponent<BaozhaController>();
                _BaozhaController2.destory();
            }else if(val2 >= 10){
                action = "baozha" + _skinId +"_3_1";
                action2 = "baozha" + _skinId +"_3_2";
                bodyObj1 = AppDelegate._resLoadClass.getAniPreFabs1();
                bodyObj1.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action);
                bodyObj1.transform.localPosition = flamePos;
                bodyObj1.GetComponent<SpriteRenderer>().sortingOrder = 5;
                BaozhaController _BaozhaController1 = bodyObj1.GetComponent<BaozhaController>();
                _BaozhaController1.destory();
                if(_skinId == 37){
                    bodyObj1.transform.localScale = new Vector3(1.5f+scall,1.5f+scall,1.5f+scall);
                    bodyObj1.transform.localPosition = flamePos;
                }else if (scall > 1){
                    bodyObj1.transform.localScale = new Vector3(scall,scall,scall);
                }
                if(val2 == 10){
                    bodyObj1.transform.rotation = Quaternion.Euler(0, 0, -90);
                } else if (val2 == 20) {
                    bodyObj1.transform.rotation = Quaternion.Euler(0, 0, 90);
                } else if (val2 == 40) {
                    bodyObj1.transform.rotation = Quaternion.Euler(0, 0, 180);
                } else {
                    bodyObj1.transform.rotation = Quaternion.Euler(0, 0, 0);
                }

                bodyObj2 = AppDelegate._resLoadClass.getAniPreFabs2();
                bodyObj2.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action2);
                bodyObj2.transform.localPosition = flamePos;
                if(_skinId == 36){
                    bodyObj2.transform.localScale = new Vector3(1.4f+scall,1.4f+scall,1.4f+scall);
                } else if (_skinId == 37){
                    bodyObj2.transform.localScale = new Vector3(1.8f+scall,1.8f+scall,1.8f+scall);
                } else if(_skinId > 21) {
                    bodyObj2.transform.localScale = new Vector3(1.2f+scall,1.2f+scall,1.2f+scall);
                }else if (scall > 1){
                    bodyObj2.transform.localScale = new Vector3(scall,scall,scall);
                }
                bodyObj2.GetComponent<SpriteRenderer>().sortingOrder = 6;
                BaozhaController _BaozhaController2 = bodyObj2.GetComponent<BaozhaController>();
                _BaozhaController2.destory();
                if(val2 == 10){
                    bodyObj2.transform.rotation = Quaternion.Euler(0, 0, -90);
                    bodyObj2.transform.position = new Vector2(bodyObj1.transform.position.x+0.3f,bodyObj1.transform.position.y);
                }else if (val2 == 20) {
                    bodyObj2.transform.rotation = Quaternion.Euler(0, 0, 90);
                    bodyObj2.transform.position = new Vector2(bodyObj1.transform.position.x-0.3f,bodyObj1.transform.position.y);
                }else if (val2 == 40) {
                    bodyObj2.transform.rotation = Quaternion.Euler(0, 0, 180);
                    bodyObj2.transform.position = new Vector2(bodyObj1.transform.position.x,bodyObj1.transform.position.y-0.3f);
                }else {
                    bodyObj2.transform.rotation = Quaternion.Euler(0, 0, 0);
                    bodyObj2.transform.position = new Vector2(bodyObj1.transform.position.x,bodyObj1.transform.position.y+0.3f);
                }
                if(_skinId == 36){
                    string action3 = "baozha" + _skinId +"_3_3";
                    GameObject bodyObj3 = AppDelegate._resLoadClass.getAniPreFabs1();
                    bodyObj3.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action3);
                    bodyObj3.transform.localPosition = flamePos;
                    if(_skinId == 36){
                        bodyObj3.transform.localScale = new Vector3(1.4f+scall,1.4f+scall,1.4f+scall);
                    } else if (_skinId > 21) {
                        bodyObj3.transform.localScale = new Vector3(1.2f+scall,1.2f+scall,1.2f+scall);
                    }else if (scall > 1){
                        bodyObj3.transform.localScale = new Vector3(scall,scall,scall);
                    }
                    bodyObj3.GetComponent<SpriteRenderer>().sortingOrder = 6;
                    BaozhaController _BaozhaController3 = bodyObj3.GetComponent<BaozhaController>();
                    _BaozhaController3.destory();
                    if(val2 == 10){
                        bodyObj3.transform.rotation = Quaternion.Euler(0, 0, -90);
                        bodyObj3.transform.position = new Vector2(bodyObj1.transform.position.x+0.3f,bodyObj1.transform.position.y);
                    }else if (val2 == 20) {
                        bodyObj3.transform.rotation = Quaternion.Euler(0, 0, 90);
                        bodyObj3.transform.position = new Vector2(bodyObj1.transform.position.x-0.3f,bodyObj1.transform.position.y);
                    }else if (val2 == 40) {
                        bodyObj3.transform.rotation = Quaternion.Euler(0, 0, 180);
                        bodyObj3.transform.position = new Vector2(bodyObj1.transform.position.x,bodyObj1.transform.position.y-0.3f);
                    }else {
                        bodyObj3.transform.rotation = Quaternion.Euler(0, 0, 0);
                        bodyObj3.transform.position = new Vector2(bodyObj1.transform.position.x,bodyObj1.transform.position.y+0.3f);
                    }

                }
            }
            // Codes below 10 (1, 2 and 3) also get a trail sprite under the others, at order 4.
            // Only code 3 keeps rotation 0, so the centre cell's trail is turned 90° like the
            // horizontal cells.
            if(val2 < 10){
                string action3 = "baozha" + _skinId + "_2";
                GameObject bodyObj3 = AppDelegate._resLoadClass.getAniPreFabs1();
                bodyObj3.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset(action3);
                bodyObj3.transform.localPosition = flamePos;
                bodyObj3.GetComponent<SpriteRenderer>().sortingOrder = 4;
                bodyObj3.transform.SetSiblingIndex(_zIndex);
                if (scall > 1){
                    bodyObj3.transform.localScale = new Vector3(scall,scall,scall);
                }
                BaozhaController _BaozhaController3 = bodyObj3.GetComponent<BaozhaController>();
                _BaozhaController3.destory();
                if(val2 == 3){
                    bodyObj3.transform.rotation = Quaternion.Euler(0, 0, 0);
                } else {
                    bodyObj3.transform.rotation = Quaternion.Euler(0, 0, 90);
                }
            }
		}
        bool isBreat = false;
        // A box cell is broken: its object is destroyed, its AI mark is cleared to 0, a smoke
        // effect plays, and the hero owning bombid gets box kill credit. Then a hidden prop is
        // created and its id cleared, or an existing prop object is made visible with its show
        // time reset.
        if (SingtonMgr.mapFactory.MapPointList[px, py].IsWall == 2)
        {
            MapController mapControl = SingtonMgr.mapFactory.MapPointList[px, py].mapObj;
            if (mapControl != null)
            {
                mapControl.destoryBody(true, true, true);
            }
            isBreat = true;
            SingtonMgr.mapFactory.setMapAiWall(px, py, 0, bombid);
            GameObject badong = AppDelegate._resLoadClass.getAniPreFabs1();
            badong.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset("zkyanwu");
            float scall = 3f;
            scall = 0f;
            badong.transform.localScale = new Vector3(2f+scall,2f+scall,2f+scall);
            badong.GetComponent<SpriteRenderer>().sortingOrder = 3000;
            badong.transform.localPosition = flamePos;
            BaozhaController badongController = badong.GetComponent<BaozhaController>();
            badongController.destory();

            HeroController _hero = HeroManger.Instance.getHeroById(bombid);
            if (_hero != null)
            {
                _hero._heroHelper1.addKillBoxNum();
            }
            if (_point.mapPropId != 0 && _point.propObj == null) {
                SingtonMgr.propFactory.createProp(_point.Id, _point.mapPropId, new Vector2(px, py), string.Empty);	//创建对应ids道具 
                _point.setMapPropId(0);
            } else if (_point.propObj != null) {
                _point.propObj.setVisible(true, 1f);
                _point.propObj.setShowPropTime(0);
            }
        }
		//检测道具是否被炸，写在上面炸障碍物之后防止被障碍挡住 	
		if (!isBreat) {
			// When a box broke on this cell, the prop check is skipped, so the prop just revealed
			// or created here is not hit by the same flame.
			SingtonMgr.propFactory.ifbombBaozha(flamePos);
		}
        //检测人物位置是否有炸弹
        HeroManger.Instance.ifbombBaozha(flamePos, bombid, _point.Id);
        //把原坐标已经发生爆炸的炸弹对象置为失效
        if (val2 == 1 && _point.bombObj != null) {
            _point.bombObj.alive = false;//alive=false 表示原来是立即爆炸的，而不是延迟。延迟的要修改该值，否则无法爆炸
		}
	}

    /// <summary>
    /// Wave count for findBombModel, raised once per wave and reset by resetBaoZhaList.
    /// </summary>
    private int _countNum=0;
    /// <summary>
    /// Call counter mixed into each getRand seed.
    /// </summary>
    private int _randseed=0;
    private float delayUpdateTime;
    /// <summary>
    /// Runs only in football battles. A wave drops once at frame 480. After frame 600, every 60th
    /// frame checks the map and drops a wave when no bomb is left anywhere; for example, frames 660
    /// and 720 check, but frame 600 does not.
    /// </summary>
    public void mUpdate(float perFrameTime) {
        if (Constant.battleType != BATTLE_TYPE.FOOTBALL) {
            return;
        }
        bool ifIsBombNum = true;
        if (AppDelegate.curFrame > 600 && AppDelegate.curFrame%60==0) {
            for (int i = 0; i < Constant.MapWidth; i++){
                for (int j = 0; j < Constant.MapHeight; j++){
                    Point _point = SingtonMgr.mapFactory.MapPointList[i, j];
                    if (_point.bombObj != null) {
                        ifIsBombNum = false;
                    }
                }
            }
        } else {
            ifIsBombNum = false;
        }
        if (AppDelegate.curFrame == 480 || ifIsBombNum) {
            findBombModel();
        }
    }

    /// <summary>
    /// Builds a bomb at (x, y). The animator comes from "bomb" + bubbleIndex; if that is missing it
    /// falls back to bomb21 and resets bubbleIndex to 21, so initData gets a skin that has an
    /// asset. The controller gets a 0.8 by 0.8 body, a team, an owner Uid and a startId. It is then
    /// registered through SingtonMgr.bombFactory, which destroys any bomb already in that slot.
    /// </summary>
    public void createBomb(int x,int y,int bubbleIndex,int flameNum, string uid = "", int teamid = 0, int startId = 0)
    {
        Vector2 _transPosObj1 = new Vector2(x, y);
        int vertId = Constant.getTyId(x,y);
        GameObject bombObjs = AppDelegate._resLoadClass.getAniPreFabs1();

        RuntimeAnimatorController rc = View.ui.getEffectAsset("bomb" + bubbleIndex);
        if (rc == null)
        {
            rc = View.ui.getEffectAsset("bomb21");
            bubbleIndex = 21;
        }
        bombObjs.GetComponent<Animator>().runtimeAnimatorController = rc;
        bombObjs.name = "bomb";
        bombObjs.SetActive(true);
        BombController _BombController = bombObjs.AddComponent<BombController>();
        _BombController.createBody(x, y, 0.8f, 0.8f);
        bombObjs.transform.localPosition = _transPosObj1;

        _BombController.TeamId = teamid;
        _BombController.Uid = uid;
        _BombController.startId = startId;
        _BombController.initData(flameNum, vertId, uid, bubbleIndex);
        SingtonMgr.bombFactory.addBombByController(x, y, _BombController); //把炸弹对象查到炸弹集合中               
    }
    /// <summary>
    /// Draws a number for r1 and r2 from Constant.getRandBySeed. The seed is the battle start time
    /// plus the current frame plus a per-call counter times 10001. Example: the third call on frame
    /// 480 uses startBattleTime + 480 + 30003. The sequence repeats for the same start time, frames
    /// and call order, and resetBaoZhaList restarts the counter.
    /// </summary>
    public int getRand(int r1 = 0, int r2 = 99){
        _randseed++;
        int _seed = AppDelegate.startBattleTime + AppDelegate.curFrame + (_randseed) * 10000 + _randseed;
        return Constant.getRandBySeed(_seed, r1, r2);
    }
    /// <summary>
    /// Builds one wave of falling bombs from the BombNumBaseMap row that matches the wave count. If
    /// no range matches, the last row is used.
    /// </summary>
    public void findBombModel()
    {
        // No bombs drop once the battle has a result.
        if (BattleResultData.Instance.battleResultInt != 0) {
            return;
        }
        _countNum++;
        BombNumBaseVo cNo = null;
        // Rows are keyed 1 to Count. Because && binds tighter than ||, a row is taken when
        // _countNum falls in its TimesMin..TimesMax range or when it is the last row. Example:
        // with three rows whose first two cover waves 1-3 and 4-8, wave 5 takes row 2 and wave 20
        // takes row 3.
        for (int i = 1; i <= BaseData.BombNumBaseMap.Count; i++){
            BombNumBaseVo _base = BaseData.BombNumBaseMap[i];
            if (_countNum >= _base.TimesMin && _countNum <= _base.TimesMax || i == BaseData.BombNumBaseMap.Count) {
                cNo = _base;
                break;
            }
        }
        //获取未落地炸弹的地图 又分出了可生成点单机多机二维数组
        Dictionary<int, int> fworldList = new Dictionary<int, int> ();//多机
        Dictionary<int, int> fworldList1 = new Dictionary<int, int> ();//单机
        // Collects every map row that has at least one empty cell (IsWall 0). Both lists start
        // with the same rows in the same order and are then shuffled with different seed offsets,
        // so their orders differ.
        for (int i = 0; i < Constant.MapHeight; i++) {
            bool ifpush = false;
            for(int j=0; j<Constant.MapWidth; j++){
                if (SingtonMgr.mapFactory.MapPointList[j, i].IsWall == 0) {
                    ifpush = true;
                    break;
                }
            }
            if (ifpush) {
                fworldList.Add(fworldList.Count, i);
                fworldList1.Add(fworldList1.Count, i); //保持对照一致
            }
        }
        Constant.Shuffle(fworldList, AppDelegate.startBattleTime + AppDelegate.curFrame + 100000);
        Constant.Shuffle(fworldList1, AppDelegate.startBattleTime + AppDelegate.curFrame + 200000);
        //是足球的随机
        Dictionary<int, int> footballRand = new Dictionary<int, int> ();
        Dictionary<int, bool> footballList = new Dictionary<int, bool> ();
        // Picks which bombs of the wave are footballs: the indices 0..BubbleNum-1 are shuffled,
        // and the first FootBallNum of the shuffled order are flagged. Example: BubbleNum 6 and
        // FootBallNum 2 flag two of the six indices.
        for (int i = 0; i < cNo.BubbleNum; i++) {
            footballRand[i] = i;
        }
        Constant.Shuffle(footballRand, AppDelegate.startBattleTime + AppDelegate.curFrame + 300000);   //更改随机方式2/3
        for (int i = 0; i< footballRand.Count; i++) {
            if (i < cNo.FootBallNum) {
                footballList[footballRand[i]] = true;
            }
        }
        //最终炸弹列表
        Dictionary<int, bool> baozhaList = new Dictionary<int, bool> ();
        Dictionary<int, int> randItem = new Dictionary<int, int> ();
        Dictionary<int, int> randItem1 = new Dictionary<int, int> ();
        Dictionary<int, int> randType = new Dictionary<int, int> ();
        Dictionary<int, int> _number = new Dictionary<int, int> ();			//第几行生成炸弹，主要是为了随机,如果有误差需要继续修改
        // One cursor per bomb type into the shuffled row lists.
        _number[1] = 0;
        _number[2] = 0;
        for (int i = 0; i < cNo.BubbleNum; i++) {
            int _budongpos = 0;//不动位置，找出有效位置
            int ranIndex = 0;
            int _type = 1;
            // The first Minimum bombs are type 1 and the next Minimum are type 2. Later bombs are
            // type 1 when getRand() is above 50 and type 2 otherwise. Example: Minimum 2 gives
            // types 1, 1, 2, 2, then random types.
            if (i < (cNo.Minimum * 2)) {           //防止中心炸弹过多
                _type = i >= cNo.Minimum ? 2 : 1;
            } else {
                int _ranIndex = getRand() > 50 ? 1 : 2; //after5次一半一半
                _type = _ranIndex == 2 ? 2 : 1;
            }
            //随机位置
            if(_number[_type] >= fworldList.Count){
                if (_type == 1) {
                    Constant.Shuffle(fworldList, AppDelegate.startBattleTime + AppDelegate.curFrame + 100000 + i);
                } else {
                    Constant.Shuffle(fworldList1, AppDelegate.startBattleTime + AppDelegate.curFrame + 200000 + i);
                    
                }
                _number[_type] = 0;
            }
            while(true) 
            {
                int _xx = getRand(0, Constant.MapWidth - 1);
                // The row list is chosen by the bomb index (fworldList for the first Minimum
                // bombs, fworldList1 after that), while the cursor comes from the type.
                int _yy = i >= cNo.Minimum ? fworldList1[_number[_type]] : fworldList[_number[_type]];
                _budongpos = Constant.getTyId(_xx, _yy);
                // A cell is accepted when it is empty and not yet chosen in this wave. After more
                // than 100 rejected columns the last pick is taken anyway, so a wave can repeat a
                // cell or pick a wall cell.
                if((!baozhaList.ContainsKey(_budongpos) && SingtonMgr.mapFactory.MapPointList[_xx, _yy].IsWall == 0)||ranIndex>100){
                    break;
                }
                ranIndex++;
            }
            _number[_type]++;
            // Three parallel lists keyed by bomb order: the cell id, the football flag (2 for a
            // football, 1 otherwise) and the type.
            randItem.Add(randItem.Count, _budongpos);//随机数据可能为空，需要判断
            randItem1.Add(randItem1.Count, footballList.ContainsKey(i) ? 2 : 1); //是足球才显示红色炸弹
            randType.Add(randType.Count, _type);
            baozhaList[_budongpos] = true; // 要保证不生成重复的炸弹 
        }
        //创建炸弹
        for (int i = 0; i < randItem.Count; i++){
            // ppy holds the column from getMapXById and ppx the row, matching MapPointList[column,
            // row] and createBomb(x, y).
            int ppy =  Constant.getMapXById(randItem[i]);
            int ppx =  Constant.getMapYById(randItem[i]);
            // Football bombs use skin 37 with flame length 4 and the others skin 21 with length 1;
            // the type is passed in as startId.
            int bubbid = randItem1[i] == 2 ? 37 : 21;
            int flameNum = randItem1[i] == 2 ? 4 : 1;
            Point _pointObj = SingtonMgr.mapFactory.MapPointList[ppy, ppx];
            // A cell picked twice in one wave already holds the first bomb by this point, since
            // createBomb registers each bomb at once, so the second one is only logged.
            if (_pointObj.bombObj == null)
            {
                createBomb(ppy, ppx, bubbid, flameNum, "", 0, randType[i]);
            } else {
                Debug.Log("炸弹生成有重复掉落 x"+ppy + " y" + ppx );
            }
        }
    }
}
