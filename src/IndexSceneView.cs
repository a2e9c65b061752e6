/*
 * Drives the main city screen: showing it refreshes the child panels, fills a four-entry battle
 * model grid, places guide pointers on that grid and sets the tip and red-dot markers. Hiding it
 * closes the side panels and interrupts the grid guides. Awake binds the fields to child objects
 * by name and registers listeners, so it has to run before show. The friend marker merges two
 * event flags, and a notice message drives a separate friend-apply marker. When Model.isFcm is
 * set, an online timer counts up locally each second.
 */
using protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城
/// </summary>
public class IndexSceneView : ModuleBaseView
{
    public IndexSceneMyUserItem indexSceneMyUserItem;
    public IndexSceneChatPanel indexSceneChatPanel;
    public IndexSceneHornPanel indexSceneHornPanel;
    public IndexSceneChatTipPanel indexSceneChatTipPanel;
    public IndexSceneBroadNormalPanel indexSceneBroadNormalPanel;
    public IndexSceneBroadSystemPanel indexSceneBroadSystemPanel;

    /// <summary>
    /// Backing list for modelGrid. redrawModelGrid refills it in a fixed order, and initGuide
    /// relies on that order when it reads views[0] and views[3].
    /// </summary>
    public List<IndexSceneModelItemVo> modelList = new List<IndexSceneModelItemVo>();
    public DataGroup modelGrid;
    public UILabel labOnlineDuration;
    public GameObject friend;
    public GameObject mailRed;
    public GameObject achievementRed;
    public GameObject taskDailyRed;
    public GameObject signRed;
    public GameObject activityRed;
    public GameObject newTip;
    public GameObject moreTip;
    public GameObject propTip;
    public GameObject labTip;
    public GameObject btnProject;
    public GameObject friendTip;
    public GameObject friendTip2;
    public GameObject WDRed;
    public GameObject battle;
    /// <summary>
    /// Makes the friend list request go out only on the first show of this instance.
    /// </summary>
    private bool isSend = false;
    /// <summary>
    /// The last value from each of the two friend events. friendTip stays lit while either one is
    /// true.
    /// </summary>
    private bool isFriendMessage = false;
    private bool isFriendList = false;

    private void Awake()
    {
        // Binds the panel fields to their child components by name; these fields are used directly
        // in show and hide.
        Utils.addUIItemComponent(this, new string[] {
            "indexSceneMyUserItem",
            "indexSceneFirstRechargePanel",
            "indexSceneChatPanel",
            "indexSceneHornPanel",
            "indexSceneChatTipPanel",
            "indexSceneBroadNormalPanel",
            "indexSceneBroadSystemPanel"
        });
        // Binds fields to same-named children. Later calls pass a parent path, so a red dot is
        // found under its button, for example mailRed under normalBtnGrid/mail.
        Utils.setUiItemWithSameName(this, new string[] {
            "labOnlineDuration", "labTip", "friend",
            "modelGrid", "newTip", "moreTip", "propTip",
            "btnProject"
        });
        Utils.setUiItemWithSameName(this, new string[] { "achievementRed" }, "normalBtnGrid/achievement");
        Utils.setUiItemWithSameName(this, new string[] { "mailRed" }, "normalBtnGrid/mail");
        Utils.setUiItemWithSameName(this, new string[] { "friendTip", "friendTip2" }, "friend");
        Utils.setUiItemWithSameName(this, new string[] { "taskDailyRed" }, "activityBtnGrid/daily");
        Utils.setUiItemWithSameName(this, new string[] { "signRed" }, "activityBtnGrid/sign");
        Utils.setUiItemWithSameName(this, new string[] { "activityRed" }, "activityBtnGrid/activity");
        Utils.setUiItemWithSameName(this, new string[] { "WDRed" }, "activityBtnGrid/weDuan");
        Utils.setUiItemWithSameName(this, new string[] { "battle" }, "functionBtnGrid");

        // The grid makes one IndexSceneModelItem view per entry of modelList. redrawModelGrid then
        // refreshes it through flushData.
        modelGrid.init(modelList, typeof(IndexSceneModelItem));
        // Clicking anywhere on the view's own object closes the chat tip panel.
        UIEventListener.Get(gameObject).onClick = onClickItem;
        UIEventListener.Get(friend).onClick = onClickFriend;
        UIEventListener.Get(btnProject).onClick = onClickProject;

        // RedTipManager then controls the visibility of these dots by notice key. The activity dot
        // is registered the same way at the end of Awake.
        RedTipManager.setView(NOTICE_KEY.MAIL, mailRed);
        RedTipManager.setView(NOTICE_KEY.ACHIEVEMENT, achievementRed);
        RedTipManager.setView(NOTICE_KEY.TASK_DAILY, taskDailyRed);
        RedTipManager.setView(NOTICE_KEY.SIGN, signRed);

        MsgManager.Instance.addEventListener(MSG.Notice, new VelvitroEvent(onNoticSet));

        Model.eventManager.addEventListener(BaseEvent.FriendTipRedFriendList, new VelvitroEvent(onFriendList));

        Model.eventManager.addEventListener(BaseEvent.FriendTipRedMessage, new VelvitroEvent(onFriendMessage));

        RedTipManager.setView(NOTICE_KEY.ACTION, activityRed);
    }

    void onNoticSet(GameEventArgs e)
    {
        // Only the FRIEND_APPLY entry is read. If a notice list has no such entry, friendTip2
        // keeps its current state.
        NoticeResponse response = (e.data as Message).response.noticeResponse;
        if (response.commonNoticeList.Find(x => x.noticeKey == NOTICE_KEY.FRIEND_APPLY) != null)
        {
            friendTip2.SetActive(response.commonNoticeList.Find(x => x.noticeKey == NOTICE_KEY.FRIEND_APPLY).state);
        }
    }

    void onFriendMessage(GameEventArgs e)
    {
        // The event data must be a boxed bool, or the cast throws.
        isFriendMessage = (bool)e.data;
        friendTip.SetActive(isFriendList || isFriendMessage);
    }

    void onFriendList(GameEventArgs e)
    {
        isFriendList = (bool)e.data;
        friendTip.SetActive(isFriendList || isFriendMessage);
    }

    private void onClickFriend(GameObject go)
    {
        Proxy.friendTipProxy.view.move();
    }

    private void onClickItem(GameObject go)
    {
        indexSceneChatTipPanel.hide();
    }

    private void onClickProject(GameObject go)
    {
        Proxy.projectTipProxy.show();
    }

    /// <summary>
    /// Order matters here: child panels are reset first, then the FCM widgets are set, then redraw
    /// fills the grid that initGuide reads.
    /// </summary>
    public override void show()
    {
        base.show();
        if (!isSend)
        {
            // The request goes out once per instance. Later shows reuse whatever the friend events
            // have set.
            new BaseRqst(protocol.MSG.FriendList).send();
            isSend = true;
        }
        Proxy.friendTipProxy.show();
        indexSceneMyUserItem.updateData(new IndexSceneMyUserItemVo());
        Proxy.userMoneyProxy.show();
        indexSceneChatPanel.show();
        indexSceneHornPanel.hide();
        indexSceneChatTipPanel.hide();
        indexSceneBroadNormalPanel.hide();
        indexSceneBroadSystemPanel.hide();
        Proxy.indexSceneProxy.showBroadSystem();
        initNewTip();
        initFirstRecharge();

        // FCM mode shows the project button, the tip label and the duration label, and starts the
        // timer. Otherwise all three are hidden.
        if (Model.isFcm)
        {
            btnProject.SetActive(true);
            labTip.SetActive(true);
            labOnlineDuration.gameObject.SetActive(true);
            initOnlineDuration();
        }
        else
        {
            btnProject.SetActive(false);
            labTip.SetActive(false);
            labOnlineDuration.gameObject.SetActive(false);
        }
        redraw();
        // After redraw, which fills the model grid that the guide pointers are placed on.
        initGuide();
    }

    public override void hide()
    {
        base.hide();
        Proxy.userMoneyProxy.hide();
        Proxy.friendTipProxy.hide();
        indexSceneBroadSystemPanel.hide();
        indexSceneBroadNormalPanel.hide();
        // Interrupts the two guides that initGuide may have started on the model grid, whether
        // they are running or not.
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, Proxy.guideProxy.getGuideId(BATTLE_TYPE.GRAB_BALL)));
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, Proxy.guideProxy.getGuideId(BATTLE_TYPE.ONE_VS_ONE)));
    }

    private void initNewTip()
    {
        // The tip shows if the proxy asks for it, or for players below level 3 while the prop
        // guide is off. For example, at level 2 with showNewTip false and the prop guide off, the
        // tip is visible.
        newTip.SetActive(Proxy.indexSceneProxy.showNewTip() || (Model.userVo.commonUser.level < 3 && !Proxy.guideProxy.showPropGuide()));
        // In that level-2 case force ends up false, so the tip's colliders are disabled. They are
        // enabled only when showNewTip is true and guide 1 is forced.
        bool force = Proxy.guideProxy.getForce(1);
        if (!Proxy.indexSceneProxy.showNewTip())
        {
            force = false;
        }
        BoxCollider[] components = newTip.GetComponents<BoxCollider>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].enabled = force;
        }
    }

    private void initFirstRecharge()
    {
        CommonFirstRecharge commonFirstRecharge = Proxy.indexSceneProxy.commonFirstRecharge;
        if ((commonFirstRecharge.isFirstRecharge && commonFirstRecharge.giftIndex == 0))
        {
        }
    }

    private void initGuide()
    {
        if (Proxy.indexSceneBattleProxy.isBattleOpen(BATTLE_TYPE.GRAB_BALL))
        {
            int guideId = Proxy.guideProxy.getGuideId(BATTLE_TYPE.GRAB_BALL);
            // Index 0 is GRAB_BALL because redrawModelGrid adds it first, so the pointer lands on
            // that model's position.
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideModelStart, new GuideModelItemVo(guideId, modelGrid.views[0].transform.position, new Vector3(0, 0, 0))));
        }

        if (Proxy.indexSceneBattleProxy.isBattleOpen(BATTLE_TYPE.ONE_VS_ONE))
        {
            int guideId = Proxy.guideProxy.getGuideId(BATTLE_TYPE.ONE_VS_ONE);
            // Index 3 is ONE_VS_ONE, the fourth entry added in redrawModelGrid. The grid needs at
            // least four views here.
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideModelStart, new GuideModelItemVo(guideId, modelGrid.views[3].transform.position, new Vector3(0, 0, 0))));
        }

        bool showTip = false;
        bool force = false;
        // Takes the first open normal battle whose guide isn't complete. moreTip is shown and its
        // colliders follow that guide's force flag; if no battle matches, the tip is hidden and
        // the colliders are disabled.
        for (int i = 0; i < Proxy.indexSceneBattleProxy.normalBattleTypes.Count; i++)
        {
            BATTLE_TYPE battleType = Proxy.indexSceneBattleProxy.normalBattleTypes[i];
            int guideId = Proxy.guideProxy.getGuideId(battleType);
            if (Proxy.indexSceneBattleProxy.isBattleOpen(battleType) && !Model.guideVo.isGuideComplete(guideId))
            {
                showTip = true;
                force = Proxy.guideProxy.getForce(guideId);
                break;
            }
        }
        moreTip.SetActive(showTip);
        BoxCollider[] components = moreTip.GetComponents<BoxCollider>();
        for (int i = 0; i < components.Length; i++)
        {
            components[i].enabled = force;
        }

        propTip.SetActive(Proxy.guideProxy.showPropGuide());
        // The prop tip is moved onto the functionBtnGrid object bound as battle.
        propTip.transform.position = battle.gameObject.transform.position;
    }

    private void OnSelected(GameObject go)
    {
        // Dispatches on the clicked child's name. Most cases open a proxy view and send the
        // matching list request; names that don't match only close the chat tip.
        switch (go.name)
        {
            case "achievement":
                Proxy.achievement2Proxy.show();
                new AchievementLevelListRqst(Model.userVo.uid).send();
                break;
            case "mail":
                Proxy.mailProxy.show();
                new BaseRqst(MSG.MailList).send();
                break;
            case "daily":// 日常任务
                Proxy.taskDailyTipProxy.show();
                new BaseRqst(MSG.TaskDailyList).send();
                break;
            case "sign":// 签到
                Proxy.signInProxy.show();
                new BaseRqst(MSG.SignList).send();
                break;
            case "weDuan":// 微端
                new BaseRqst(MSG.ClientJsonGetWeAward).send();
                break;
            case "activity":
                new BaseRqst(MSG.LimitActionList).send();
                break;//活动
            case "notice":// 公告
                break;
            case "battle":// 英雄
                Proxy.heroProxy.show(HeroStateEnum.hero);
                break;
            case "shop":// 英雄
                Proxy.heroProxy.show(HeroStateEnum.shop);
                break;
            case "family":// 公会
                new BaseRqst(MSG.ArmyInfo).send();
                break;
            case "draw": // 抽卡
                Proxy.drawProxy.show();
                break;
            case "rank": // 排行榜--第一组
                // The rank request reads these proxy fields, so they are set before it is built.
                // scrollInt 20 is passed as its last argument.
                Proxy.rankProxy.isResetPosition = true;
                Proxy.rankProxy.selectedTab = RankTabEnum.personInfo;
                Proxy.rankProxy.selectedTabSub = 1;
                Proxy.rankProxy.rankType = protocol.RANK_TYPE.VSALL;
                Proxy.rankProxy.rankSelectID = 1;
                Proxy.rankProxy.scrollInt = 20;
                new RankListRqst(Proxy.rankProxy.rankType, Proxy.rankProxy.rankSelectID, 1, Proxy.rankProxy.scrollInt).send();
                Proxy.rankProxy.show();
                View.rankView.redraw();
                break;
            default:
                break;
        }
        indexSceneChatTipPanel.hide();
    }

    public void redraw()
    {
        redrawModelGrid();
    }

    private void redrawModelGrid()
    {
        // Clearing the list first keeps exactly four entries. Their order sets the view indices
        // that initGuide uses.
        modelList.Clear();
        modelList.Add(new IndexSceneModelItemVo(BATTLE_TYPE.GRAB_BALL));
        modelList.Add(new IndexSceneModelItemVo(BATTLE_TYPE.ONE_VS_ALL));
        modelList.Add(new IndexSceneModelItemVo(BATTLE_TYPE.ALL));
        modelList.Add(new IndexSceneModelItemVo(BATTLE_TYPE.ONE_VS_ONE));
        modelGrid.flushData();
    }

    private void initOnlineDuration()
    {
        // Asks the server for the duration, then draws the current proxy value at once rather than
        // waiting for the first one-second tick.
        new BaseRqst(MSG.OnlineDuration).send();
        redrawOnlineDuration();
        StartCoroutine(delayUpdateDuration());
    }

    IEnumerator delayUpdateDuration()
    {
        // Runs until the coroutine is stopped or the object is disabled, adding one second to the
        // proxy's counter per tick.
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            Proxy.indexSceneProxy.onlineDuration++;
            redrawOnlineDuration();
        }
    }

    public void redrawOnlineDuration()
    {
        // Splits the seconds into two-digit parts. For example, 3725 seconds becomes TimeSpan
        // 1:02:05 and prints as 01, 02 and 05. The Hours part leaves out whole days.
        System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(Proxy.indexSceneProxy.onlineDuration);
        labOnlineDuration.text = string.Format("您已在线 {0:00}小时{1:00}分{2:00}秒", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }
}
