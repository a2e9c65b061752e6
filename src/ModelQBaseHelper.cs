/*
 * Tracks the ball one hero carries in grab-ball battles. addBall attaches a ball object to the
 * hero and stores it in ballObj. When the hero dies and waits for revive, mUpdate calls
 * removeBall, which either drops the ball as a prop on a nearby free cell or returns it to a base.
 * releaseBallToBase finds the nearest map object whose isBaseMiddle is set and hands the ball to
 * it.
 */
using System;
using UnityEngine;

public class ModelQBaseHelper
{
    public HeroController owner;
    public GameObject ballObj = null;

    public ModelQBaseHelper(HeroController _owner)
    {
        this.owner = _owner;
    }

    public void init()
    {
    }

    public void mUpdate(float _deltatime)
    {
        if (Constant.battleType != protocol.BATTLE_TYPE.GRAB_BALL)
        {
            return;
        }
        if (!this.owner.alive && this.owner.ifReviveDownTime)
        {
            this.removeBall();
        }
    }

    public bool isBall()
    {
        // True only in grab-ball battles while a ball is held.
        return Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL && this.ballObj != null;
    }

    public void setBallShow(float val)
    {
        if (this.ballObj != null)
        {
            // Only alpha changes, from 0 for invisible to 1 for opaque.
            this.ballObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, val);
        }
        
    }

    public void addBall(GameObject _ballObj)
    {
        // The ball becomes a child of the hero, 1.2 units above it at unit scale, with its child
        // named "sprite" hidden; the owner's speed is then recalculated and its AI state reset.
        _ballObj.transform.parent = this.owner.transform;
        _ballObj.transform.localPosition = new Vector3(0f, 1.2f, 0f);
        _ballObj.transform.localScale = new Vector3(1f, 1f, 1f);
        _ballObj.GetComponent<SpriteRenderer>().sprite = View.ui.getMapSpriteAsset("p_31", "prop");
        _ballObj.transform.Find("sprite").gameObject.SetActive(false);
        this.ballObj = _ballObj;
        this.owner.reReceiveSpeed();
        this.owner.ai.resetAiState();
    }

    public void removeBallObj()
    {
        this.ballObj = null;
    }

    public void releaseBallToBase(GameObject _ballObj = null)
    {
        // A _min of 0 stands for no match yet; the nearest cell whose map object has isBaseMiddle
        // set wins, measured from grid coordinates to the hero's body position.
        float _min = 0f;
        MapController _finalmc = null;
        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {
                if (SingtonMgr.mapFactory.MapPointList[i, j] != null)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[i, j];
                    if (_point.mapObj != null && _point.mapObj.isBaseMiddle == true)
                    {
                        float _dis2 = Vector2.Distance(new Vector2((float)i, (float)j), this.owner.MBody.Pos);
                        if (_min == 0 || _min > _dis2)
                        {
                            _min = _dis2;
                            _finalmc = _point.mapObj;
                        }
                    }
                }
            }
        }
        // Without such a cell nothing happens and the hero keeps the ball. A ball passed in is
        // released without touching ballObj; only the hero's own ball is cleared.
        if (_finalmc != null)
        {
            _finalmc.addBallObj(_ballObj != null ? _ballObj : this.ballObj, true);
            if (_ballObj == null)
            {
                this.removeBallObj();
            }
            return;
        }
    }

    public void removeBall()
    {
        if (this.ballObj != null)
        {
            // Convert.ToInt32 rounds to the nearest cell, with halves going to the even number: x
            // 2.5 gives 2 and 3.5 gives 4.
            int _fx = System.Convert.ToInt32(this.owner.MBody.Pos.x);
            int _fy = System.Convert.ToInt32(this.owner.MBody.Pos.y);
            float _min = 0f;
            Point _point = SingtonMgr.mapFactory.MapPointList[_fx, _fy];
            // Only when the hero's cell already holds a prop is the whole grid searched for the
            // nearest cell with no wall, prop or bomb.
            if (_point.propObj != null)
            {
                for (int i = 0; i < Constant.MapWidth; i++)
                {
                    for (int j = 0; j < Constant.MapHeight; j++)
                    {
                        if (SingtonMgr.mapFactory.MapPointList[i, j] != null)
                        {
                            Point _point2 = SingtonMgr.mapFactory.MapPointList[i, j];
                            float _dis2 = Vector2.Distance(this.owner.MBody.Pos, new Vector2((float)i, (float)j));
                            if (_point2.IsWall == 0 && _point2.propObj == null && _point2.bombObj == null)
                            {
                                if (_min == 0 || _min > _dis2)
                                {
                                    _min = _dis2;
                                    _fx = i;
                                    _fy = j;
                                }
                            }
                        }
                    }
                }
            }
            // If no free cell was found, the coordinates stay on the occupied cell; the error is
            // logged and the drop still goes ahead.
            if (SingtonMgr.mapFactory.MapPointList[_fx, _fy].propObj != null)
            {

                Constant.sendErrorLog("球找不到位置放 _x" + _fx + " y" + _fy);
                UnityEngine.Debug.Log("球找不到位置放 _x" + _fx + " y" + _fy);
            }
            _point = SingtonMgr.mapFactory.MapPointList[_fx, _fy];
            // A cell whose map object is a base sends the ball to the nearest base centre instead
            // of dropping it.
            if (_point.mapObj != null && _point.mapObj.isBase == true)
            {
                this.releaseBallToBase();
                return;
            }
            int _ks = Constant.getTyId(_fx, _fy);
            // Otherwise a prop of type 31 is created on the cell and given the ball, and the
            // hero's reference is cleared.
            PropController pc = SingtonMgr.propFactory.createProp(_ks, 31, new Vector2(_fx, _fy), string.Empty);
            pc.setvisibles(true);
            pc.setBallPropObj(this.ballObj);
            this.removeBallObj();
        }
    }
}
