/*
 * Holds the team and matchmaking state for BattlePrepareView and reacts to server and client
 * events: team create, join, exit and list, match start and cancel, team invites and refusals, the
 * match result, battle end, team chat, and error 3000. onTeamList sorts members by tId into
 * teamUsers1 to teamUsers3. onMatchBattleInfo copies the match into Model.battleVo and Constant,
 * clears team state, enters the battle, and builds the AppDelegate team tables. changeChat
 * switches between the simple and full chat panels, and most handlers redraw the view only when it
 * is active.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

/// <summary>
/// 组队匹配场景
/// </summary>
public class BattlePrepareProxy : UIProxy<BattlePrepareView>
{
    public List<TeamUser> teamUserList;

    /// <summary>
    /// 开始匹配
    /// </summary>
    public bool isBeginMatch;

    /// <summary>
    /// 自行退出
    /// </summary>
    public bool isSelfExit;

	/// <summary>
	/// 自定义队伍id
	/// </summary>
	/// <value>The team identifier.</value>
	public long teamId;

    /// <summary>
    /// 是否已经创建队伍
    /// </summary>
    public bool isCreatTeam;
	
    /// <summary>
    /// 队长
    /// </summary>
    /// <value><c>true</c> if is leader; otherwise, <c>false</c>.</value>
	public bool isLeader;

	public int startIndex;

    /// <summary>
    /// 当前对战类型
    /// </summary>
    public BATTLE_TYPE battleType;

	/// <summary>
	/// 当前玩法组队规则 2v2 ，3v3
	/// </summary>
	/// <value>The type of the team.</value>
	public TEAM_TYPE teamType;

	/// <summary>
	/// 拷贝副本 给战斗初始化数据使用 防止 被匹配的玩家退出大厅造成的数据清除
	/// </summary>
	public List<TeamUser> teamUserListCopy;

	//遍历出每一个队伍 并将每个人的信息装入相应的队伍列表
	public List<TeamUser> teamUsers1;
	public List<TeamUser> teamUsers2;
	public List<TeamUser> teamUsers3;
    
    protected override void init()
    {
        base.init();

        MsgManager.Instance.addEventListener (MSG.TeamCreate, onTeamCreate);
        MsgManager.Instance.addEventListener (MSG.TeamExit, onTeamExit);
        MsgManager.Instance.addEventListener (MSG.TeamList, onTeamList);
        MsgManager.Instance.addEventListener (MSG.TeamBeginMatch, onTeamBeginMatch);
        MsgManager.Instance.addEventListener (MSG.TeamDelMatch, onTeamDelMatch);
        MsgManager.Instance.addEventListener (MSG.MatchBattleInfo, onMatchBattleInfo);
		MsgManager.Instance.addEventListener (MSG.TeamApply, OnSendTeamApply);
		MsgManager.Instance.addEventListener (MSG.TeamByApply, OnGetTeamApply);
		MsgManager.Instance.addEventListener (MSG.TeamByRefuse, OnGetTeamRefuse);
		MsgManager.Instance.addEventListener (MSG.TeamJoin, OnTeamJoin);
        Model.eventManager.addEventListener(BaseEvent.ChatAsyn, onChatAsyn);
        MsgManager.Instance.addEventListener(MSG.BattleEnd, onBattleEnd);
        Model.eventManager.addEventListener(BaseEvent.errorCode3000, onClientError);
    }

    /// <summary>
    /// Error 3000 drops the team-created flag and tells the view to stop waiting for team creation.
    /// </summary>
    void onClientError(GameEventArgs e)
    {
        Proxy.battlePrepareProxy.isCreatTeam = false;

        view.StopWaitForCreatTeam();
    }

	void OnTeamJoin(GameEventArgs e)
	{
		// Joining uses the team id saved by OnGetTeamApply, along with the battleType and teamType
		// that handler stored. The view is redrawn if it is open and shown otherwise.
		Proxy.battlePrepareProxy.isCreatTeam = true;
		
		Proxy.battlePrepareProxy.teamId= Proxy.teamTipProxy.teamId ;

		Model.battleVo.battleType = battleType;
		Model.battleVo.teamType = teamType;
		Proxy.friendTipProxy.setBattleWithFriend(true);
		if (view.gameObject.activeSelf ) {
			view.redraw ();
		} else {
			Proxy.battlePrepareProxy.show ();
		}
		
	}
	
	void OnGetTeamRefuse(GameEventArgs e)
	{
		var teamByRefuseResponse = (e.data as Message).response.teamByRefuseResponse;
		
		Proxy.textTipProxy.addText ("玩家"+teamByRefuseResponse.refuseName+"正忙");
		
	}
	
	void OnGetTeamApply(GameEventArgs e)
	{
		var teamByApplyResponse = (e.data as Message).response.teamByApplyResponse;
		Proxy.teamTipProxy.teamId = teamByApplyResponse.teamId;
		Proxy.teamTipProxy.applyUid = teamByApplyResponse.uid;
		Proxy.teamTipProxy.playerInviteName = teamByApplyResponse.name;
		Proxy.teamTipProxy.headImage = teamByApplyResponse.headImage;
		Proxy.teamTipProxy.headBoxId = teamByApplyResponse.headBoxId;
		Proxy.teamTipProxy.vipLevel = teamByApplyResponse.vipLevel;
        // Kept in this proxy until OnTeamJoin copies them into Model.battleVo.
        battleType = teamByApplyResponse.battleType;
        teamType = teamByApplyResponse.teamType;
        
		Proxy.teamTipProxy.show ();

        Debug.Log("执行队伍请求");
	}
	
	void OnSendTeamApply(GameEventArgs e)
	{
		
	}

    void onTeamCreate(GameEventArgs e)
    {
		
        var teamCreateResponse = (e.data as Message).response.teamCreateResponse;
		teamId = teamCreateResponse.teamId;
        isCreatTeam = true;
    }

    void onTeamExit(GameEventArgs e)
    {
        // Only a dissolve not started by this client closes an open view, and teamId is reset only
        // in this branch.
        if(Proxy.battlePrepareProxy.isSelfExit == false && view.gameObject.activeSelf)
        {
            Proxy.battlePrepareProxy.hide();
            Proxy.battlePrepareProxy.teamId= 0;
        }

        // Members who are not the leader and did not leave by themselves get the dissolved notice.
        if(isLeader == false && Proxy.battlePrepareProxy.isSelfExit == false)
        {
            Proxy.errorcodeTipProxy.show("队伍已解散！");
        }

        Proxy.battlePrepareProxy.isCreatTeam = false;

		// These lists exist only after an onTeamList, so each one is checked for null before it is
		// cleared.
		if (teamUserList!= null) {
			teamUserList.Clear();
		}
        if (teamUsers1 != null) teamUsers1.Clear();
        if (teamUsers2 != null) teamUsers2.Clear();
        if (teamUsers3 != null) teamUsers3.Clear();

        Proxy.friendTipProxy.setBattleWithFriend(false);
        if (view.gameObject.activeSelf) {
            Proxy.battlePrepareProxy.hide();
        }
    }

    void onTeamList(GameEventArgs e)
    {
        var teamListResponse = (e.data as Message).response.teamListResponse;
        teamUserList = teamListResponse.userlist;

        teamUsers1 = new List<TeamUser>();
        teamUsers2 = new List<TeamUser>();
        teamUsers3 = new List<TeamUser>();
        // Members with tId 1, 2 or 3 go to the matching list, and any other tId is left out.
        // updateObserver treats tId 3 as an observer.
        for(int i=0;i<teamUserList.Count;i++)
        {
            if (teamUserList[i].user.tId == 1)
            {
                teamUsers1.Add(teamUserList[i]);
            }else if(teamUserList[i].user.tId == 2)
            {
                teamUsers2.Add(teamUserList[i]);
            }else if (teamUserList[i].user.tId == 3)
            {
                teamUsers3.Add(teamUserList[i]);
            }
        }

        // The lists are updated even while the view is hidden; only the redraw is skipped.
        if(view.gameObject.activeSelf == false)
        {
            return;
        }
        view.redraw();
    }

    void onTeamBeginMatch(GameEventArgs e)
    {
        Proxy.countdownTipProxy.show();
		// Only the leader gets the cancel button on the countdown.
		if(Proxy.battlePrepareProxy.isLeader){
			Proxy.countdownTipProxy.showCancel();
		}
        //取消推荐
        Proxy.friendTipProxy.setBattleWithFriend(false);
    }

    void onTeamDelMatch(GameEventArgs e)
    {
        Proxy.battlePrepareProxy.isBeginMatch = false;
        Proxy.countdownTipProxy.hide();
    }

    void onMatchBattleInfo(GameEventArgs e)
    {
        // A match notice that arrives while already in battle is ignored completely.
        if (Constant.isBattleing()) return;

        var matchBattleInfoResponse = (e.data as Message).response.matchBattleInfoResponse;
        
        Model.battleVo.battleId = matchBattleInfoResponse.battleId;
        Model.battleVo.battleType = matchBattleInfoResponse.battleType;
        Constant.BattleServerIp = matchBattleInfoResponse.ip;
        Constant.BattleServerPort = matchBattleInfoResponse.port;
        Model.battleVo.initBattleUserVos(matchBattleInfoResponse.userlist);

		//如果是队伍邀请 显示推荐button
		if (teamUserListCopy != null && teamUserListCopy.Count > 1) {
			Proxy.friendTipProxy.setBattleWithFriend(true);
		} else {
			Proxy.friendTipProxy.setBattleWithFriend(false);
		}

        // Team state is cleared only after the user list has been handed to initBattleUserVos.
        Proxy.battlePrepareProxy.isCreatTeam = false;
        if (teamUserList != null) teamUserList.Clear();
        if (teamUsers1 != null) teamUsers1.Clear();
        if (teamUsers2 != null) teamUsers2.Clear();
        if (teamUsers3 != null) teamUsers3.Clear();

        SingtonMgr.reset();

        View.main.tryEnterBattle();

        // Set after SingtonMgr.reset() and tryEnterBattle. In debug mode, a nonzero test map id
        // replaces it.
        SingtonMgr.mapFactory.nowMapId = matchBattleInfoResponse.mapId;
        if (Constant.isDebugModel > 0 && Constant.testNowMapId != 0)
        {
            SingtonMgr.mapFactory.nowMapId = Constant.testNowMapId;
        }

        Constant.battleType = Model.battleVo.battleType;
        // In debug mode, a nonzero test battle type replaces the one from the match.
        if (Constant.isDebugModel > 0 && Constant.testBattleType != 0)
        {
            Constant.battleType = Constant.testBattleType;
        }
        
        Debug.Log("onMatchBattleInfo" + Constant.battleType + " matchBattleInfoResponse.mapId" + matchBattleInfoResponse.mapId);


        AppDelegate.TeamList = new List<TeamBattleUser>();

        //给每个阵营new一个空的
        AppDelegate.TeamListById = new Dictionary<int, Dictionary<int, TeamBattleUser>>();

        // The first pass creates an empty table for each tId, and the second pass fills each table
        // by pos. A repeated pos keeps the last user.
        for (int i = 0; i < matchBattleInfoResponse.userlist.Count; i++)
        {
            TeamBattleUser teamuser = matchBattleInfoResponse.userlist[i];
            AppDelegate.TeamListById[teamuser.tId] = new Dictionary<int, TeamBattleUser>();
        }
            

        //将每个人都放到每个阵营
        for (int i = 0; i < matchBattleInfoResponse.userlist.Count; i++)
        {
            TeamBattleUser teamuser = matchBattleInfoResponse.userlist[i];
            AppDelegate.TeamListById[teamuser.tId][teamuser.pos] = teamuser;
        }

        //将阵营里装有玩家的数组整合到总数组里，千万别有空位置造成数组越界
        for(int i=1; i< AppDelegate.TeamListById.Count + 1; i++)
        {
            if(AppDelegate.TeamListById[i] != null)
                for (int j = 1; j < AppDelegate.TeamListById[i].Count + 1 ; j++)
                {
                    if (AppDelegate.TeamListById[i][j] != null)
                        AppDelegate.TeamList.Add(AppDelegate.TeamListById[i][j]);
                }
        }
    }
    
    void onChatAsyn(GameEventArgs e)
    {
        var chatAsynResponse = e.data as ChatAsynResponse;
        // Only TEAM chat is handled, and each panel updates only if it is active in the hierarchy.
        if (chatAsynResponse.chatType != CHAT_Type.TEAM) return;
        
        if (view.battlePrepareChatSimplePanel.gameObject.activeInHierarchy) {
            view.battlePrepareChatSimplePanel.onChatAsyc();
        }
        
        if (view.battlePrepareChatPanel.gameObject.activeInHierarchy) {
            view.battlePrepareChatPanel.redraw();
        }
    }
    
    
    
    /// <summary>
    /// True while the full chat panel is the one showing.
    /// </summary>
    bool isShowChat;
    
    public void changeChat()
    {
        if (isShowChat) {
            isShowChat = false;
            // Closing the full panel also sends any text still in its input before hiding it.
            view.battlePrepareChatSimplePanel.show();
            view.battlePrepareChatPanel.onClickSend(null);
            view.battlePrepareChatPanel.hide();
        } else {
            isShowChat = true;
            view.battlePrepareChatSimplePanel.hide();
            view.battlePrepareChatPanel.show();
        }
    }

    //更新观察者信息
    public void updateObserver()
    {
        // Starts from false, so the flag ends true only if the local user's entry has tId 3.
        // teamUserList must already be set by onTeamList.
        Model.battleVo.isObserver = false;
        for(int i = 0; i < teamUserList.Count; i++)
        {
            TeamUser teamUser = teamUserList[i];
            if(teamUser.user.uid.Equals(Model.userVo.uid) == true)
            {
                if(teamUser.user.tId == 3)
                {
                    Model.battleVo.isObserver = true;
                }
            }
        }
    }
    

    public void onBattleEnd(GameEventArgs e)
    {
        // 未开始对战时，战斗服务器发现没有该对战，会返回一个delete
        if ((e.data as Message).response == null)
        {
            // A response of null means the battle server found no such battle before it started,
            // and the battle UI reacts only if it exists.
            if (BattleUIController.Instance != null) 
            {
                BattleUIController.Instance.lookBattleBtn2(null);
            }
            return;
        }
       
        // 对战-战斗完成
        var battleEndResponse = (e.data as Message).response.battleEndResponse;
        // User data is updated before rewards and the result screen use the same commonUpdate.
        Model.userVo.update(battleEndResponse.commonUpdate);

        if(battleEndResponse.commonUpdate != null)
        {
            Proxy.rewardTipProxy.updateReward(battleEndResponse.commonUpdate);
        }
        

        // The result is built only when both singletons exist.
        if (BattleUIController.Instance != null && BattleResultData.Instance != null)
        {
           
            BattleResultData.Instance.createBattleResult(battleEndResponse);
        }

        if (view.gameObject.activeSelf == true)
        {
            view.redraw();
        }
    }

    public bool isNewTip()
    {
        bool isNewGuide = Proxy.indexSceneProxy.showNewTip();
        int guideId = Proxy.guideProxy.getGuideId(Model.battleVo.battleType);

        // Returns true if the index scene asks for a tip, or if the current battle type has an
        // unfinished guide; a guide id of 0 means none.
        if (guideId != 0 && !Model.guideVo.isGuideComplete(guideId))
        {
           isNewGuide = true;
        }

        return isNewGuide;
    }
}
