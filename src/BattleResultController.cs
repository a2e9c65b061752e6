/*
 * Shows the end-of-battle result panel for one viewed player. init stores the record, finds that
 * player's entry and wires the buttons according to whether the panel opens right after a live
 * battle. tyReload then fills one of two layouts: reloadMiddleUi when resultLayer is RESULT_WIN,
 * otherwise reloadMiddleUi2. Both end in reloadExpAndCoin, which sets the exp and coin bars and
 * the targets that Update animates each frame. showAction and playSpine play the result Spine
 * effect, and the button handlers destroy the panel and then open another result prefab or call
 * BattleResultData.cancelMain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using protocol;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using System.Collections;

public class BattleResultController : MonoBehaviour
{
    /// <summary>
    /// Per-player rows of the battle; init replaces this empty list with the record's own list.
    /// </summary>
    List<BattleRecordUser> battleRecordList = new List<BattleRecordUser>();
    GameObject spineObj;
    SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// resultRank is the viewed player's teamRank, set only in reloadMiddleUi2; it stays 0 if that
    /// player has no row.
    /// </summary>
    float delayTime = 0; int resultRank;
    /// <summary>
    /// myTeamId is overwritten from the viewed player's tid in init. resultLayer is compared with
    /// RESULT_WIN to choose between the two layouts.
    /// </summary>
    int myTeamId = 1; int resultLayer;
    /// <summary>
    /// 1 = win, 2 = lose, 3 = any other result; it picks the result icon sprite and which Spine
    /// effect child plays.
    /// </summary>
    public int battleResultInt;
    /// <summary>
    /// Uid whose point of view the panel shows: highlighted row, rank and zombie side.
    /// </summary>
    string lookUid = string.Empty;
    /// <summary>
    /// mPercent1 and mPercent2 are target fills for the exp and coin bars. While a value is above
    /// zero, Update raises that bar, and the value resets to 0 once the bar reaches it.
    /// </summary>
    bool isPercentAdd = true; float mPercent1 = 0; float mPercent2 = 0;
    /// <summary>
    /// Exp and coin panels of whichever layout was built; they must be assigned before
    /// reloadExpAndCoin and before Update's number count-up.
    /// </summary>
    GameObject Image_down1; GameObject Image_down2;
    bool startNumScroll = false; bool startNumScroll2 = false;
    /// <summary>
    /// Values currently shown by the "+N" count-up labels; they climb toward the record's exp and
    /// coin.
    /// </summary>
    float scrollNumVal1 = 0.0f; float scrollNumVal2 = 0.0f;
    public BATTLE_TYPE battleType = BATTLE_TYPE.ALL;
    IndividualBattleRecord individualBattleRecord;
    /// <summary>
    /// True when the panel follows a live battle. This enables the return buttons, hero cleanup,
    /// the delayed build and the flower animation.
    /// </summary>
    bool isBattleBack = false;
    int nowBattlePeoNum = 0; int nowBattleTeamNum = 0;
    /// <summary>
    /// Viewed player's zombie flag; in zombie mode it decides how reloadMiddleUi splits players
    /// into columns.
    /// </summary>
    bool isZombie;
	// Use this for initialization
	void Start()
	{
		Debug.Log("BattleResultController start");
	}

    /// <summary>
    /// uid defaults to "", which means the current user. _battleType ALL means "not given" and
    /// falls back to Constant.battleType.
    /// </summary>
    public void init(BattleRecord _battleRecord,int _resultLayer, bool _isBattleBack = false, BATTLE_TYPE _battleType = BATTLE_TYPE.ALL, string uid = "")
    {
        battleRecordList = _battleRecord.battleRecordUserList;
		battleType = _battleType == BATTLE_TYPE.ALL ?  Constant.battleType : _battleType;
		Debug.Log("battleType" + battleType);
        individualBattleRecord = _battleRecord.individualBattleRecord;
        lookUid = uid == string.Empty ? Constant.UId : uid;
        resultLayer = _resultLayer;
        // Defaults to win (1) in case the viewed uid is missing from the list.
        battleResultInt = 1;
        isBattleBack = _isBattleBack;

        // Outside the post-battle flow only the cancel button shows, and it just destroys the
        // panel.
        if (!isBattleBack)
        {
            transform.Find("Button1").gameObject.SetActive(false);
            transform.Find("Button2").gameObject.SetActive(false);
            transform.Find("Button_cancel").gameObject.SetActive(true);
            UIEventListener.Get(transform.Find("Button_cancel").gameObject).onClick = backBattle3;
        }
        else
        {
            Constant.setStatus(6);
            transform.Find("Button_cancel").gameObject.SetActive(false);
            UIEventListener.Get(transform.Find("Button1").gameObject).onClick = backBattle1;
            UIEventListener.Get(transform.Find("Button2").gameObject).onClick = backBattle2;
			// In these modes Button1 is hidden and Button3 takes over its backBattle1 handler,
			// while Button2 keeps backBattle2.
			if (battleType == BATTLE_TYPE.Unlimit || battleType == BATTLE_TYPE.BOMB || battleType == BATTLE_TYPE.GRAB_BALL || battleType == BATTLE_TYPE.FOOTBALL || battleType == BATTLE_TYPE.ZOMBIE)
            {
                transform.Find("Button1").gameObject.SetActive(false);
                transform.Find("Button2").gameObject.SetActive(true);
                transform.Find("Button3").gameObject.SetActive(true);
                UIEventListener.Get(transform.Find("Button3").gameObject).onClick = backBattle1;
            }
        }

		// If the uid appears more than once, the last match wins. WIN maps to 1, LOSE to 2 and
		// every other result to 3.
		for (var i = 0; i < battleRecordList.Count; ++i )
		{
			BattleRecordUser _hc = battleRecordList[i];
			if (_hc.uid == lookUid)
			{
				myTeamId = _hc.tid;
				battleResultInt = _hc.result == BATTLE_RESULT.WIN ? 1 : (_hc.result == BATTLE_RESULT.LOSE ? 2 : 3);
				isZombie = _hc.isZombie;
			}
		}
        nowBattlePeoNum = battleRecordList.Count;
        // Team count from the map config for this battle type. reloadMiddleUi uses it to show
        // separator lines and reloadMiddleUi2 divides by it.
        nowBattleTeamNum = BaseData.OpenBaseMap[(int)battleType].TeamNum;

        if (isBattleBack)
        {
            // A winning layer starts the Spine effect at once, before the panel content is built.
            if (resultLayer == (int)BattleResultKind.RESULT_WIN)
            {
                showAction();
            }
            // Unless isClickTui2 is set, the panel hides and tyReload runs by name later: 3 s for
            // ranked or zombie modes (judged by Constant.battleType), otherwise 2 s. Invoke uses
            // the string, so renaming tyReload breaks the delay.
            if(!BattleUIController.Instance.isClickTui2)
            {
                gameObject.SetActive(false);

                float _time = BaseData.OpenBaseMap[(int)Constant.battleType].IsRank == 1 ||Constant.battleType == BATTLE_TYPE.ZOMBIE?3:2;
                Invoke("tyReload",_time);
            }
            else
            {
                tyReload();
            }
            // Requests the world chat list as the player leaves the battle.
            Proxy.chatProxy.rqstChatList(CHAT_Type.WORLD);
        }
        else
        {
			// Outside the post-battle flow the content is built immediately.
			tyReload();
        }
    }

    /// <summary>
    /// The bar fill steps every frame, but the number count-up only on even frames.
    /// </summary>
    void Update()
    {
         delayTime += Time.deltaTime;


        if (mPercent1 > 0)
                scrollPercent1();


            if (mPercent2 > 0)
                scrollPercent2();



        if (startNumScroll)
        {
            if ((Time.frameCount % 2 == 0) && Image_down1 != null && individualBattleRecord != null)
            {
                // Each update adds about 1/30 of |exp| and 1/40 of |coin|, at least 1. For
                // example, exp 90 adds 3 per update and reaches 90 after 30 updates, about 60
                // frames. Math.Min keeps the value from passing the final amount.
                float _addValue1 = Math.Max(Math.Abs(individualBattleRecord.exp)/30, 1);
                float _addValue2 = Math.Max(Math.Abs(individualBattleRecord.coin)/ 40, 1);
                scrollNumVal1 = Math.Min(scrollNumVal1 + _addValue1, individualBattleRecord.exp); ;
                scrollNumVal2 = Math.Min(scrollNumVal2 + _addValue2, individualBattleRecord.coin); ;
                // Shows the floored value with a "+" prefix; the fractional part is only kept for
                // stepping.
                Image_down1.transform.Find("Text_add").GetComponent<UILabel>().text = "+" + Math.Floor(scrollNumVal1);
                Image_down2.transform.Find("Text_add").GetComponent<UILabel>().text = "+" + Math.Floor(scrollNumVal2);
            }
        }
    }

    public void showAction()
    {
        string _spineName = "skeleton_effect1";
        // Maps battleResultInt 1/2/3 to skeleton_effect1/2/3.
        if (battleResultInt == 2)
        {
            _spineName = "skeleton_effect2";
        }
        else if (battleResultInt == 3)
        {
            _spineName = "skeleton_effect3";
        }

        spineObj = BattleUIController.Instance.spineObj;
        spineObj.SetActive(true);

        // Only the chosen effect child stays active, and its SkeletonAnimation is kept for
        // playSpine.
        for (int i = 1; i < 4;i++ )
        {
            if (_spineName == "skeleton_effect" + i)
            {
                spineObj.transform.Find("skeleton_effect" + i).gameObject.SetActive(true);
                skeletonAnimation = spineObj.transform.Find("skeleton_effect" + i).GetComponent<SkeletonAnimation>();
            }
            else
            {
                spineObj.transform.Find("skeleton_effect" + i).gameObject.SetActive(false);
            }
        }

        
        // Clears old tracks and sets alpha to 0, so nothing shows during the 0.5 s wait before
        // playSpine.
        skeletonAnimation.state.ClearTracks();


        skeletonAnimation.skeleton.A = 0.0f;
        Invoke("playSpine", 0.5f);
    }

    public void playSpine()
    {
        skeletonAnimation.skeleton.A = 1f;
        // The opening "kaitou" plays once on track 1. On a win, "xunhuan" loops on the separate
        // track 0, so it is not queued behind kaitou.
        skeletonAnimation.state.SetAnimation(1, "kaitou", false);
        if (battleResultInt == 1)
        {
            skeletonAnimation.state.AddAnimation(0, "xunhuan", true,0);
        }
        skeletonAnimation.timeScale = 1f;
    }

    public void tyReload()
    {
        Debug.Log("tyReload");
        // Hides the result Spine effect, which may still be showing from showAction.
        if (spineObj != null)
        {
            spineObj.SetActive(false);
        }

        // After a battle, removes the hero canvas, leaves fullscreen, restores the normal UI ratio
        // and calls the host page's "enterBattle" function with 0.
        if (isBattleBack)
        {

            if (HeroManger.Instance != null)
            {
                HeroManger.Instance.destoryHeroCanvas();
            }   
            if (Screen.fullScreen)
                ScreenManager.setNormal();
            View.ui.changeRatio(ScreenManager.normalWidth, ScreenManager.normalHeight);
            Application.ExternalCall("enterBattle", 0);
        }
            

        // Win layer builds the team layout. Any other layer builds the rank layout, and after a
        // battle it also starts the flower animation; otherwise it just hides action1.
        if (resultLayer == (int)BattleResultKind.RESULT_WIN)
        {
            reloadMiddleUi();
        }
        else
        {
            reloadMiddleUi2();
            if (isBattleBack)
            {
                StartCoroutine(createAction());
            }
            else
            {
                transform.Find("action1").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A request is only sent for non-AI heroes, but the sent tip text shows in both cases. The uid
    /// must be a key in heroMaps.
    /// </summary>
    public void sendAddFriend(string uid)
    {
        HeroController _hc = HeroManger.Instance.heroMaps[uid];
        if (!_hc.aiModel)
        {
            new FriendApplyRqst(uid).send();
        }
        Proxy.textTipProxy.addText("好友请求已经发送");
    }

    public void reloadMiddleUi()
    {
        Debug.Log("reloadMiddleUi");
        gameObject.SetActive(true);
        // Icon sprite suffix follows battleResultInt, e.g. icon_result2 for a loss.
        transform.Find("Image_result").GetComponent<UISprite>().spriteName = "battleResult/icon_result" + battleResultInt;

        GameObject _go = transform.Find("Image_middle/ImageContent").gameObject;


        // Counts rows per column so each player gets slot Image_y{tid}_{n}. For tids 1,2,1 the
        // slots are Image_y1_1, Image_y2_1 and Image_y1_2.
        Dictionary<int,int> _teamCntList = new Dictionary<int,int>();
        for (var i = 0; i < battleRecordList.Count; ++i)
        {
            BattleRecordUser _hc = battleRecordList[i];
            if (_hc != null)
            {
				CommonUser _co = new CommonUser();
				_co.headBoxId = 1;
				_co.headImage = _hc.headImage;
				_co.level = 1;
                _co.headImage = _hc.headImage;
				_co.name = _hc.name;
				_co.vipLevel = 1;
				int _tid = _hc.tid;
				// In zombie mode columns are remapped. A zombie viewer sits alone in column 1 with
				// everyone else in column 2; otherwise humans go to column 1 and zombies to column
				// 2.
				if(battleType == BATTLE_TYPE.ZOMBIE)
				{
					if(isZombie)
					{
						_tid = _hc.uid == lookUid ? 1 : 2;

					}
					else
					{
						_tid = _hc.isZombie ? 2 : 1;

					}
				}

				_teamCntList[_tid] = _teamCntList.ContainsKey(_tid) ? _teamCntList[_tid] + 1 : 1;
				Debug.Log("tid" + _tid + "teamlist[tid]" + _teamCntList[_tid]);
				string _yName = "Image_y" + _tid + "_" + _teamCntList[_tid];
				_go.transform.Find(_yName).gameObject.SetActive(true);

				// A new BaseUserItem component is added to the slot each time this runs.
				_go.transform.Find(_yName).gameObject.AddComponent<BaseUserItem>().updateData(new BaseUserItemVo(_co));

				_go.transform.Find(_yName + "/Text2").GetComponent<UILabel>().text = string.Empty + _hc.killNum;
				_go.transform.Find(_yName + "/Text3").GetComponent<UILabel>().text = string.Empty + _hc.prisonerNum;

                // The viewer's row gets the highlight sprite, orange Text2/Text3 and no add-friend
                // button. Other rows get blue text.
                if (_hc.uid == lookUid)
                {
                    _go.transform.Find(_yName).GetComponent<UISprite>().spriteName = "battleResult/result_icon6";
                    for (int j = 2; j < 4; j++)
                    {
                        _go.transform.Find(_yName + "/Text" + j).GetComponent<UILabel>().color = new Color(228f / 255f, 75f / 255f, 0f / 255f);
                    }

                    _go.transform.Find(_yName + "/Button_addfriend").gameObject.SetActive(false);
                }
                else
                {
                    _go.transform.Find(_yName).GetComponent<UISprite>().spriteName = "battleResult/icon_empty";
                    for (int j = 2; j < 4; j++)
                    {
                        _go.transform.Find(_yName + "/Text" + j).GetComponent<UILabel>().color = new Color(21f / 255f, 98f / 255f, 189f / 255f);
                    }

                    // Existing friends get the already-followed button sprite. Others get a click
                    // handler; it captures the loop-local _hc, so each button sends its own uid.
                    if (Model.friendVo.isYouFriend(_hc.uid))
                    {
                        _go.transform.Find(_yName + "/Button_addfriend/bg").GetComponent<UISprite>().spriteName = "battleResult/icon_gz2";
                    }
                    else
                    {
                        UIEventListener.Get(_go.transform.Find(_yName + "/Button_addfriend").gameObject).onClick = (GameObject go) =>
                        {
                            sendAddFriend(_hc.uid);
                        };
                    }
                }

                // Add-friend buttons are hidden for every row outside the post-battle flow.
                if (!isBattleBack)
                {
                    _go.transform.Find(_yName + "/Button_addfriend").gameObject.SetActive(false);
                }

				// Reads Constant.battleType, not the battleType field, to show the zombie/human
				// label.
				if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
				{
					_go.transform.Find(_yName + "/labIcon").gameObject.SetActive(false);
				}
				else
				{
					_go.transform.Find(_yName + "/labIcon").gameObject.SetActive(true);
					_go.transform.Find(_yName + "/labIcon").GetComponent<UILabel>().text = _hc.isZombie ? "僵尸" : "人类";
				}
            }
        }
        // The first separator line shows for two or more teams and the second for three or more;
        // zombie mode always shows both.
        if (nowBattleTeamNum > 1 || battleType == BATTLE_TYPE.ZOMBIE)
        {
            transform.Find("Image_middle/Image_line_di1").gameObject.SetActive(true);
        }
        if (nowBattleTeamNum > 2 || battleType == BATTLE_TYPE.ZOMBIE)
        {
            transform.Find("Image_middle/Image_line_di2").gameObject.SetActive(true);
        }


        // Binds the exp/coin panels of this layout; reloadExpAndCoin and Update read them.
        Image_down1 = transform.Find("Image_middle/Image_down1").gameObject;
        Image_down2 = transform.Find("Image_middle/Image_down2").gameObject;

        reloadExpAndCoin();
    }

    public void reloadMiddleUi2()
    {
        Debug.Log("reloadMiddleUi2");
        gameObject.SetActive(true);

        // Only map ids 1 and 3 have their own background; any other id uses 3.
        int _mapIdNoLimit = individualBattleRecord.mapId == 1 || individualBattleRecord.mapId == 3 ? individualBattleRecord.mapId : 3;
        transform.Find("Image_left_bg").GetComponent<UISprite>().spriteName = "battleResult/result2_icon_left1_m" + _mapIdNoLimit;

        GameObject _go = transform.Find("Image_left_bg/ImageContent").gameObject;

        // Loops over the configured player slots. Each record goes to the slot named by its
        // teamRank, not by i, while slots past the record count are hidden by index along with
        // Image_middle{i+1}.
        for (int i = 0; i < BaseData.OpenBaseMap[(int)battleType].PeoNum; i++)
        {          
            if (battleRecordList.Count > i)
            {
                 BattleRecordUser _hc = battleRecordList[i];
                int _rank = _hc.teamRank;

                _go.transform.Find("Image_y" + _rank + "/Text3").GetComponent<UILabel>().text = string.Empty + _hc.getToolNum;
                _go.transform.Find("Image_y" + _rank + "/Text4").GetComponent<UILabel>().text = string.Empty + _hc.killNum;
                _go.transform.Find("Image_y" + _rank + "/Text5").GetComponent<UILabel>().text = string.Empty + _hc.prisonerNum;

                CommonUser _co = new CommonUser();
                _co.headBoxId = 1;
                _co.headImage = _hc.headImage;
                _co.level = 1;
                _co.headImage = _hc.headImage;
                _co.name = _hc.name;
                _co.vipLevel = 1;

                    _go.transform.Find("Image_y" + _rank).gameObject.AddComponent<BaseUserItem>().updateData(new BaseUserItemVo(_co));

                    if (_hc.uid == lookUid)
                    {
						// Keeps the viewer's rank for the rank text, the description and
						// createRole.
						resultRank = _hc.teamRank;
                        transform.Find("Text_maxName").GetComponent<UILabel>().text = _hc.name;
                        _go.transform.Find("Image_y" + _rank).GetComponent<UISprite>().spriteName = "battleResult/result_icon6";

                        _go.transform.Find("Image_y" + _rank + "/Button_addfriend").gameObject.SetActive(false);
                    }
                    else
                    {
                        _go.transform.Find("Image_y" + _rank).GetComponent<UISprite>().spriteName = "battleResult/icon_empty";

                        if (Model.friendVo.isYouFriend(_hc.uid))
                        {
                            _go.transform.Find("Image_y" + _rank + "/Button_addfriend/bg").GetComponent<UISprite>().spriteName = "battleResult/icon_gz2";
                        }
                        else
                        {
                            UIEventListener.Get(_go.transform.Find("Image_y" + _rank + "/Button_addfriend").gameObject).onClick = (GameObject go) =>
                            {
                                sendAddFriend(_hc.uid);
                            };
                        }
                    }
                    if (!isBattleBack)
                    {
                        _go.transform.Find("Image_y" + _rank + "/Button_addfriend").gameObject.SetActive(false);
                    }
                
            }
            else
            {
                _go.transform.Find("Image_y" + (i + 1)).gameObject.SetActive(false);

                transform.Find("Image_middle" + (i + 1)).gameObject.SetActive(false);
            }
        }

		// Players per team by integer division, e.g. 6 players in 2 teams gives 3, shown as "/3"
		// after the viewer's rank.
		int _maxPMnum = nowBattlePeoNum / nowBattleTeamNum;
		int _maxPMnum1 = resultRank;
		transform.Find("Text_maxPM1").GetComponent<UILabel>().text = "第" + _maxPMnum1;
		transform.Find("Text_maxPM2").GetComponent<UILabel>().text = "/" + _maxPMnum;

        // Description comes from error table key 10001 for rank 1 and 10002 otherwise, only when
        // both keys exist.
        if (BaseData.ErrorBaseMap.ContainsKey(10001) && BaseData.ErrorBaseMap.ContainsKey(10002))
        transform.Find("Text_maxby").GetComponent<UILabel>().text = _maxPMnum1 == 1 ? BaseData.ErrorBaseMap[10001].Desc : BaseData.ErrorBaseMap[10002].Desc;

        createRole(_maxPMnum1);

        // Binds this layout's exp/coin panels before the bars are filled.
        Image_down1 = transform.Find("Image_left_bg/Image_down1").gameObject;
        Image_down2 = transform.Find("Image_left_bg/Image_down2").gameObject;

        reloadExpAndCoin();
    }

    public void createRole(int rank)
    {
        // After a battle the id comes from the live hero. Otherwise it comes from the record's
        // skinId, or from getRoleAniToId(1, 1) when there is no record.
        int _aniId = isBattleBack ? HeroManger.Instance.getMyHeroAniId() :
            individualBattleRecord != null ? Constant.getRoleAniToId(individualBattleRecord.skinId, 1) : Constant.getRoleAniToId(1, 1);

        // The id packs role and skin. If roleSeed were 100, id 305 gives role 3, skin 5 and asset
        // "skeleton_role3_5".
        int _roleId = (int)Math.Floor((double)(_aniId / Constant.roleSeed));
        int _skinId = _aniId % Constant.roleSeed;

        string _skeletonName = "skeleton_role" + _roleId + "_" + _skinId;
        GameObject _spine = View.ui.getSpineAsset(_skeletonName, "role");

        // Without a Spine asset, an Animator controller plays on Image_role: id 17 for rank 1 or
        // the versus-all modes, otherwise id 4 with the image moved up.
        if (_spine == null)
        {
            RuntimeAnimatorController _clip = null;
            if (rank == 1 || battleType == BATTLE_TYPE.ONE_VS_ALL || battleType == BATTLE_TYPE.TWO_VS_ALL)
            {
                _clip = Utils.getHeroIdleBytyId(_aniId, 17);
            }
            else
            {
                _clip = Utils.getHeroIdleBytyId(_aniId, 4);
                transform.Find("Image_left_bg/Image/Image_role").GetComponent<RectTransform>().localPosition = new Vector2(0, 10);
            }
           
            if(_clip != null)
                transform.Find("Image_left_bg/Image/Image_role").GetComponent<Animator>().runtimeAnimatorController = _clip;


        }
        else
        {
            // A Spine asset is instantiated under the panel, scaled to UI size, moved to the ui
            // layer, reset to setup pose and looped on "victory", and the fallback image is
            // hidden.
            GameObject obj = (GameObject)GameObject.Instantiate(_spine, new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
            obj.transform.parent = transform.Find("Image_left_bg/Image");
            obj.transform.localPosition = new Vector3(0, -60);
            obj.transform.localScale = new Vector3(100, 100);
            obj.name = _skeletonName;

            LoadUtils.setChildrenLayer(obj.transform, LayerMask.NameToLayer("ui"));


            SkeletonAnimation _skeletonAnimation = obj.GetComponent<SkeletonAnimation>();
            _skeletonAnimation.skeleton.SetToSetupPose();
            _skeletonAnimation.state.ClearTracks();

            _skeletonAnimation.state.SetAnimation(0, "victory", true);

            transform.Find("Image_left_bg/Image/Image_role").gameObject.SetActive(false);
        }


    }

    IEnumerator createHua()
    {
        Debug.Log("createHua1");
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Shows action1 after 0.5 s and places one pooled "hua" effect. After 1 s more it hides
    /// action1 and places a second one further left. sortingOrder 20000 draws them above the panel.
    /// </summary>
    IEnumerator createAction()
    {
        transform.Find("action1").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        transform.Find("action1").gameObject.SetActive(true);

        GameObject _go = PoolManager.Instance.GetObj("hua", "prefabs");
        Utils.setParent(_go, gameObject);
        _go.name = "hua1";
        _go.GetComponent<RectTransform>().localPosition = new Vector2(-300, 120);
        _go.GetComponent<RectTransform>().localScale = new Vector3(100f, 100f, 100f);
        _go.GetComponent<SpriteRenderer>().sortingOrder = 20000;  
        _go.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset("hua");

        yield return new WaitForSeconds(1f);

        transform.Find("action1").gameObject.SetActive(false);

        GameObject _go2 = PoolManager.Instance.GetObj("hua", "prefabs");
        Utils.setParent(_go2, gameObject);
        _go2.name = "hua2";
        _go2.GetComponent<RectTransform>().localPosition = new Vector2(-460, 120);
        _go2.GetComponent<RectTransform>().localScale = new Vector3(100f, 100f, 100f);
        _go2.GetComponent<SpriteRenderer>().sortingOrder = 20000;
        _go2.GetComponent<Animator>().runtimeAnimatorController = View.ui.getEffectAsset("hua");

    }

    public void reloadExpAndCoin()
    {
        // Without a record, level 1 and 0 exp are shown. An Exp of -1 in the level table means top
        // level: max-level text and a full bar.
        int _currentExp = individualBattleRecord == null ? 0 : individualBattleRecord.totalExp;
        int _maxExp = BaseData.ExpBaseMap[individualBattleRecord == null ? 1 : individualBattleRecord.level].Exp;
        string _lvTxt = _maxExp == -1 ? "已达最高级" : "等级" + (individualBattleRecord == null ? 1 : individualBattleRecord.level);
        // Otherwise fill = totalExp / next level's Exp, e.g. 150 / 300 = 0.5.
        float percent = _maxExp == -1 ? 1f : (float)_currentExp / (float)_maxExp;
        // With exp gained and not at top level, the bar starts at 0 and Update fills it to
        // percent; in other cases it is set directly.
        if (individualBattleRecord != null && individualBattleRecord.exp != 0 && _maxExp != -1)
        {
            mPercent1 = percent;

        }
        Image_down1.transform.Find("Scrollbar/Text").GetComponent<UILabel>().text = _lvTxt;
        Image_down1.transform.Find("Text_add").GetComponent<UILabel>().text = "+" + scrollNumVal1;

        Image_down1.transform.Find("Scrollbar").GetComponent<UIProgressBar>().value = mPercent1 > 0 ? 0 : percent;


        // Coin bar compares this week's total with the weekly limit.
        int _currentExp2 = individualBattleRecord == null ? 0 : individualBattleRecord.weekTotalCoin;
        int _maxExp2 = individualBattleRecord == null ? 0 : individualBattleRecord.weekLimitCoin;

        Debug.Log("currentExp2currentExp2currentExp2 " + _currentExp2 + " maxExp2" + _maxExp2 +
                 " Model.userVo.commonUser.vipLevel" + Model.userVo.commonUser.vipLevel + " weekLimitCoin" + _maxExp2);
        Debug.Log("BaseData.VIPFelfareBaseMap[Model.userVo.commonUser.vipLevel].CoinNum " + BaseData.VIPFelfareBaseMap[Model.userVo.commonUser.vipLevel].CoinNum);

        string _lvTxt2 = string.Format("{0}/{1}", _currentExp2, _maxExp2);
        // At or over the limit the bar is full, so a 0/0 week shows 1 and is never divided. 40/200
        // gives 0.2.
        float percent2 = _currentExp2 >= _maxExp2 ? 1f : (float)_currentExp2 / (float)_maxExp2;
        if (individualBattleRecord != null && individualBattleRecord.coin != 0)
        {
            mPercent2 = percent2;

        }
        Image_down2.transform.Find("Scrollbar/Text").GetComponent<UILabel>().text = _lvTxt2;
        Image_down2.transform.Find("Text_add").GetComponent<UILabel>().text = "+" + scrollNumVal2;
        Image_down2.transform.Find("Scrollbar").GetComponent<UIProgressBar>().value = mPercent2 > 0 ? 0 : percent2;

        // Starts the "+N" count-up in Update; Image_down1 and Image_down2 must already be set.
        startNumScroll = true;

        Debug.Log("percent" + percent + " percent2" + percent2);
    }

    /// <summary>
    /// Adds 0.01 per frame from 0, so a 0.5 target takes about 50 frames. On reaching the target it
    /// clamps to it and zeroes mPercent1, which stops Update from calling this.
    /// </summary>
    public void scrollPercent1()
    {
        GameObject _obj = Image_down1.transform.Find("Scrollbar").gameObject;
        if (_obj == null)
        {
            return;
        }

        _obj.GetComponent<UIProgressBar>().value += 0.01f;

        if (_obj.GetComponent<UIProgressBar>().value >= mPercent1)
        {
            _obj.GetComponent<UIProgressBar>().value = mPercent1;
            mPercent1 = 0;
        }


    }
    /// <summary>
    /// Same fill animation for the coin bar, driven by mPercent2.
    /// </summary>
    public void scrollPercent2()
    {
        GameObject _obj = Image_down2.transform.Find("Scrollbar").gameObject;

        _obj.GetComponent<UIProgressBar>().value += 0.01f;

        if (_obj.GetComponent<UIProgressBar>().value >= mPercent2)
        {
            _obj.GetComponent<UIProgressBar>().value = mPercent2;
            mPercent2 = 0;
        }



    }

    /// <summary>
    /// Removes the whole result panel, including spawned effects parented to it.
    /// </summary>
    public void destory()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// A win on a ranked map opens the pooled "battleResult3" panel under the UI root. Otherwise
    /// cancelMain(1) is called. Destroy takes effect after the frame, so the rest of the method
    /// still runs.
    /// </summary>
    public void backBattle1(GameObject go)
    {
        Debug.Log("backBattle1");
        if (resultLayer == (int)BattleResultKind.RESULT_WIN && BaseData.OpenBaseMap[(int)battleType].IsRank == 1)
        {
            destory();
            GameObject _go = PoolManager.Instance.GetObj("battleResult3", "prefabs");
            Utils.setParent(_go, View.ui.uiParent);
        }
        else
        {
            destory();
            BattleResultData.Instance.cancelMain(1);
        }
        
    }

    /// <summary>
    /// Closes the panel and calls cancelMain with 2, the other return path.
    /// </summary>
    public void backBattle2(GameObject go)
    {
        Debug.Log("backBattle2");
        destory();
        BattleResultData.Instance.cancelMain(2);
    }

    /// <summary>
    /// Cancel button outside the post-battle flow; it only closes the panel.
    /// </summary>
    public void backBattle3(GameObject go)
    {
        Debug.Log("backBattle3");
        destory();
    }
}
