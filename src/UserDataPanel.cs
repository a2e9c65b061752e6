/*
 * Shows a player profile screen built from Proxy.userProxy.userInfoBaseResponse: avatar and model
 * items, text stats, and a grid of battle-mode entries inside a collapsible achievement section.
 * init binds child widgets and click handlers, and the isInit guard keeps it to one run even
 * though Awake and show both call it. show hides the sub-panels (head, name change, frame,
 * description), opening the head panel only when Proxy.userProxy.showHead is set, and then redraw
 * refreshes every part. The up and down buttons play a slide tween and set currentState, and the
 * tween's finish callback applies the matching clip region and background height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class UserDataPanel : MonoBehaviour
{
    //头像
    public UserDataDetailItem userDataDetailItem;
    public UserDataShowItem userDataShowItem;
    //头像界面
    public UserHeadPanel userHeadPanel;
    public UserChangeNamePanel userChangeNamePanel;
    public UserHeadBgPanel userHeadBgPanel;
    public UserHeadDescPanel userHeadDescPanel;
    //资料
    public UILabel labGameTime;
    public UILabel labGameCount;
    public UILabel labArmy;
    public UILabel labServer;
    public UILabel labUID;
    public UILabel labMaxRank;
    //按钮
    public GameObject btnChangeName;
    public GameObject btnHead;
    public GameObject btnExchange;
    public GameObject btnHeadBg;
    public GameObject btnCopy;
    //成就
    public GameObject arrow;
    public GameObject btnDown;
    public GameObject btnUp;
    public DataGroup dataGrid;
    public ScrollViewReset dataItems;
    public UISprite bgAchievement;
    public UISprite bgData;
    public TweenPosition achievement;
    /// <summary>
    /// Backs dataGrid: redrawDataGrid clears and refills this same instance, then calls flushData.
    /// </summary>
    public List<UserDataItemVo> dataList = new List<UserDataItemVo>();
    /// <summary>
    /// Fixed order of battle modes shown in the grid, one entry each; its eight entries give two
    /// rows of four in redrawDataGrid.
    /// </summary>
    private List<BATTLE_TYPE> showTypes = new List<BATTLE_TYPE>
    {
        BATTLE_TYPE.ONE_VS_ALL,
        BATTLE_TYPE.GRAB_BALL,
        BATTLE_TYPE.ONE_VS_ONE,
        BATTLE_TYPE.TWO_VS_TWO,
        BATTLE_TYPE.Unlimit,
        BATTLE_TYPE.BOMB,
        BATTLE_TYPE.FOOTBALL,
        BATTLE_TYPE.ZOMBIE,
    };
    /// <summary>
    /// Set by the last up or down click; it is only read when the achievement tween finishes.
    /// </summary>
    private UserDataAchievementState currentState;
    /// <summary>
    /// Guards init so widget binding and listener registration run once, whether Awake or show
    /// calls it first.
    /// </summary>
    private bool isInit;
    private UIState uiState;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        uiState = GetComponent<UIState>();
        Utils.addUIItemComponent(this, new string[]
        {
            "userDataShowItem",
            "userHeadPanel",
            "userChangeNamePanel",
            "userHeadBgPanel",
            "userDataDetailItem",
            "userHeadDescPanel",
        });
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labUID"
        }, "data/uid");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labServer"
        }, "data/server");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labGameTime"
        }, "data/gameTime");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labGameCount"
        }, "data/gameCount");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labMaxRank",
        }, "data/maxRank");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "labArmy"
        }, "data/army");

        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnHeadBg",
            "btnHead",
            "btnChangeName"
        }, "btn");

        Utils.setUiItemWithSameName(this, new string[]
        {
            "dataGrid",
            "bgData"
        }, "achievement/dataItems");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "arrow",
            "achievement"
        });
        Utils.setUiItemWithSameName(this, new string[]
        {
            "dataItems",
            "btnUp",
            "bgAchievement",
            "btnDown"
        }, "achievement");
        // Hands dataList to the grid with UserDataItem as the item type; later redraws change the
        // list contents, not the reference.
        dataGrid.init(dataList, typeof(UserDataItem));

        // The layout is applied when the slide tween finishes, not on click, so the clip region
        // and background change only after the movement ends.
        EventDelegate.Add(achievement.onFinished, new EventDelegate.Callback(onInfoFinish));
        UIEventListener.Get(btnUp).onClick = onClickUp;
        UIEventListener.Get(btnDown).onClick = onClickDown;
        UIEventListener.Get(btnHeadBg).onClick = onClickHeadBg;
        UIEventListener.Get(btnHead).onClick = onClickHead;
        UIEventListener.Get(btnChangeName).onClick = onClickChangeName;
    }
    /// <summary>
    /// Expands the achievement section: plays the tween forward and records normal, which the
    /// finish callback turns into the taller layout.
    /// </summary>
    private void onClickUp(GameObject go)
    {
        achievement.PlayForward();
        currentState = UserDataAchievementState.normal;
    }
    /// <summary>
    /// Collapses the section: plays the tween in reverse and records simple for the shorter layout.
    /// </summary>
    private void onClickDown(GameObject go)
    {
        achievement.PlayReverse();
        currentState = UserDataAchievementState.simple;
    }
    private void onClickHeadBg(GameObject go)
    {
        userHeadBgPanel.show();
    }
    private void onClickHead(GameObject go)
    {
        userHeadPanel.show();
    }
    private void onClickChangeName(GameObject go)
    {
        userChangeNamePanel.show();
    }
    private void onInfoFinish()
    {
        redrawAchievementState();
    }
    // Use this for initialization
    void Awake()
    {
        init();
    }
    public void show()
    {
        // init runs before activation because show can be called while the object is still
        // inactive, before Unity has run its Awake.
        init();
        gameObject.SetActive(true);
        // Disabling the tween keeps it from playing on open; only the up and down buttons start
        // it.
        achievement.enabled = false;
        // showHead is a one-shot request: it opens the head panel once and is cleared, so the next
        // show starts with that panel hidden.
        if (Proxy.userProxy.showHead)
        {
            userHeadPanel.show();
            Proxy.userProxy.showHead = false;
        }
        else
        {
            userHeadPanel.hide();
        }
        userHeadDescPanel.hide();
        userChangeNamePanel.hide();
        userHeadBgPanel.hide();
        redraw();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// redrawState does not depend on the response; the other four each return early while
    /// userInfoBaseResponse is null, leaving their widgets as they were.
    /// </summary>
    public void redraw()
    {
        redrawState();
        redrawUserItem();
        redrawShowItem();
        redrawUserInfo();
        redrawDataGrid();
    }
    private void redrawState()
    {
        // Compares the viewed uid in the proxy with the local player's uid; the enum name, self or
        // other, is used as the UIState state name.
        UserDataState state = Proxy.userProxy.uid.Equals(Model.userVo.uid) ? UserDataState.self : UserDataState.other;
        uiState.ChangeToState(state.ToString());
    }
    private void redrawAchievementState()
    {
        // These defaults apply to any state other than simple and normal: a zero clip region,
        // background height 0, and the up button shown.
        bool isShowBtnDown = false;
        Vector4 panelBaseClipRegion = Vector4.zero;
        int bgHeight = 0;
        Vector3 position = Vector3.zero;
        switch (currentState)
        {
            // Collapsed: the clip region is 926 wide by 200 high, centred at y -151.4, and the
            // background is 256 high.
            case UserDataAchievementState.simple:
                isShowBtnDown = false;
                panelBaseClipRegion = new Vector4(0, -151.4f, 926, 200);
                bgHeight = 256;
                break;
            // Expanded: the clip region is 926 by 504.6, centred at y -303, and the background is
            // 565 high.
            case UserDataAchievementState.normal:
                isShowBtnDown = true;
                panelBaseClipRegion = new Vector4(0, -303, 926, 504.6f);
                bgHeight = 565;
                break;
            default:
                break;
        }
        // Exactly one of the two buttons is visible: down while expanded, up while collapsed.
        btnDown.SetActive(isShowBtnDown);
        btnUp.SetActive(!isShowBtnDown);

        UIPanel panel = dataItems.GetComponent<UIPanel>();
        panel.baseClipRegion = panelBaseClipRegion;

        bgAchievement.height = bgHeight;

        // Scroll is reset after the clip region changes so the content lines up with the new
        // viewport.
        dataItems.resetPosition();
    }
    public void redrawUserItem()
    {
        // Skips the update when no user info has arrived, leaving the item as it was.
        UserInfoBaseResponse response = Proxy.userProxy.userInfoBaseResponse;
        if (response == null)
        {
            return;
        }
        userDataDetailItem.updateData(new UserDataDetailItemVo(response));
    }
    public void redrawShowItem()
    {
        UserInfoBaseResponse response = Proxy.userProxy.userInfoBaseResponse;
        if (response == null)
        {
            return;
        }
        userDataShowItem.updateData(new UserDataShowItemVo(response));
    }
    private void redrawUserInfo()
    {
        UserInfoBaseResponse response = Proxy.userProxy.userInfoBaseResponse;
        if (response == null)
        {
            return;
        }
        // A maxRankId missing from the table gives null here, which shows as 无 below.
        MAxRankBaseVo maxRankBaseVo = BaseData.MAxRankBaseMap.ContainsKey(response.maxRankId) ? BaseData.MAxRankBaseMap[response.maxRankId] : null;
        labServer.text = response.serverName;
        labUID.text = response.uid;
        // Divides the value by 3600 and keeps one decimal: 5400 becomes 1.5, followed by the 小时
        // suffix.
        labGameTime.text = string.Format("{0:0.0}小时", response.gameTime / 3600f);
        labGameCount.text = response.allBattleNum.ToString();
        // A null or empty army name shows 无.
        labArmy.text = string.IsNullOrEmpty(response.armyName) ? "无" : response.armyName;
        labMaxRank.text = maxRankBaseVo == null ? "无" : maxRankBaseVo.Name;
    }
    private void redrawDataGrid()
    {
        UserInfoBaseResponse response = Proxy.userProxy.userInfoBaseResponse;
        // battleInfo must be present, although the entries below are built only from showTypes.
        if (response == null || response.battleInfo == null)
        {
            return;
        }
        dataList.Clear();
        for (int i = 0; i < showTypes.Count; i++)
        {
            BATTLE_TYPE type = showTypes[i];
            dataList.Add(new UserDataItemVo(type));
        }
        dataGrid.flushData();
        // Adds one 300-high row for every four entries, rounding up: 8 entries give 7 / 4 + 1 = 2
        // rows, so height 600, and 4 entries give 300.
        bgData.height = 300 * ((dataList.Count - 1) / 4 + 1);
        // Scroll is reset after the content height changes.
        dataItems.resetPosition();
    }
}
