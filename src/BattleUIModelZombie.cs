/*
 * Drives the zombie-mode battle HUD: head slots for captured players, a rescue progress bar, a
 * catch progress bar over the zombie hero, and four Zhuzi blood bars pinned over map objects. init
 * must run first, because it looks up every child widget under "zombieModel" and caches them in
 * dictionaries keyed by slot index. setData then builds per-uid user data and positions the Zhuzi
 * bars. Event calls (addSpriteHead, removeSpriteHead, showSaveAction variants) change slot and bar
 * state, and mUpdate advances countdown labels and the rescue and catch bars, and hides the rescue
 * bar after a delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class BattleUIModelZombie
{
    BattleUIController owner;
    GameObject battleUiObj;
    GameObject zombieModelUiObj;
    /// <summary>
    /// Slot index to head widget root; the icon, label and BaseUserItem dictionaries use the same
    /// slot keys.
    /// </summary>
    Dictionary<int, GameObject> peopleHeadObjList = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> peopleHeadIconList = new Dictionary<int, GameObject>();
    Dictionary<int, UILabel> peopleHeadLabelList = new Dictionary<int, UILabel>();

    GameObject saveBarObj;
    UIProgressBar saveBarProgressUi;
    UILabel saveBarLabel;
    /// <summary>
    /// Hero whose rescue is in progress; while it is non-null mUpdate advances the rescue bar, and
    /// each of showSaveAction2, 3 and 4 clears it.
    /// </summary>
    public HeroController saveHeroController;
    /// <summary>
    /// Frame at which a rescue result was shown; 0 means no pending hide, otherwise mUpdate hides
    /// the bar 100 frames later.
    /// </summary>
    int curHideFrame;

    /// <summary>
    /// Replaced wholesale by setPeopleList and removeSpriteHead; mUpdate reads it by keys
    /// 0..Count-1, matching head slot indexes.
    /// </summary>
    Dictionary<int, HeroController> peopleList = new Dictionary<int, HeroController>();
    GameObject juPeopleBarObj;
    UIProgressBar juPeopleBarProgressUi;
    Dictionary<int, BaseUserItem> peopleUserItem = new Dictionary<int, BaseUserItem>();
    /// <summary>
    /// Keyed by uid and filled in setData; addSpriteHead indexes this directly, so setData must
    /// have run for that uid first.
    /// </summary>
    Dictionary<string, BaseUserItemVo> peopleUserItemVo = new Dictionary<string, BaseUserItemVo>();

    /// <summary>
    /// Four Zhuzi blood bars, indexed the same as SingtonMgr.mapFactory.mapZhuziObj.
    /// </summary>
    Dictionary<int, UIProgressBar> ZhuziBloodBar = new Dictionary<int, UIProgressBar>();
    Dictionary<int, GameObject> ZhuziBloodObj = new Dictionary<int, GameObject>();

    void Start()
    {
    }

    #region 头衔
    /// <summary>
    /// Caches every widget by child path. It must run before any other method, since they all use
    /// these cached references.
    /// </summary>
    public void init(BattleUIController _owner, GameObject _battleUiObj)
    {
        this.owner = _owner;
        this.battleUiObj = _battleUiObj;

        zombieModelUiObj = battleUiObj.transform.Find("zombieModel").gameObject;
        zombieModelUiObj.SetActive(true);

        // Three head slots, Sprite1 to Sprite3, hidden until addSpriteHead; each gets a
        // BaseUserItem to render user data.
        for (int i = 0; i < 3; i++)
        {
            peopleHeadObjList[i] = zombieModelUiObj.transform.Find("Sprite" + (i + 1)).gameObject;
            peopleHeadObjList[i].SetActive(false);

            peopleHeadIconList[i] = peopleHeadObjList[i].transform.Find("icon/sIcon").gameObject;
            peopleHeadIconList[i].SetActive(false);

            peopleHeadLabelList[i] = peopleHeadObjList[i].transform.Find("icon/Text1").GetComponent<UILabel>();

            peopleUserItem[i] = peopleHeadObjList[i].AddComponent<BaseUserItem>();
        }


        saveBarObj = zombieModelUiObj.transform.Find("Scrollbar1").gameObject;
        saveBarObj.SetActive(false);
        saveBarProgressUi = saveBarObj.GetComponent<UIProgressBar>();
        saveBarLabel = saveBarObj.transform.Find("Text1").GetComponent<UILabel>();


        juPeopleBarObj = zombieModelUiObj.transform.Find("Scrollbar2").gameObject;
        juPeopleBarObj.SetActive(false);
        juPeopleBarProgressUi = juPeopleBarObj.GetComponent<UIProgressBar>();



        for (int i = 0; i < 4; i++)
        {
            ZhuziBloodObj[i] = zombieModelUiObj.transform.Find("Scrollbar3_" + (i + 1)).gameObject;
            ZhuziBloodObj[i].SetActive(false);
            ZhuziBloodBar[i] = ZhuziBloodObj[i].GetComponent<UIProgressBar>();
            // Parked at the origin and hidden; resetZhuziPos later moves each bar over its map
            // object and shows it.
            ZhuziBloodObj[i].transform.position = new Vector2(0, 0);

        }
    }

    /// <summary>
    /// Acts only in ZOMBIE battles. For each non-null map object it offsets the world position 1.1
    /// up and 1.2 left, so an object at (5, 2) anchors from (3.8, 3.1). It projects that point
    /// through the main camera to the screen and back through the UI camera. It then hands the bar
    /// to the map object and, when the local hero is not a zombie, fires a guide event at the bar.
    /// </summary>
    public void resetZhuziPos()
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
        {
            return;
        }
        for (int i = 0; i < 4; i++)
        {
            MapController nowObj = SingtonMgr.mapFactory.mapZhuziObj[i];
            if (nowObj != null)
            {
                Vector3 basePosition = nowObj.transform.position;
                basePosition.y += 1.1f;
                basePosition.x -= 1.2f;
                Vector3 screenPos = Camera.main.WorldToScreenPoint(basePosition);
                Vector3 globePos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
                ZhuziBloodObj[i].transform.position = new Vector3(globePos.x, globePos.y, 0);
                nowObj.setZhuziBloodBar(this.ZhuziBloodBar[i], this.ZhuziBloodObj[i]);
                ZhuziBloodObj[i].SetActive(true);

                if (!HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie)
                {
                    Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideZombieStart, new GuideZombieItemVo(13, ZhuziBloodObj[i].transform.position, new Vector3(62, 6, 0))));
                }
                

            }
        }
    }


    #endregion



    #region 界面
    /// <summary>
    /// Builds a BaseUserItemVo for each team member by uid, overwriting any earlier entry for the
    /// same uid, then positions the Zhuzi bars.
    /// </summary>
    public void setData()
    {

        for (int i = 0; i < AppDelegate.TeamList.Count; i++)
        {
            TeamBattleUser item = AppDelegate.TeamList[i];
            peopleUserItemVo[item.uid] = new BaseUserItemVo(HeroManger.Instance.getHeroCommonUser(item.uid));
        }

        resetZhuziPos();
    }

    /// <summary>
    /// Shows or hides the catch bar with the given fill and repositions it over the zombie hero on
    /// every call; does nothing outside ZOMBIE battles.
    /// </summary>
    public void setShowJuPeopleUi(bool _bool, float _val = 0)
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
        {
            return;
        }
        juPeopleBarObj.SetActive(_bool);
        juPeopleBarProgressUi.value = _val;
        setJuPeopleActionSize();
    }


    /// <summary>
    /// Same world-to-UI projection as resetZhuziPos, offset 2 left and 2 up from the zombie hero;
    /// ZombieHero must be non-null.
    /// </summary>
    public void setJuPeopleActionSize()
    {
        HeroController _nowHero = HeroManger.Instance.ZombieHero;
        Vector3 basePosition = _nowHero.transform.position;
        basePosition.x -= 2;
        basePosition.y += 2;
        Vector3 screenPos = Camera.main.WorldToScreenPoint(basePosition);
        Vector3 globePos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
        juPeopleBarObj.transform.position = new Vector3(globePos.x, globePos.y, 0);

    }
    #endregion

    public void setPeopleList(Dictionary<int, HeroController> basePeopleList)
    {
        peopleList = basePeopleList;
        Debug.Log("setpeoplelist " + peopleList.Count);
    }

    /// <summary>
    /// Fills slot nowKey with the hero's user data and clears the icon and countdown label so
    /// mUpdate can restart them. It then fires a guide-finish event if the local hero is a zombie,
    /// otherwise a guide event anchored at slot 0.
    /// </summary>
    public void addSpriteHead(HeroController _hero, int nowKey = 0)
    {
        Debug.Log("addSpriteHead " + _hero.Uid + " nowkey" + nowKey + "dsfsd " + AppDelegate.curFrame);
        peopleHeadObjList[nowKey].SetActive(true);
        peopleUserItem[nowKey].updateData(peopleUserItemVo[_hero.Uid]);
        peopleHeadIconList[nowKey].SetActive(false);
        peopleHeadLabelList[nowKey].text = string.Empty;

        if (HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie)
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideFinish, 4));
        }
        else
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideZombieStart, new GuideZombieItemVo(5, BattleUIController.Instance._uiModelZombie.getBasePosition(), new Vector3(30, 40, 0))));
        }

    }



    /// <summary>
    /// Redraws slots 0 and 1 from the new list, showing present keys and hiding the rest. It adopts
    /// the list for mUpdate and marks the current rescue as succeeded.
    /// </summary>
    public void removeSpriteHead(Dictionary<int, HeroController> basePeopleList)
    {
        for (int i = 0; i < 2; i++)
        {
            if (basePeopleList.ContainsKey(i) == true)
            {
                addSpriteHead(basePeopleList[i], i);
            }
            else
            {
                peopleHeadObjList[i].SetActive(false);
            }
        }

        this.peopleList = basePeopleList;

        showSaveAction2();
    }


    /// <summary>
    /// Starts the rescue bar at 0 and tracks the hero; resetting curHideFrame cancels any pending
    /// hide from an earlier result.
    /// </summary>
    public void showSaveAction(HeroController _hero)
    {
        Debug.Log("showSaveAction " + _hero.Uid);
        saveBarObj.SetActive(true);
        saveBarProgressUi.value = 0;
        saveBarLabel.text = "救援中。。。";
        saveHeroController = _hero;

        curHideFrame = 0;
    }

    /// <summary>
    /// Each result variant sets its text, drops the tracked hero so the bar stops advancing, and
    /// stamps curHideFrame to start the 100-frame hide delay; this one keeps the current fill,
    /// while 3 and 4 reset it to 0.
    /// </summary>
    public void showSaveAction2()
    {
        saveBarLabel.text = "救援成功";
        saveHeroController = null;
        curHideFrame = AppDelegate.curFrame;
    }

    public void showSaveAction3(string val = "")
    {
        saveBarProgressUi.value = 0;
        saveBarLabel.text = "救援失败";
        saveHeroController = null;
        curHideFrame = AppDelegate.curFrame;
    }

    public void showSaveAction4(string val = "")
    {
        saveBarProgressUi.value = 0;
        saveBarLabel.text = "队友已死亡，救援失败";
        saveHeroController = null;
        curHideFrame = AppDelegate.curFrame;
    }
    public void hideSaveAction()
    {
        saveBarObj.SetActive(false);
        curHideFrame = 0;
    }


    public Vector3 getBasePosition()
    {
        return peopleHeadObjList[0].transform.position;
    }


    public void clear()
    {

    }

    public void mUpdate(float _deltatime)
    {

        // Runs every SecondFrame frames. Before a hero enters revive countdown, its label shows
        // seconds left of relayDeadTime since deadDownTimeFrame: with SecondFrame 30, death at
        // frame 100, now 400 and relayDeadTime 15, that is 15 - 10 = 5. At 0 the label keeps its
        // last value. Once ifReviveDownTime is set, the label clears and the icon shows; the
        // active-icon check makes this happen once.
        if (AppDelegate.curFrame %AppDelegate.SecondFrame == 0)
        {
            for (int i = 0; i < this.peopleList.Count; i++)
            {
                HeroController item = this.peopleList[i];
                if (!item.ifReviveDownTime)
                {
                    int tempTimeVal = Convert.ToInt32((AppDelegate.curFrame - item._modelZombieHelper.deadDownTimeFrame) / AppDelegate.SecondFrame);
                    tempTimeVal = Math.Max(item._modelZombieHelper.relayDeadTime - tempTimeVal, 0);
                    if (tempTimeVal > 0)
                    {
                        peopleHeadLabelList[i].text = string.Empty + tempTimeVal;
                    }

                }
                else if (!peopleHeadIconList[i].active)
                {
                    peopleHeadLabelList[i].text = string.Empty;
                    peopleHeadIconList[i].SetActive(true);
                }
            }
        }



        //救人的
        if (saveHeroController != null && AppDelegate.curFrame > saveHeroController._modelZombieHelper.saveDownTimeFrame)
        {
            // Fill is elapsed seconds since saveDownTimeFrame divided by NearSaveTime, reaching 1
            // after NearSaveTime seconds; if the hero enters revive countdown mid-rescue, the
            // rescue ends as failed.
            float tempTimeVal1 = (AppDelegate.curFrame - saveHeroController._modelZombieHelper.saveDownTimeFrame) / AppDelegate.SecondFrame;
            float tempTimeVal2 = tempTimeVal1 / saveHeroController._modelZombieHelper.NearSaveTime;
            saveBarProgressUi.value = tempTimeVal2;

            if (saveHeroController.ifReviveDownTime)
            {
                showSaveAction4(string.Empty);
            }

        }

        // Hides the rescue bar 100 frames after a result was shown.
        if (curHideFrame > 0 && (AppDelegate.curFrame - curHideFrame >= 100))
        {
            hideSaveAction();
        }

        //抓人的
        if (HeroManger.Instance != null && HeroManger.Instance.ZombieHero != null)
        {
            // The returned value is used as a start frame and is positive while someone is near.
            // The bar shows only while zhuaPeopleHero is null and more than 0.5 seconds have
            // passed, filled as elapsed / NearZhuaTime; otherwise it is hidden every frame.
            int tempTime = HeroManger.Instance.ZombieHero._modelZombieHelper.checkNearPeople();
            if (HeroManger.Instance.ZombieHero._modelZombieHelper.zhuaPeopleHero == null && tempTime > 0)
            {
                float tempTimeVal1 = (AppDelegate.curFrame - tempTime) / AppDelegate.SecondFrame;
                float tempTimeVal2 = tempTimeVal1 / HeroManger.Instance.ZombieHero._modelZombieHelper.NearZhuaTime;
                if (tempTimeVal1 > 0.5f)
                {
                    this.setShowJuPeopleUi(true, tempTimeVal2);
                }
                else
                {
                    this.setShowJuPeopleUi(false, 0);
                }

            }
            else
            {
                this.setShowJuPeopleUi(false, 0);
            }
        }
    }



}
