/*
 * Runs the pre-battle loading screen. On show it resets its state, draws the VS badge and two team
 * columns, and starts two processes side by side: BattleInitCmd loads the battle scene, and a
 * coroutine reports a rising loading percent to the server once per second. The percent is held at
 * 80 or below until the scene-loaded callback sets isBattleSceneLoaded; after that it may reach
 * 100, which calls battleLoadingProxy.enterBattle. While enabled, Timing events are counted, and
 * if the percent has reached 100 but the count keeps growing, the battle server connection is
 * reopened.
 */
using UnityEngine;
using protocol;
using System.Collections;
using System.Collections.Generic;

public class BattleLoadingView : ModuleBaseView
{
	/// <summary>
	/// After redrawHeroGrid runs, this holds exactly two entries, the red team first and the black
	/// team second, and teamGrid renders them in that order.
	/// </summary>
	public List<BattleLoadingTeamItemVo> teamList = new List<BattleLoadingTeamItemVo>();

	public DataGroup teamGrid;
    /// <summary>
    /// VS标签
    /// </summary>
    public UISprite bgVs;

	/// <summary>
	/// Starts at 5 to 14 and only grows until it stops at 100; the cap is 80 while the scene is
	/// still loading.
	/// </summary>
	public int loadingPercent;

    /// <summary>
    /// 战场场景已加载
    /// </summary>
    bool isBattleSceneLoaded;

	/// <summary>
	/// Counts Timing events since the last show(), which sets it back to 0.
	/// </summary>
	int loadingTime;

	void Awake()
	{
		Utils.setUiItemWithSameName(this, new string[]{
			"teamGrid", "bgVs"
		});

		// Must run after the name binding above, because it uses teamGrid.
		teamGrid.init(teamList, typeof(BattleLoadingTeamItem));
	}

	void OnEnable()
	{
		// Paired with the removal in OnDisable, so ticks are only counted while the view is
		// active.
		Model.eventManager.addEventListener(BaseEvent.Timing, onTiming);
	}
	
	void OnDisable()
	{
		Model.eventManager.removeEventListener(BaseEvent.Timing, onTiming);
	}

	void onTiming(GameEventArgs e)
	{
		loadingTime++;
		// For example, once loadingPercent is 100, ticks 12, 15 and 18 each reconnect, but tick 11
		// does not, because 11 % 3 != 0.
		if (loadingPercent >= 100 && loadingTime > 10 && loadingTime % 3 == 0) {
			// warning log 
			Constant.sendErrorLog(string.Format("loading阶段已加载过超过{0}秒未进入战斗，重连战斗服", loadingTime));
			NetManager.Instance.Close(ServerEnum.battle);
			NetManager.Instance.Connect(ServerEnum.battle);
		}
		
	}

	public override void show()
	{
		base.show();
        
		finishGuide();

		Proxy.countdownTipProxy.hide();
        Proxy.shopTipProxy.hide();
        
        // Reset before the coroutine starts, so a count left over from the last battle cannot
        // trigger a reconnect right away.
        loadingTime = 0;
        Proxy.battleLoadingProxy.isBattleBegin = false;
		
		
        redraw();

        // Must be false before the coroutine's first check, so the 80 cap holds until the scene
        // callback below runs.
        isBattleSceneLoaded = false;
        StartCoroutine(sendLoadingPercent());
		
		string battleName = "battle";
		// The callback lifts the cap from 80 to 100 for the coroutine and marks the client as in
		// battle.
		new BattleInitCmd(battleName, battleName, delegate {
			isBattleSceneLoaded = true;

			Constant.setStatus(ClientStatusEnum.INBATTLE);
		}).execute();
    }

	public override void hide()
	{
		base.hide();
	}

	void finishGuide()
	{
		// ONE_VS_ALL never marks a guide. For other types, a guide id of 0 means there is no
		// guide, and a guide already complete is not sent again.
		if (Model.battleVo.battleType != BATTLE_TYPE.ONE_VS_ALL) {
			int guideId = Proxy.guideProxy.getGuideId(Model.battleVo.battleType);
			
			if (guideId != 0 && !Model.guideVo.isGuideComplete(guideId)) {
				
				new MarkSetRqst(guideId).send();
			}
		}
	}

	IEnumerator sendLoadingPercent()
	{
        // Unity's int Random.Range excludes its upper bound, so this is 5 to 14 and each later
        // step is 20 to 39.
        loadingPercent = Random.Range(5,15);
		new BattleLoadingRqst(loadingPercent).send();
		
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.LoadingPercent, loadingPercent));
		while(true)
		{
			yield return new WaitForSeconds(1);
            loadingPercent += Random.Range(20, 40);

            // Worked trace: 10 → 40 → 65 → 100, which is capped to 80 while the scene is not
            // loaded and stays 80 on later ticks. Once the scene is loaded, 80 + 20 gives 100 and
            // ends the loop.
            if(isBattleSceneLoaded)
            {
                loadingPercent = System.Math.Min(100, loadingPercent);
            }
            else
            {
                loadingPercent = System.Math.Min(80, loadingPercent);
            }
			new BattleLoadingRqst(loadingPercent).send ();

            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.LoadingPercent, loadingPercent));
			// enterBattle is called at most once per run, because the break ends the coroutine.
			if (loadingPercent >= 100)
			{
                Proxy.battleLoadingProxy.enterBattle();
				break;
			}
		}
	}

	public void redraw()
	{
        redrawVs();
		redrawHeroGrid();
	}

    void redrawVs()
    {
        // The battle type is the key into OpenBaseMap, and that entry's ModeType picks the sprite
        // name.
        OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)Model.battleVo.battleType];
        bgVs.spriteName = string.Format("type_{0}", openBaseVo.ModeType);
    }

	void redrawHeroGrid()
	{
		teamList.Clear();

		List<BattleUserVo> redUserVoss = new List<BattleUserVo>();
        List<BattleUserVo> blackUserVoss = new List<BattleUserVo>();

        switch (Model.battleVo.battleType)
        {
            case BATTLE_TYPE.ONE_VS_ALL:
            case BATTLE_TYPE.TWO_VS_ALL:
            case BATTLE_TYPE.ZOMBIE:
                {
                    var allBattleUserVos = Model.battleVo.getAllBattleUserVos();
                    // Integer division: with 5 users, the first 2 in list order go to red and the
                    // remaining 3 to black.
                    int teamMax = allBattleUserVos.Count / 2;
                    for (int i = 0; i < allBattleUserVos.Count; i++)
                    {
                        BattleUserVo battleUserVo = allBattleUserVos[i];
                        
                        if(redUserVoss.Count < teamMax)
                        {
                            redUserVoss.Add(battleUserVo);
                        }
                        else
                        {
                            blackUserVoss.Add(battleUserVo);
                        }
                    }
                    break;
                }
            default:
                {
                    // In team modes each side comes from its own team index and is ordered by pos,
                    // lowest first.
                    redUserVoss = Model.battleVo.getBattleUserVos((int)TEAM_INDEX.TEAM_1);
                    redUserVoss.Sort((BattleUserVo a, BattleUserVo b) =>
                    {
                        return a.pos.CompareTo(b.pos);
                    });

                    blackUserVoss = Model.battleVo.getBattleUserVos((int)TEAM_INDEX.TEAM_2);
                    blackUserVoss.Sort((BattleUserVo a, BattleUserVo b) =>
                    {
                        return a.pos.CompareTo(b.pos);
                    });
                    break;
                }
        }

        // Red is added first, so it is the first column the grid shows.
        teamList.Add(new BattleLoadingTeamItemVo(redUserVoss));
        teamList.Add(new BattleLoadingTeamItemVo(blackUserVoss));

		teamGrid.flushData();
	}

    void sortTeamUser()
    {
    }
}
