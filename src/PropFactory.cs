/*
 * Creates, finds and removes props on the map grid; each cell's propObj slot holds at most one.
 * createProp takes a pooled object from AppDelegate._resLoadClass, adds a PropController, builds
 * its body and data, and registers it in the cell. Id lookups decode the cell with Constant
 * helpers.
 */
using System;
using UnityEngine;
public class PropFactory
{
    /// <summary>
    /// Stamped on each created item and then advanced; getwId draws from the same sequence.
    /// </summary>
    public int wId = 1;
    //生成道具
    public PropController createProp(int recodLength , int type, Vector2 position,string path2 = "")
    {
        int x = Convert.ToInt32(position.x);
        int y = Convert.ToInt32(position.y);

        // A second request for an occupied cell logs and returns null.
        if (SingtonMgr.mapFactory.MapPointList[x,y].propObj != null) {
            Debug.Log("有重复道具 x" + x + " y" + y);
            return null;
        }

        GameObject bullet = AppDelegate._resLoadClass.getMapPreFabs();
        // For example, type 5 with no suffix loads "p_5".
        bullet.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_" + type + path2, "prop");
        bullet.GetComponent<Transform>().localScale = new Vector2(1f, 1f);
        bullet.transform.position = new Vector2(position.x, position.y + 0.3f);

        PropController _pop = bullet.AddComponent<PropController>();
        // The body sits 0.1 above the cell and the sprite 0.3 above it; initData must follow
        // because it toggles the body.
        _pop.createBody(position.x,position.y + 0.1f,0.4f,0.4f);
        _pop.initData(x,y,type,wId);

        wId ++;
        SingtonMgr.mapFactory.MapPointList[(int)position.x,(int)position.y].setPropObj(_pop);
        return _pop;
    }

    public int getwId() {
        int _lastid = wId;
        wId ++;
        return _lastid;
    }

    public void showPropById(int id)
    {
        int i = Constant.getMapXById(id);
        int j = Constant.getMapYById(id);

        if (SingtonMgr.mapFactory.MapPointList[i, j].propObj != null)
        {
            SingtonMgr.mapFactory.MapPointList[i, j].propObj.setShowPropTime(0.6f);
        }
    }

    public PropController getPropById(int id)
    {
        int i = Constant.getMapXById(id);
        int j = Constant.getMapYById(id);
        return SingtonMgr.mapFactory.MapPointList[i, j].propObj;
    }
    

    public void removeProp(int id)
    {
        int i = Constant.getMapXById(id);
        int j = Constant.getMapYById(id);
        SingtonMgr.mapFactory.MapPointList[i, j].setPropObj(null);
    }

    public void clear() {

    }


    /// <summary>
    /// Type 31 items survive flames.
    /// </summary>
    public void ifbombBaozha(Vector2 flamePos) {
        int _i = (int)flamePos.x;
        int _j = (int)flamePos.y;
        PropController _propObj = SingtonMgr.mapFactory.MapPointList[_i,_j].propObj;
        if(_propObj != null && _propObj.alive == true && _propObj._Type != 31) {
            _propObj.destoryBody();
        }
    }


}
