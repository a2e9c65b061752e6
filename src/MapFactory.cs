/*
 * Builds and owns the battle grid. createMap clears the old map and reads the layout array for
 * nowMapId into MapPointList, a grid of Point cells. It spawns boundary bodies, background sprites
 * and one MapController per occupied cell, and records revive cells and prop candidate cells as
 * packed indexes (column * Constant.maxMapXi + row). createMapProp must run after createMap, since
 * it places props only on the cells createMap put into mapkToolList. Other code then edits cells
 * through setMapAiWall, setMapRecodToObj and the warn-line methods, while BaseBallObjList holds
 * ball objects per team that getBaseBallObjByTeamid hands to heroes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MapFactory
{
    /// <summary>
    /// Boundary controllers from createMap, keyed 0 to 3 in creation order; clear destroys them and
    /// empties the dictionary.
    /// </summary>
    public Dictionary<int, MapController> objFloors;
    public Dictionary<int, MapController> mapZhuziObj = new Dictionary<int, MapController>();
    /// <summary>
    /// Selects the layout row in Constant.objMapsJson and the "m{id}_..." sprite names used by
    /// createMap, and filters MapToolBaseMap entries in createMapProp.
    /// </summary>
    public int nowMapId = 3;
    /// <summary>
    /// Indexed [column, row]. After createMap every cell holds a Point, including empty ones, while
    /// clear leaves a fresh all-null array.
    /// </summary>
    public Point[,] MapPointList;
    public Dictionary<int, Point> WarnMapsList;
    /// <summary>
    /// Values are packed cell indexes of layout entries equal to -1, keyed 0, 1, 2... in scan
    /// order.
    /// </summary>
    public Dictionary<int, int> revivePointList;
    /// <summary>
    /// Outer key 1 collects layout entries of -3 and key 2 entries of -4; inner dictionaries map a
    /// running count to a packed cell index.
    /// </summary>
    public Dictionary<int, Dictionary<int, int>> reviveTeamPointList;
    /// <summary>
    /// Candidate cells for createMapProp: packed indexes of occupied cells outside the 3001 to 3999
    /// range whose controller reports canDuo false.
    /// </summary>
    public Dictionary<int, int> mapkToolList;
    /// <summary>
    /// Incremented once per occupied cell that createMap marks with wall value 2.
    /// </summary>
    public int AllZuanKuaiNum = 0;
    /// <summary>
    /// Indexed by ToolId; a 1 keeps that tool out of createMapProp's weighted draw, so ToolIds must
    /// stay below 200.
    /// </summary>
    public int[] notShowList;
    /// <summary>
    /// One list per team index 0 to 2, created by resetBaseBallList.
    /// </summary>
    public List<List<GameObject>> BaseBallObjList;
    public GameObject ZombieFieldObj;
    MapController mapBaseObj = null;
    public MapFactory()
    {
        Debug.Log("MapFactory start");
        objFloors = new Dictionary<int, MapController>();
        WarnMapsList = new Dictionary<int, Point>();
        revivePointList = new Dictionary<int, int>();
        reviveTeamPointList = new Dictionary<int, Dictionary<int, int>>();
        MapPointList = new Point[Constant.MapWidth, Constant.MapHeight];
        notShowList = new int[200];
    }
    public MapController MapBaseObj
    {
        get { return this.mapBaseObj; }
        set { this.mapBaseObj = value; }
    }
    private void onBattleDataLoaded(GameEventArgs e)
    {
        Debug.Log("onBattleDataLoaded ");
    }

    public void setWarnMapsListById(int val, string uid = "", float time = 0.5f)
    {
    }

    public void addZombieZhuziObj(MapController _map)
    {
        // Each new key is the current count, so keys follow insertion order 0, 1, 2.
        this.mapZhuziObj[this.mapZhuziObj.Count] = _map;
    }

    public void resetBaseBallList()
    {
        // Replaces any existing lists, so balls registered earlier are no longer tracked.
        this.BaseBallObjList = new List<List<GameObject>>();
        for (int i = 0; i < 3; i++)
        {
            this.BaseBallObjList.Add(new List<GameObject>());
        }
    }
    public void addBaseBallObjList(int teamid, GameObject _obj)
    {
        // Creates the three team lists on first use, so callers need not call resetBaseBallList
        // first; teamid must be 0, 1 or 2.
        if (this.BaseBallObjList == null)
        {
            this.resetBaseBallList();
        }
        this.BaseBallObjList[teamid].Add(_obj);

        // Fires only on the add that makes the count equal nowBattleTeamNum * 2; with
        // nowBattleTeamNum 3 that is the 6th ball for the team, and later adds do not set it.
        if (this.BaseBallObjList[teamid].Count == AppDelegate.nowBattleTeamNum * 2)
        {
            AppDelegate.reloadBattleResult = true;
        }
    }

    public List<GameObject> getBaseBallObjListByTid(int teamid)
    {
        // Returns the live list. getBaseBallObjByTeamid later replaces the list object, so a
        // reference taken here stops tracking changes once a ball is handed out.
        return this.BaseBallObjList[teamid];
    }

    public void getBaseBallObjByTeamid(int teamid, HeroController _hc)
    {
        // The loop keeps overwriting index, so it ends on the last non-null slot: for [a, null, b,
        // null] it picks b at index 2. With no non-null slot nothing is handed out.
        int index = -1;
        for (int i = 0; i < this.BaseBallObjList[teamid].Count; i++)
        {
            if (this.BaseBallObjList[teamid][i] != null)
            {
                index = i;
            }
        }
        if (index != -1)
        {
            _hc._modelQBaseHelper.addBall(this.BaseBallObjList[teamid][index]);
            this.BaseBallObjList[teamid][index] = null;//移除
            //重新排序
            List<GameObject> _resetArr = new List<GameObject>();
            // Rebuilding drops every null slot, not only the one just cleared, so the remaining
            // balls shift down to consecutive indexes.
            for (int i = 0; i < this.BaseBallObjList[teamid].Count; i++)
            {
                if (this.BaseBallObjList[teamid][i] != null)
                {
                    _resetArr.Add(this.BaseBallObjList[teamid][i]);
                }
            }
            this.BaseBallObjList[teamid] = _resetArr;
        }
    }

    public void clear()
    {
        //删除边界
        foreach (int key in objFloors.Keys)
        {
            if (objFloors.ContainsKey(key))
            {
                MapController obfjc = objFloors[key];
                // Unity's overloaded bool test skips controllers whose object was already
                // destroyed.
                if (obfjc)
                    obfjc.destoryBody();
            }
        }
        //删除墙
        for (int x = 0; x < Constant.MapWidth; x++)
        {
            for (int y = 0; y < Constant.MapHeight; y++)
            {
                // Each cell's bomb, prop and map objects are destroyed and unlinked before the
                // cell itself is nulled, so no Point keeps a reference to a destroyed controller.
                if (SingtonMgr.mapFactory.MapPointList[x, y] != null)
                {
                    if (SingtonMgr.mapFactory.MapPointList[x, y].bombObj != null)
                    {
                        SingtonMgr.mapFactory.MapPointList[x, y].bombObj.destoryBody();
                        SingtonMgr.mapFactory.MapPointList[x, y].bombObj = null;
                    }
                    if (SingtonMgr.mapFactory.MapPointList[x, y].propObj != null)
                    {
                        SingtonMgr.mapFactory.MapPointList[x, y].propObj.destoryBody();
                        SingtonMgr.mapFactory.MapPointList[x, y].propObj = null;
                    }
                    if (SingtonMgr.mapFactory.MapPointList[x, y].mapObj != null)
                    {
                        SingtonMgr.mapFactory.MapPointList[x, y].mapObj.destoryBody();
                        SingtonMgr.mapFactory.MapPointList[x, y].mapObj = null;
                    } 
                }
                SingtonMgr.mapFactory.MapPointList[x, y] = null;
            }
        }
        objFloors.Clear();
        // Emptying the revive dictionaries matters because createMap keys new entries by Count and
        // inserts them with Add, which would throw on a leftover key.
        revivePointList.Clear();
        reviveTeamPointList.Clear();
        MapPointList = new Point[Constant.MapWidth, Constant.MapHeight];
    }

    public void setMapAiWall(int x, int y, int val, string uid = "")
    {
        // Two guards can refuse a new value once lastUpdateWarnFrame is nonzero. A cell at 101
        // keeps it against any nonzero value, and a cell between 102 and 105 keeps it against a
        // lower nonzero value other than 101. A val of 0 passes both. Example: with IsWarn 104,
        // val 102 is ignored while 105, 101 and 0 are written.
        if (MapPointList[x, y].IsWarn == 101 && val != 0 && MapPointList[x, y].lastUpdateWarnFrame != 0 )//石头高于炸弹
        {
            return;
        }
        if (MapPointList[x, y].IsWarn > 101 && val != 101 && val !=0 && val < MapPointList[x, y].IsWarn && MapPointList[x, y].IsWarn < 106 && MapPointList[x, y].lastUpdateWarnFrame != 0)//石头高于炸弹
        {
            return;
        }
        MapPointList[x, y].setIsWarn(val);
        // The uid is stored only when one is given, except that writing 0 always stores the passed
        // uid.
        if (uid != string.Empty || val == 0)
        {
            MapPointList[x, y].setbombWarnUid(uid);
        }
    }

    public void setMapRecodToObj(int recodLength, int oldrecodLength, int _type)
    {
        // Both indexes are unpacked the way createMap packs them: column = index / maxMapXi, row =
        // index % maxMapXi. With maxMapXi 16, index 35 gives column 2, row 3. The division is
        // already integer, so Math.Floor changes nothing.
        int x = (int)Math.Floor((double)(recodLength / Constant.maxMapXi));
        int y = recodLength % Constant.maxMapXi;
        int oldx = (int)Math.Floor((double)(oldrecodLength / Constant.maxMapXi));
        int oldy = oldrecodLength % Constant.maxMapXi;
        Point newPoint = MapPointList[x, y];

        // _type 1 passes bomb objects to the two cells through setBombObj; any other value moves
        // the map objects and wall flags.
        if (_type == 1)
        {
            MapPointList[x, y].setBombObj(MapPointList[oldx, oldy].bombObj);
            MapPointList[oldx, oldy].setBombObj(newPoint.bombObj);
        }
        else
        {
            // Both controllers are read before either cell is written, so the exchange uses the
            // original pair; afterwards the old cell is wall 0 and the new one wall 2.
            MapController oldPointMuch = MapPointList[oldx, oldy].mapObj;
            MapController newPointMuch = newPoint.mapObj;
            MapPointList[x, y].setMapObj(oldPointMuch);
            MapPointList[oldx, oldy].setMapObj(newPointMuch);
            MapPointList[oldx, oldy].setIsWall(0);
            MapPointList[x, y].setIsWall(2);
        }
    }

    public void createMap()
    {
        // Starting from clear gives empty revive and boundary dictionaries and a fresh grid before
        // the count-keyed adds below.
        clear();
        // Rebuilt on every call, so createMapProp only sees candidates from the current layout.
        this.mapkToolList = new Dictionary<int, int>();
        Debug.Log("createMap");
        // Four boundary controllers. Indices 1 and 2 take -MapScale and MapWidth as the first
        // createBody argument and MapHeight * 1.5 as the fourth. Indices 0 and 3 take MapHeight
        // and -1 as the second and MapWidth + 5 as the third.
        for (int i = 0; i < 4; i++)
        {
            var currMapBound = PoolManager.Instance.GetObj("map");
            currMapBound.name = "map";
            MapController mb = currMapBound.AddComponent<MapController>();
            if (i == 1)
            {
                mb.createBody(-1 * Constant.MapScale, Constant.MapHeight / 2f - 2, 1, Constant.MapHeight * 1.5f, 1);
                currMapBound.transform.position = new Vector2(0, 0);
            }
            else if (i == 2)
            {
                mb.createBody(Constant.MapWidth, Constant.MapHeight / 2f - 2, 1, Constant.MapHeight * 1.5f, 1);
                currMapBound.transform.position = new Vector2(Constant.MapWidth, 0);
            }
            else if (i == 3)
            {
                mb.createBody(Constant.MapWidth / 2 - 0.5f, -1, Constant.MapWidth + 5f, 1, 1);
                currMapBound.transform.position = new Vector2(0, 0);
            }
            else
            {
                mb.createBody(Constant.MapWidth / 2 - 0.5f, Constant.MapHeight, Constant.MapWidth + 5f, 1, 1);
                currMapBound.transform.position = new Vector2(0, Constant.MapHeight);
            }
            objFloors[objFloors.Count] = mb;
        }

        // Two pooled background layers share one position; sortingOrder 3 puts the first above the
        // second, and only the second is scaled by ScreenManager.adjustMultiple.
        GameObject _groundObj =  PoolManager.Instance.GetObj("map");
        _groundObj.isStatic = true;
        _groundObj.name = "map" + this.nowMapId + "_0";
        _groundObj.transform.position = new Vector2(Constant.MapWidth / 2, 5.3f);
        SpriteRenderer _spriteRender = _groundObj.GetComponent<SpriteRenderer>();
        _spriteRender.sprite = View.ui.getMapSpriteAsset("m" + this.nowMapId + "_beijing1");
        _spriteRender.sortingOrder = 3;

        _groundObj = PoolManager.Instance.GetObj("map");
        _groundObj.isStatic = true;
        _groundObj.name = "map" + this.nowMapId + "_1";
        _groundObj.transform.position = new Vector2(Constant.MapWidth / 2, 5.3f);
        _spriteRender = _groundObj.GetComponent<SpriteRenderer>();
        _spriteRender.sprite = View.ui.getMapSpriteAsset("m" + this.nowMapId + "_beijing2");
        _spriteRender.sortingOrder = 2;
        _spriteRender.transform.localScale = new Vector3(ScreenManager.adjustMultiple, ScreenManager.adjustMultiple);

        for (int i = 0; i < Constant.MapWidth; i++)
        {
            // Rows run top to bottom within each column; recodLength packs the cell as column *
            // maxMapXi + row, the same index stored in the revive and tool lists.
            for (int j = Constant.MapHeight - 1; j >= 0; j--)
            {
                int recodLength = i * Constant.maxMapXi + j;
                int _mapType = Constant.objMapsJson[this.nowMapId][recodLength];
                // Every cell gets a Point with wall 0 before the empty check, so no cell stays
                // null after this loop.
                this.MapPointList[i, j] = new Point(i, j, null);
                this.MapPointList[i, j].setIsWall(0);
                if (_mapType == 0)
                {
                    continue;
                }
                // Only -1, -3 and -4 become revive cells with no map object; any other nonzero
                // value, including other negatives, creates a map object below.
                if (_mapType == -1)
                {
                    this.revivePointList.Add(this.revivePointList.Count, recodLength);
                }
                else if (_mapType == -3 || _mapType == -4)
                {
                    int kk = _mapType == -3 ? 1 : 2;
                    this.reviveTeamPointList[kk] = this.reviveTeamPointList.ContainsKey(kk) ? this.reviveTeamPointList[kk] : new Dictionary<int, int>();
                    this.reviveTeamPointList[kk].Add(this.reviveTeamPointList[kk].Count, recodLength);

                    UnityEngine.Debug.Log("_mapType_mapType_mapType " + _mapType + " _kk" + kk + " count " + this.reviveTeamPointList[kk].Count + " recodLength" + recodLength);
                }
                else
                {
                    // Lower rows get a higher sortingOrder and draw over higher rows: with
                    // maxMapXi 16 and MapHeight 12, cell (3, 10) gets 35 and cell (3, 2) gets 163.
                    // Layout value 1 is drawn as type 2 at order 0.
                    int _yOrder = (Constant.MapHeight - j) * Constant.maxMapXi + i;
                    int _propType = _mapType;
                    if (_propType == 1)
                    {
                        _propType = 2;
                        _yOrder = 0;
                    }
                    GameObject _mapObj = AppDelegate._resLoadClass.getMapPreFabs();
                    _mapObj.name = "map" + this.nowMapId + "_" + _propType;
                    _mapObj.transform.position = new Vector2(i * Constant.MapScale, j * Constant.MapScale);
                    // Dropping the first digit means types whose remaining digits are 999, such as
                    // 3999, get no sprite here; a one-digit type yields an empty string and still
                    // gets one.
                    string _mapName = _propType.ToString().Substring(1);
                    if (_mapName != "999")
                    {
                        var mapName = "m" + this.nowMapId + "_" + _propType;
                        if (Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE && _propType == 3899)
                        {
                            mapName += "_1";
                        }
                        _mapObj.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset(mapName);
                        _mapObj.GetComponent<SpriteRenderer>().sortingOrder = _yOrder;
                        // Outside zombie battles an optional "_2" overlay is placed on the same
                        // spot at sortingOrder 2 when that sprite asset exists.
                        if (Constant.battleType != protocol.BATTLE_TYPE.ZOMBIE)
                        {
                            Sprite _tmpMapSprite = View.ui.getMapSpriteAsset("m" + this.nowMapId + "_" + _propType + "_2");
                            if (_tmpMapSprite != null)
                            {
                                GameObject _tmpMapObj = PoolManager.Instance.GetObj("map");
                                _tmpMapObj.name = "map" + this.nowMapId + "_" + _propType + "_2";
                                _tmpMapObj.transform.position = new Vector2(_mapObj.transform.position.x, _mapObj.transform.position.y);
                                _tmpMapObj.GetComponent<SpriteRenderer>().sprite = _tmpMapSprite;
                                _tmpMapObj.GetComponent<SpriteRenderer>().sortingOrder = 2;
                            }
                        }

                    }
                    // Values from 3001 to 3999 mark wall 1 and a static object; every other value,
                    // including converted type 1, marks wall 2 and counts toward AllZuanKuaiNum.
                    if (_mapType > 3000 && _mapType < 4000)
                    {
                        this.MapPointList[i, j].setIsWall(1);
                        _mapObj.isStatic = true;
                    }
                    else
                    {
                        this.AllZuanKuaiNum++;
                        this.MapPointList[i, j].setIsWall(2);
                    }
                    MapController mc = _mapObj.AddComponent<MapController>();
                    mc.initData(_propType, i, j);
                    mc.createBody(i * Constant.MapScale, j * Constant.MapScale, 1, 1, 0);
                    this.MapPointList[i, j].setMapObj(mc);
                    // Only wall-2 cells whose controller has canDuo false become prop candidates,
                    // stored by running count with their packed index.
                    if (_mapType <= 3000 || _mapType >= 4000)
                    {
                        if (!mc.canDuo)
                        {
                            this.mapkToolList.Add(this.mapkToolList.Count, recodLength);
                        }
                    }
                }
            }
        }

        // Zombie battles add one more pooled object at a fixed position and keep it in
        // ZombieFieldObj.
        if (Constant.battleType == protocol.BATTLE_TYPE.ZOMBIE)
        {
            GameObject _bgObj2 = PoolManager.Instance.GetObj("map3");
            _bgObj2.name = "map3";
            _bgObj2.transform.position = new Vector2(7, 5.3f);
            this.ZombieFieldObj = _bgObj2;
        }
    }

    public void createMapProp()
    {
        // Resetting first keeps exclusions from an earlier battle from carrying over.
        this.notShowList = new int[200];
        // Tools 11 and 23 are excluded as soon as one non-robot member's level is at or below
        // VariableBaseMap[14]; the break ends the scan at the first match.
        for (int i = 0; i < AppDelegate.TeamList.Count; i++)
        {
            protocol.TeamBattleUser _tmp = AppDelegate.TeamList[i];
            if (_tmp.isRobot == false)
            {
                if (_tmp.battleData.level <= System.Convert.ToInt32(BaseData.VariableBaseMap[14].intValue))
                {
                    this.notShowList[11] = 1;
                    this.notShowList[23] = 1;
                    break;
                }
            }
        }
        int _numAll = 0;
        // Counts how many of each tool were placed, indexed by ToolId up to ToolBaseMap.Count.
        int[] kkk = new int[BaseData.ToolBaseMap.Count + 1];
        Dictionary<int, MapToolBaseVo> _toolArr = new Dictionary<int, MapToolBaseVo>();
        Dictionary<int, int> _toolArrMin = new Dictionary<int, int>();
        Dictionary<int, int> _toolArrMax = new Dictionary<int, int>();
        // Builds consecutive weight ranges in key order for this map's allowed tools. With weights
        // 5, 3 and 2 for tools 1, 2 and 3, the ranges are 1–5, 6–8 and 9–10 and _numAll is 10;
        // ToolId 1 always starts at 1.
        for (int i = 1; i <= BaseData.MapToolBaseMap.Count; i++)
        {
            MapToolBaseVo vo = BaseData.MapToolBaseMap[i];
            if (vo.MapId == this.nowMapId)
            {
                if (this.notShowList[vo.ToolId] == 0)
                {
                    _toolArr[vo.ToolId] = vo;
                    int _weight = _numAll;
                    _numAll += vo.ToolWeight;
                    _toolArrMin[vo.ToolId] = vo.ToolId == 1 ? 1 : _weight + 1;
                    _toolArrMax[vo.ToolId] = _numAll;
                }
            }
        }
        // The prop count comes from tool 1's ToolNumMin and ToolNumMax, so MapToolBaseMap must
        // hold a ToolId 1 entry for this map or the lookup throws.
        int _toolNum = Constant.getRandBySeed(AppDelegate.startBattleTime, _toolArr[1].ToolNumMin, _toolArr[1].ToolNumMax);
        UnityEngine.Debug.Log("toolNum " + _toolNum);
        // Candidates go through Constant.Shuffle; then at most _toolNum of them, fewer if the list
        // is shorter, receive a prop.
        Constant.Shuffle(this.mapkToolList, 0);
        for (int i = 0; i < this.mapkToolList.Count; i++)
        {
            if (i >= _toolNum)
            {
                break;
            }
            int _mapidx = Constant.getMapXById(this.mapkToolList[i]);
            int _mapidy = Constant.getMapYById(this.mapkToolList[i]);
                // Each slot's draw is seeded from startBattleTime plus its position, not from
                // shared random state.
                int _seed = Constant.getRandBySeed(AppDelegate.startBattleTime + i + 1, 1, _numAll);
                // Tool ids are scanned in ascending order. A draw landing in the range of a tool
                // that has reached its LimitNum matches nothing else, so that cell gets no prop:
                // with tool 2 limited to 1, a second draw of 7 leaves its cell empty.
                for (int jj = 1; jj <= BaseData.ToolBaseMap.Count; jj++)
                {
                    if (_toolArr.ContainsKey(jj))
                    {
                        if (_toolArr[jj].LimitNum == -1 || _toolArr[jj].LimitNum > kkk[jj])
                        {
                            if (_seed >= _toolArrMin[jj] && _seed <= _toolArrMax[jj])
                            {
                                kkk[jj]++;
                                this.MapPointList[_mapidx, _mapidy].setMapPropId(jj);
                                break;
                            }
                        else if (jj == BaseData.ToolBaseMap.Count)
                            {
                                // Logged only when the last tool id is present and under its limit
                                // and the draw misses its range.
                                UnityEngine.Debug.Log("格子找不到道具 " + _mapidx + " y" + _mapidy);
                            }
                        }
                    }
                }
        }
    }

    public void setMapWarnLineColor(SpriteRenderer sprite, int warn)
    {
        sprite.color = new Color(1, 1, 1, 1);
    }
    public void addMapWarnLine(int x, int y)
    {
        // An existing warn object is only recoloured, so repeated calls for a cell never stack
        // objects.
        if (MapPointList[x, y].warnObj != null)
        {
            this.setMapWarnLineColor(MapPointList[x, y].warnObj.gameObject.GetComponent<SpriteRenderer>(), MapPointList[x, y].IsWarn);
            return;
        }
        GameObject _objj = AppDelegate._resLoadClass.getMapPreFabs2();
        _objj.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_23_2", "prop");
        _objj.transform.position = new Vector2(x, y);
        _objj.GetComponent<SpriteRenderer>().sortingOrder = 3;
        _objj.name = "p_23_2";
        this.setMapWarnLineColor(_objj.GetComponent<SpriteRenderer>(), MapPointList[x, y].IsWarn);
        // The cell stores the spawned object's BaozhaController, and removeMapWarnLine later
        // destroys the object through it.
        BaozhaController bz2 = _objj.GetComponent<BaozhaController>();
        MapPointList[x, y].setWarnObj(bz2);
    }
    public void removeMapWarnLine(int x, int y)
    {
        // Calling this on a cell with no warn object does nothing.
        if (MapPointList[x, y].warnObj != null)
        {
            MapPointList[x, y].warnObj.destory3();
            MapPointList[x, y].setWarnObj(null);
        }
    }
}
