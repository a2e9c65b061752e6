/*
 * Builds and drives the in-battle HUD. Start pulls the battle UI camera and layer prefabs from the
 * pool, finds widgets by child path, caches them in int-keyed dictionaries and passes the same
 * layer to BattleUIController2 and BattleUIModelZombie. setShowLayer begins a round with the
 * timer, map props, zombie pick and start effect. After that, the externally driven mUpdate counts
 * down by frame number, ends the round through setBattleResult, and animates the kill banner and
 * prop popups, while Unity's own Update bobs the dead marker and refreshes the FPS and latency
 * readout. Other code reaches the live instance through the static Instance to refresh icons,
 * energy bars and popups, and calls destory to tear it all down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using protocol;
using UnityEngine;
using UnityEngine.UI;

public class BattleUIController : ModuleBaseView
{
	/// <summary>
	/// Set in Start, so Instance returns null until the component has started.
	/// </summary>
	private static BattleUIController _instance;

	public BattleUIController2 _uiController2;

	public BattleUIModelZombie _uiModelZombie;

	/// <summary>
	/// Read only by setBattleResult and never assigned in this class: on ModeType 2 maps, a value
	/// of 1 or 3 selects the win sound.
	/// </summary>
	public int battleResultInt;

	/// <summary>
	/// Keys 1 to 3 hold the UISprite of the three word images on the kill banner; filled in Start
	/// and rewritten by reloadLKillImage.
	/// </summary>
	private Dictionary<int, UISprite> battleMiddleLSkillSpriteList = new Dictionary<int, UISprite>();

	private GameObject btnObj;

	public GameObject showText;

	private GameObject NumTextObj;

	private GameObject NumTextBgObj;

	private UILabel labGameTime;

	/// <summary>
	/// Seconds left in the round. While it is 0, setShowLayer may start a round; any positive value
	/// makes setShowLayer return at once.
	/// </summary>
	public float gameAllTime;

	/// <summary>
	/// Key 0 is the prop_ctrl slot and keys 1 to 4 are the prop_aj1..prop_aj4 slots;
	/// battleMiddlePropText uses the same keys.
	/// </summary>
	private Dictionary<int, UISprite> battleMiddlePropImage;

	private Dictionary<int, UILabel> battleMiddlePropText;

	private Dictionary<int, GameObject> battleMiddlePropTextBg;

	/// <summary>
	/// Outer keys 1 to 3 are the left-down energy bars; inner keys 1 to 10 are the lit segment
	/// sprites of each bar.
	/// </summary>
	private Dictionary<int, Dictionary<int, UISprite>> battleMiddleEnergy;

	private Dictionary<int, GameObject> battleMiddleLSkill;

	/// <summary>
	/// Key 101 shows the user passed as uid1 to reloadLKillImage, and key 102 shows uid2.
	/// </summary>
	private Dictionary<int, BaseUserItem> battleMiddleLSkillBaseItem;

	public GameObject battleUiObj;

	private GameObject battleUiKillObj;

	private GameObject battleUiKillAllObj;

	public GameObject startActionObj1;

	/// <summary>
	/// Ticks of mUpdate since the kill banner was last shown; it drives the grow, hold, shrink and
	/// fade steps and returns to 0 whenever the banner is hidden or refreshed.
	/// </summary>
	private int LKillShowTimes;

	private CanvasGroup lkill_canvasGroup;

	private GameObject DeadDownTimeObj;

	private GameObject DeadJTObj;

	private GameObject DeadJTSpriteObj;

	private GameObject DeadNumSpriteObj;

	private GameObject eatPropAction;

	private GameObject usePropAction;

	/// <summary>
	/// Rest position of the dead marker in UI space; Update bobs the sprite 0.03 above and below
	/// its y.
	/// </summary>
	private Vector3 DeadJTSpritePos;

	/// <summary>
	/// Bob direction for the dead marker: false while rising, true while falling.
	/// </summary>
	private bool HeroJTMoveFaceBool;

	private bool HeroJTMoveFaceBool2;

	private UILabel frameTextObj;

	private UILabel fpsTextObj;

	private UILabel msTextObj;

	/// <summary>
	/// Minimum seconds between FPS samples; sampling is already gated to every 60 frames, so in
	/// practice this check almost always passes.
	/// </summary>
	private float m_UpdateShowDeltaTime = 0.017f;

	private float m_LastUpdateShowTime;

	private int m_FrameUpdate;

	private float m_FPS;

	/// <summary>
	/// Counts Update calls; the FPS and latency labels refresh when it reaches 60 and it then
	/// restarts from 0.
	/// </summary>
	private int delayShowTimeFrame;

	/// <summary>
	/// Next use-prop popup slot to fill, always in 1..usePropMaxNum and wrapping back to 1.
	/// </summary>
	private int propActionSeed = 1;

	/// <summary>
	/// Maps popup slot to the uid of the hero that popup follows; an empty string marks the slot as
	/// free, so mUpdate stops moving it.
	/// </summary>
	private Dictionary<int, string> propActionUidList = new Dictionary<int, string>();

	/// <summary>
	/// Number of Image_use_prop1_N children the layer must contain, with N counted from 1.
	/// </summary>
	private int usePropMaxNum = 5;

	public GameObject battleuiCamera;

	public GameObject spineObj;

	private GameObject lookCanvasObj;

	public bool isGameStart;

	public int resultRank;

	public GameObject battleResultObj;

	public bool isClickTui;

	public bool isClickTui2;

	public AudioSource DraAudioSource;

	private BATTLE_RESULT sendBattleResult;

	public BattleEndResponse battleEndResponse;

	public static BattleUIController Instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// Order matters here: _instance is set first, the dictionaries are created before
	/// reloadMiddleUi fills them, and both helpers are initialised before setShowLayer can call
	/// into them.
	/// </summary>
	private void Start()
	{
		Debug.Log("BattleUIController start");
		_instance = this;
		battleMiddlePropImage = new Dictionary<int, UISprite>();
		battleMiddlePropText = new Dictionary<int, UILabel>();
		battleMiddlePropTextBg = new Dictionary<int, GameObject>();
		battleMiddleEnergy = new Dictionary<int, Dictionary<int, UISprite>>();
		battleMiddleLSkill = new Dictionary<int, GameObject>();
		battleMiddleLSkillBaseItem = new Dictionary<int, BaseUserItem>();
		this.battleuiCamera = PoolManager.Instance.GetObj("battleuiCamera", "prefabs");
		// This AudioSource is the one every playAudio and stopAudio call in this class uses.
		DraAudioSource = this.battleuiCamera.GetComponent<AudioSource>();
		this.spineObj = this.battleuiCamera.transform.Find("spineCanvas").gameObject;
		this.spineObj.SetActive(false);
		this.battleUiObj = PoolManager.Instance.GetObj("BattleUILayer", "prefabs");
		Utils.setParent(this.battleUiObj, View.ui.uiParent);
		this.battleUiObj.isStatic = true;
		this.battleUiObj.transform.Find("zombieModel").gameObject.SetActive(false);
		this.lookCanvasObj = this.battleUiObj.transform.Find("lookBattle").gameObject;
		this.lookCanvasObj.SetActive(false);
		this.lookCanvasObj.isStatic = true;
		this.DeadJTObj = this.battleUiObj.transform.Find("deadBg").gameObject;
		this.DeadJTObj.SetActive(false);
		this.DeadJTSpriteObj = this.DeadJTObj.transform.Find("Sprite_jt").gameObject;
		this.DeadNumSpriteObj = this.DeadJTObj.transform.Find("Sprite_num").gameObject;
		this.fpsTextObj = this.battleUiObj.transform.Find("fpsText").GetComponent<UILabel>();
		this.fpsTextObj.text = string.Empty;
		this.msTextObj = this.battleUiObj.transform.Find("msText").GetComponent<UILabel>();
		this.msTextObj.text = string.Empty;
		this.eatPropAction = this.battleUiObj.transform.Find("Image_use_prop2").gameObject;
		this.eatPropAction.SetActive(false);
		// Hides every use-prop popup so none appears until setUsePropActionShow picks a slot.
		for (int b = 1; b <= this.usePropMaxNum; b++)
		{
			this.battleUiObj.transform.Find("Image_use_prop1_" + b).gameObject.SetActive(false);
		}
		this.usePropAction = this.battleUiObj.transform.Find("Image_use_prop1_1").gameObject;
		this.battleUiKillObj = this.battleUiObj.transform.Find("battle_lkill").gameObject;
		this.battleUiKillObj.SetActive(false);
		// Key 2 is Image_num2, which is the parent of keys 1 and 3, so the scaling mUpdate applies
		// to key 2 carries all three words.
		this.battleMiddleLSkill[1] = this.battleUiKillObj.transform.Find("Image_num2/Image_num1").gameObject;
		this.battleMiddleLSkill[2] = this.battleUiKillObj.transform.Find("Image_num2").gameObject;
		this.battleMiddleLSkill[3] = this.battleUiKillObj.transform.Find("Image_num2/Image_num3").gameObject;
		for (int b = 1; b < 4; b++)
		{
			this.battleMiddleLSkillSpriteList[b] = this.battleMiddleLSkill[b].GetComponent<UISprite>();
		}
		// Adds a fresh BaseUserItem to each banner icon; key 101 is the first user and key 102 the
		// second.
		this.battleMiddleLSkillBaseItem[101] = this.battleUiKillObj.transform.Find("icon1").gameObject.AddComponent<BaseUserItem>();
		this.battleMiddleLSkillBaseItem[102] = this.battleUiKillObj.transform.Find("icon2").gameObject.AddComponent<BaseUserItem>();
		this.battleUiObj.transform.Find("ui2").gameObject.SetActive(false);
		UIEventListener.Get(this.battleUiObj.transform.Find("ui_new/btnSet").gameObject).onClick = clickSetBt;
		this.labGameTime = this.battleUiObj.transform.Find("ui_new/panel_middle/Sprite/LabelTime").gameObject.GetComponent<UILabel>();
		this._uiController2 = new BattleUIController2();
		this._uiController2.init(this, this.battleUiObj);
		this._uiModelZombie = new BattleUIModelZombie();
		this._uiModelZombie.init(this, this.battleUiObj);
		Proxy.battleChatProxy.show();
		this.reloadMiddleUi();
		this.initData();
	}

	public void setbattleResultObj(GameObject obj)
	{
		this.battleResultObj = obj;
	}

	/// <summary>
	/// Starts the round once: the early return on a positive gameAllTime keeps a second call from
	/// resetting the timer, props or zombie choice.
	/// </summary>
	public void setShowLayer()
	{
		if (this.gameAllTime > 0f)
		{
			return;
		}
		Constant.setStatus(5);
		this.gameAllTime = Constant.gameEndTime;
		this.reloadDownTime();
		this.stopAudio();
		SingtonMgr.mapFactory.createMapProp();
		HeroManger.Instance.resetRevivePos();
		GameObject obj = PoolManager.Instance.GetObj("effect_start_num1", "effect");
		obj.name = "effect_start_num1";
		// Places the start effect at the map centre; with MapWidth 41 and MapHeight 30, integer
		// division gives (20, 15).
		obj.transform.position = new Vector2((float)(Constant.MapWidth / 2), (float)(Constant.MapHeight / 2));
		obj.AddComponent<BaozhaController>();
		obj.transform.Find("action").gameObject.SetActive(false);
		this.startActionObj1 = obj;
		this.isGameStart = true;
		// Team draw seeded from AppDelegate.startBattleTime plus 1234 and bounded from 1 to the
		// map's PeoNum; it is used only in ZOMBIE battles.
		int randBySeed = Constant.getRandBySeed(AppDelegate.startBattleTime + 1234, 1, BaseData.OpenBaseMap[(int)Constant.battleType].PeoNum);
		int tId = 0;
		// Every team member whose tId equals the draw becomes a zombie. If no team matches, tId
		// stays 0 and resetZombieTeamid is skipped.
		for (int i = 0; i < AppDelegate.TeamList.Count; i++)
		{
			TeamBattleUser teamBattleUser = AppDelegate.TeamList[i];
			Debug.Log("create team " + teamBattleUser.uid + " t" + teamBattleUser.tId + " p" + teamBattleUser.pos);
			if (Constant.battleType == BATTLE_TYPE.ZOMBIE && randBySeed == teamBattleUser.tId)
			{
				tId = teamBattleUser.tId;
				HeroManger.Instance.getHeroById(teamBattleUser.uid)._modelZombieHelper.setZombieState(true);
			}
		}
		if (tId > 0)
		{
			HeroManger.Instance.resetZombieTeamid(tId);
		}
		// A local hero that is a zombie gets no prop panel.
		if (HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie)
		{
			this.battleUiObj.transform.Find("ui_new/panel_right_down").gameObject.SetActive(false);
		}
		HeroManger.Instance.reloadHeroSpine();
		HeroManger.Instance.resetUiSortId();
		this._uiController2.setShowUi();
		this._uiModelZombie.setData();
		// On a single-role run where the new-user tip is due, the tip opens and the start effect
		// is hidden instead of playing the countdown sound (ctrl 2).
		if (HeroManger.Instance.relayRoleNum == 1 && Proxy.indexSceneProxy.showNewTip())
		{
			Proxy.newUserTipProxy.show();
			this.startActionObj1.SetActive(false);
		}
		else
		{
			this.playAudio(2);
		}
	}

	/// <summary>
	/// Returns at once if battleUiObj is already null, so repeated calls do nothing. Coroutines are
	/// stopped before this object is destroyed, so pending popup hides never run against the
	/// removed layer.
	/// </summary>
	public void destory()
	{
		if (this.battleUiObj == null)
		{
			return;
		}
		UnityEngine.Object.Destroy(this.battleUiObj);
		this.battleUiObj = null;
		if (this.battleResultObj != null)
		{
			UnityEngine.Object.Destroy(this.battleResultObj);
		}
		base.StopAllCoroutines();
		if (this._uiController2.yaoganObj != null)
		{
			UnityEngine.Object.Destroy(this._uiController2.yaoganObj);
		}
		this._uiController2.clear();
		UnityEngine.Object.Destroy(base.gameObject);
		BattleResultData.Instance.destory();
	}

	/// <summary>
	/// Acts only while AppDelegate.gameStart is true and clears that flag, so only the first call
	/// per round has any effect. result and aliveNum are used only in the log line.
	/// </summary>
	public void setBattleResult(int result, int aliveNum = 0)
	{
		Debug.Log("setBattleResult " + result + " aliveNum" + aliveNum + " AppDelegate.gameStart" + AppDelegate.gameStart);
		if (!AppDelegate.gameStart)
		{
			return;
		}
		HeroManger.Instance.setBombHero(false);
		this.isGameStart = false;
		AppDelegate.gameStart = false;
		BattleResultData.Instance.init();
		AppDelegate.closeBattleAudio();
		this._uiController2.closeYaogan(false);
		this.battleUiKillObj.SetActive(false);
		this._uiController2.planeImage.SetActive(false);
		this.lookCanvasObj.SetActive(false);
		// Win sound for ModeType 1 maps, or for ModeType 2 when battleResultInt is 1 or 3;
		// anything else, for example ModeType 2 with battleResultInt 2, plays the fail sound.
		if ((BaseData.OpenBaseMap[(int)Constant.battleType].ModeType == 2 && (Instance.battleResultInt == 1 || Instance.battleResultInt == 3)) || BaseData.OpenBaseMap[(int)Constant.battleType].ModeType == 1)
		{
			this.playAudio(0);
		}
		else
		{
			this.playAudio(1);
		}
	}

	/// <summary>
	/// Maps ctrl 0 to 5 to a clip name; any other value leaves the name empty, and playAudioSource
	/// then plays nothing. _bool is passed through unchanged.
	/// </summary>
	public void playAudio(int ctrl, bool _bool = false)
	{
		string audioName = string.Empty;
		if (ctrl == 0)
		{
			audioName = "battle_win";
		}
		else if (ctrl == 1)
		{
			audioName = "battle_fail";
		}
		else if (ctrl == 2)
		{
			audioName = "countdown";
		}
		else if (ctrl == 3)
		{
			audioName = "progressbar";
		}
		else if (ctrl == 4)
		{
			audioName = "dan";
		}
		else if (ctrl == 5)
		{
			audioName = "start";
		}
		this.playAudioSource(audioName, _bool);
	}

	public void stopAudio()
	{
		Constant.stopAudio(this.DraAudioSource, 2);
	}

	public void playAudioSource(string audioName, bool _bool = false)
	{
		// An empty name means no clip was chosen, so nothing is sent to the audio source.
		if (audioName != string.Empty)
		{
			Constant.playAudio(this.DraAudioSource, audioName, _bool, 2);
		}
	}

	/// <summary>
	/// Opens only during a running game and only while the panel is closed; the button handlers are
	/// bound again on each open.
	/// </summary>
	public void openLookBattle()
	{
		if (!AppDelegate.gameStart || this.lookCanvasObj.active)
		{
			return;
		}
		this.lookCanvasObj.SetActive(true);
		this._uiController2.closeYaogan(false);
		UIEventListener.Get(this.lookCanvasObj.transform.Find("Button1").gameObject).onClick = lookBattleBtn1;
		UIEventListener.Get(this.lookCanvasObj.transform.Find("Button2").gameObject).onClick = lookBattleBtn2;
	}

	/// <summary>
	/// Swaps the panel's texts: shows Text3 and hides Button1, Text1 and Text2.
	/// </summary>
	public void lookBattleBtn1(GameObject go)
	{
		this.lookCanvasObj.transform.Find("Button1").gameObject.SetActive(false);
		this.lookCanvasObj.transform.Find("Text3").gameObject.SetActive(true);
		this.lookCanvasObj.transform.Find("Text1").gameObject.SetActive(false);
		this.lookCanvasObj.transform.Find("Text2").gameObject.SetActive(false);
	}

	/// <summary>
	/// Counts living heroes (deadCurFrame 0) per TeamId in a 20-slot array, so TeamId must be
	/// 0..19.
	/// </summary>
	public void lookBattleBtn2(GameObject go = null)
	{
		HeroController myHero = HeroManger.Instance.getMyHero();
		int[] aliveByTeam = new int[20];
		for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
		{
			string key = HeroManger.Instance.heroMapsKey[i];
			HeroController heroController = HeroManger.Instance.heroMaps[key];
			if (heroController.deadCurFrame == 0)
			{
				aliveByTeam[heroController.TeamId]++;
			}
		}
		this.isClickTui2 = true;
		// Example: if both heroes of the local team 3 are dead, aliveByTeam[3] is 0, so HeroManger
		// works out the result; otherwise the round ends here with result 2.
		if (aliveByTeam[myHero.TeamId] == 0)
		{
			this.isClickTui = true;
			HeroManger.Instance.checkBattleResults(true);
		}
		else
		{
			this.setBattleResult(2);
		}
	}

	public void clearBattleUi()
	{
		AppDelegate.endBattle();
		this.destory();
	}

	/// <summary>
	/// Runs on every rendered frame, separately from the frame-driven mUpdate.
	/// </summary>
	private void Update()
	{
		if (this.DeadJTObj.active)
		{
			float amplitude = 0.03f;
			float y = DeadJTSpritePos.y;
			float delaySpeed = Constant.getDelaySpeed(0.002f);
			float x = this.DeadJTSpriteObj.transform.position.x;
			float spriteY = this.DeadJTSpriteObj.transform.position.y;
			// The marker moves by delaySpeed per frame and reverses past the band edge, snapping
			// back to it. With y at 1.0 it rises until it passes 1.03, snaps to 1.03, then falls
			// until below 0.97.
			if (!this.HeroJTMoveFaceBool)
			{
				if (spriteY > amplitude + y)
				{
					this.HeroJTMoveFaceBool = true;
					spriteY = amplitude + y;
				}
				else
				{
					spriteY += delaySpeed;
				}
			}
			else if (spriteY < y - amplitude)
			{
				this.HeroJTMoveFaceBool = false;
				spriteY = y - amplitude;
			}
			else
			{
				spriteY -= delaySpeed;
			}
			this.DeadJTSpriteObj.transform.position = new Vector3(x, spriteY, 0f);
		}
		// Frames are counted on every call, but the count is only turned into a rate in the
		// 60-frame branch below.
		m_FrameUpdate++;
		if (m_LastUpdateShowTime == 0f)
		{
			m_LastUpdateShowTime = Time.realtimeSinceStartup;
		}
		delayShowTimeFrame++;
		if (delayShowTimeFrame >= 60)
		{
			if ((double)(Time.realtimeSinceStartup - m_LastUpdateShowTime) >= (double)m_UpdateShowDeltaTime)
			{
				// FPS is frames over elapsed real seconds, capped at 60: 60 frames in 1.5 s gives
				// 40.
				m_FPS = Math.Min((float)m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime), 60f);
				m_FrameUpdate = 0;
				m_LastUpdateShowTime = Time.realtimeSinceStartup;
			}
			// Latency colour: 200 ms or more is red, 100 to 199 ms yellow, lower green.
			if (NetManager.Instance.showDelayTime >= 200)
			{
				msTextObj.color = new Color(1f, 0f, 0f);
			}
			else if (NetManager.Instance.showDelayTime >= 100)
			{
				msTextObj.color = new Color(1f, 1f, 0f);
			}
			else
			{
				msTextObj.color = new Color(0f, 1f, 0f);
			}
			if (AppDelegate.curFrame > AppDelegate.startFrame)
			{
				// In the JUJI model the label shows a fixed 45 instead of the measured delay; the
				// labels only update once curFrame has passed startFrame.
				msTextObj.text = "延迟:" + ((Constant.GameModel != (int)GameModel.JUJI) ? NetManager.Instance.showDelayTime : 45) + "ms";
				fpsTextObj.text = "fps:" + Math.Floor(m_FPS) + "/60";
				// Index 0 counts every sample; indexes 4, 3, 2 and 1 count samples at or below 20,
				// 30, 40 and 50 fps. Samples above 50 only raise index 0.
				if (SingtonMgr.gameManager.fpsTj != null)
				{
					SingtonMgr.gameManager.fpsTj[0]++;
					if (m_FPS <= 20f)
					{
						SingtonMgr.gameManager.fpsTj[4]++;
					}
					else if (m_FPS <= 30f)
					{
						SingtonMgr.gameManager.fpsTj[3]++;
					}
					else if (m_FPS <= 40f)
					{
						SingtonMgr.gameManager.fpsTj[2]++;
					}
					else if (m_FPS <= 50f)
					{
						SingtonMgr.gameManager.fpsTj[1]++;
					}
				}
			}
			delayShowTimeFrame = 0;
			// Cleared after each readout, so each sample shows the delay recorded since the
			// previous one.
			NetManager.Instance.showDelayTime = 0L;
		}
	}

	public void reloadDownTime()
	{
		// gameAllTime is cut to whole seconds before formatting.
		this.labGameTime.text = Constant.GetSecondString1((int)this.gameAllTime, false);
	}

	/// <summary>
	/// Driven externally with a delta. Before the gameStart check it plays the start effect: the
	/// action child and start sound fire on the one frame that is 68 frames before startFrame, and
	/// the effect is removed from startFrame on.
	/// </summary>
	public void mUpdate(float _deltatime)
	{
		if (this.startActionObj1 != null && AppDelegate.isShowNewHelper())
		{
			if (AppDelegate.curFrame == AppDelegate.startFrame - 68)
			{
				this.startActionObj1.transform.Find("action").gameObject.SetActive(true);
				this.playAudio((int)AudioKind.BATTLE_START);
			}
			else if (AppDelegate.curFrame >= AppDelegate.startFrame)
			{
				this.startActionObj1.GetComponent<BaozhaController>().destory2();
			}
		}
		if (!AppDelegate.gameStart)
		{
			return;
		}
		this._uiController2.mUpdate(_deltatime);
		this._uiModelZombie.mUpdate(_deltatime);
		// Time left assumes 60 frames per second and is clamped to 0..gameEndTime. With
		// gameEndTime 180 and curFrame 600, this gives 180 - 10 = 170.
		this.gameAllTime = Math.Min(Constant.gameEndTime, Math.Max(Constant.gameEndTime - Convert.ToInt32(AppDelegate.curFrame / 60), 0f));
		this.reloadDownTime();
		// The round ends when the timer reaches 0 while started, or at frame 1500 in debug model
		// 10. GRAB_BALL only raises reloadBattleResult instead of ending here; the return skips
		// banner and popup updates on that tick.
		if ((AppDelegate.gameStart && this.isGameStart && this.gameAllTime == 0f) || (Constant.isDebugModel == 10 && AppDelegate.curFrame == 1500))
		{
			if (Constant.battleType == BATTLE_TYPE.Unlimit)
			{
				// Unlimit battles first call setEnoughKillNumTeamid with 0.
				HeroManger.Instance.setEnoughKillNumTeamid(0);
			}
			if (Constant.isDebugModel == 10)
			{
				this.setBattleResult(Constant.testResult);
			}
			else if (Constant.battleType == BATTLE_TYPE.GRAB_BALL)
			{
				AppDelegate.reloadBattleResult = true;
			}
			else
			{
				this.setBattleResult(3);
			}
			return;
		}
		// Banner timeline in ticks: up to tick 9, Image_num2 grows by 0.2 from the 0.1 set in
		// reloadLKillImage to about 1.9. After tick 15 it shrinks by 0.15 down to 1. From tick 60
		// alpha drops 0.15 per tick, so after about seven ticks it is at or below 0 and the banner
		// hides with alpha reset to 1.
		if (this.battleUiKillObj.active)
		{
			this.LKillShowTimes++;
			if (this.battleUiKillObj.GetComponent<UISprite>().color.a <= 0f)
			{
				this.battleUiKillObj.SetActive(false);
				this.battleUiKillObj.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			}
			else if (this.LKillShowTimes >= 60)
			{
				float alpha = this.battleUiKillObj.GetComponent<UISprite>().color.a - 0.15f;
				this.battleUiKillObj.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, alpha);
			}
			else
			{
				Vector2 scale = this.battleMiddleLSkill[2].gameObject.GetComponent<UISprite>().transform.localScale;
				if (this.LKillShowTimes < 10)
				{
					this.battleMiddleLSkill[2].gameObject.GetComponent<UISprite>().transform.localScale = new Vector2(scale.x + 0.2f, scale.y + 0.2f);
				}
				else if (this.LKillShowTimes > 15 && scale.x != 1f)
				{
					this.battleMiddleLSkill[2].gameObject.GetComponent<UISprite>().transform.localScale = new Vector2(Math.Max(scale.x - 0.15f, 1f), Math.Max(scale.y - 0.15f, 1f));
				}
			}
		}
		else
		{
			this.LKillShowTimes = 0;
		}
		// The eat popup follows the local hero each tick, and each occupied use-popup slot follows
		// the hero whose uid it recorded.
		if (this.eatPropAction.active)
		{
			this.setPropActionSize(this.eatPropAction);
		}
		for (int i = 1; i <= this.usePropMaxNum; i++)
		{
			if (this.propActionUidList.ContainsKey(i) && this.propActionUidList[i] != string.Empty)
			{
				GameObject popup = this.battleUiObj.transform.Find("Image_use_prop1_" + i).gameObject;
				if (popup != null && popup.active)
				{
					this.setPropActionSize(popup, 1, this.propActionUidList[i]);
				}
			}
		}
	}

	public void initData()
	{
	}

	/// <summary>
	/// Fills the prop slot caches: key 0 is prop_ctrl and keys 1 to 4 are prop_aj1..4. Energy bars
	/// exist only for 1 to 3, since the continue skips i = 4, and all ten segments of each start
	/// hidden.
	/// </summary>
	public void reloadMiddleUi()
	{
		this.battleMiddlePropImage[0] = this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_ctrl/Image_prop").gameObject.GetComponent<UISprite>();
		this.battleMiddlePropText[0] = this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_ctrl/Text_num").gameObject.GetComponent<UILabel>();
		this.battleMiddlePropText[0].text = string.Empty;
		for (int i = 1; i < 5; i++)
		{
			this.battleMiddlePropImage[i] = this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj" + i + "/Image_prop").gameObject.GetComponent<UISprite>();
			this.battleMiddlePropText[i] = this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj" + i + "/Text_num").gameObject.GetComponent<UILabel>();
			if (i >= 4)
			{
				continue;
			}
			this.battleMiddleEnergy[i] = new Dictionary<int, UISprite>();
			for (int j = 1; j < 11; j++)
			{
				this.battleMiddleEnergy[i][j] = this.battleUiObj.transform.Find("ui_new/panel_left_down/Image" + i + "/Image" + j + "/Image").gameObject.GetComponent<UISprite>();
				this.battleMiddleEnergy[i][j].gameObject.SetActive(false);
			}
		}
		// runModel 2 hides the right-down prop panel; reloadCtrlToolIcon sends that mode to
		// _uiController2 instead.
		if (Constant.runModel == 2)
		{
			this.battleUiObj.transform.Find("ui_new/panel_right_down").gameObject.SetActive(false);
		}
		this.reloadSetLayer();
	}

	/// <summary>
	/// Writes the key-binding labels of the five prop buttons and starts or stops battle music from
	/// the music setting. It does nothing before Start has set Instance or after destory has
	/// cleared battleUiObj.
	/// </summary>
	public void reloadSetLayer()
	{
		if (Instance == null || this.battleUiObj == null)
		{
			return;
		}
		this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_ctrl/Text_aj").gameObject.GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.prop);
		this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj1/Text_aj").gameObject.GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.prop1);
		this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj2/Text_aj").gameObject.GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.prop2);
		this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj3/Text_aj").gameObject.GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.prop3);
		this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj4/Text_aj").gameObject.GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.prop4);
		BattleAudioVo battleAudioVo = Model.battleSetVo.getBattleAudioVo(BattleAudioEnum.music);
		if (battleAudioVo.customIsOpen)
		{
			AppDelegate.battleStartSet();
		}
		else
		{
			Constant.stopAudio(AppDelegate.DraAudioSource, 1);
		}
	}

	public void showZhenNoticeAction(int key, bool _bool)
	{
	}

	public void clickSetBt(GameObject obj)
	{
		Proxy.battleSetProxy.show();
	}

	/// <summary>
	/// kXieDaiTool is keyed from 0 while UI slots start at 1, so slot i shows tool kXieDaiTool[i -
	/// 1]; for example, {0: 12} puts sprite p_12 in slot 1.
	/// </summary>
	public void reloadXieDaiTool()
	{
		Debug.Log("reloadXieDaiTool");
		Dictionary<int, int> kXieDaiTool = HeroManger.Instance.getMyHero().propHelper.kXieDaiTool;
		for (int i = 1; i < 5; i++)
		{
			if (kXieDaiTool.ContainsKey(i - 1))
			{
				// Outside runModel 1 the slot is handed to _uiController2 and the local widgets
				// are left alone.
				if (Constant.runModel != 1)
				{
					_uiController2.reloadNumToolIcon(i, BaseData.ToolBaseMap[kXieDaiTool[i - 1]].UseNum, kXieDaiTool[i - 1]);
					continue;
				}
				battleMiddlePropImage[i].spriteName = "p_" + kXieDaiTool[i - 1];
				battleMiddlePropText[i].text = "x" + BaseData.ToolBaseMap[kXieDaiTool[i - 1]].UseNum;
				// The count label is turned on only when UseNum is above 1; a slot with no tool
				// has its label hidden.
				if (BaseData.ToolBaseMap[kXieDaiTool[i - 1]].UseNum > 1)
				{
					battleMiddlePropText[i].gameObject.SetActive(true);
				}
			}
			else
			{
				battleMiddlePropText[i].gameObject.SetActive(false);
			}
		}
	}

	public void reloadGameTime()
	{
	}

	/// <summary>
	/// Shows or hides the countdown object and, when shown, picks sprite "icon_num" plus num from
	/// the asset group "battle".
	/// </summary>
	public void reloadShowText(bool show, int num = 0)
	{
		Debug.Log("reloadShowText" + show + " num" + num);
		this.DeadDownTimeObj.SetActive(show);
		if (show)
		{
			this.DeadDownTimeObj.transform.Find("Image_num").GetComponent<Image>().sprite = View.ui.getMapSpriteAsset("icon_num" + num, "battle");
		}
	}

	/// <summary>
	/// A num of 0 shows the empty icon p_0 and hides the count, though the label text is still set
	/// to x0. The count is always forwarded to _uiController2.
	/// </summary>
	public void relaodRightBgAnjianIcon(int _id, int num, int _type, bool isFirstUse, string uid)
	{
		if (num == 0)
		{
			battleMiddlePropImage[_id].spriteName = "p_0";
			battleMiddlePropText[_id].gameObject.SetActive(false);
		}
		battleMiddlePropText[_id].text = "x" + num;
		_uiController2.reloadNumToolIcon(_id, num, 0);
		Debug.Log("relaodRightBgAnjianIcon " + isFirstUse);
		// Only the local user's first use sends BattleConsumToolRqst, with one TOOL item of id
		// _type and count 1.
		if (isFirstUse && uid == Constant.UId)
		{
			List<CommonItem> list = new List<CommonItem>();
			CommonItem commonItem = new CommonItem();
			commonItem.ItemType = ITEM_TYPE.TOOL;
			commonItem.ItemId = _type;
			commonItem.ItemNum = 1;
			list.Add(commonItem);
			new BattleConsumToolRqst(list).send();
		}
	}

	/// <summary>
	/// Resets the banner to alpha 1, scale 0.1 and tick 0 so mUpdate replays its animation, and
	/// fills icons 101 and 102 with uid1 and uid2.
	/// </summary>
	public void reloadLKillImage(int killNum, string uid1, string uid2)
	{
		HeroController heroById = HeroManger.Instance.getHeroById(uid1);
		HeroController heroById2 = HeroManger.Instance.getHeroById(uid2);
		BattleData battleData = heroById.teamData.battleData;
		BattleData battleData2 = heroById2.teamData.battleData;
		this.battleUiKillObj.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
		this.battleUiKillObj.SetActive(true);
		this.battleMiddleLSkill[2].gameObject.GetComponent<UISprite>().transform.localScale = new Vector2(0.1f, 0.1f);
		this.LKillShowTimes = 0;
		this.battleMiddleLSkillBaseItem[101].updateData(new BaseUserItemVo(HeroManger.Instance.getHeroCommonUser(uid1)));
		this.battleMiddleLSkillBaseItem[102].updateData(new BaseUserItemVo(HeroManger.Instance.getHeroCommonUser(uid2)));
		string firstSpriteName = "icon_lianzha2_zha";
		string secondSpriteName = "icon_lianzha2_fei";
		string thirdSpriteName = "icon_lianzha2_le";
		// Words by kill count: below 2 uses zha, fei, le; 2 to 4 uses the count sprite with lian,
		// zha, so 3 gives icon_lianzha2_3; above 4 uses zha, fan, tian.
		if (killNum >= 2)
		{
			firstSpriteName = "icon_lianzha2_" + killNum;
			secondSpriteName = "icon_lianzha2_lian";
			thirdSpriteName = "icon_lianzha2_zha";
			if (killNum > 4)
			{
				firstSpriteName = "icon_lianzha2_zha";
				secondSpriteName = "icon_lianzha2_fan";
				thirdSpriteName = "icon_lianzha2_tian";
			}
		}
		this.battleMiddleLSkillSpriteList[1].spriteName = firstSpriteName;
		this.battleMiddleLSkillSpriteList[2].spriteName = secondSpriteName;
		this.battleMiddleLSkillSpriteList[3].spriteName = thirdSpriteName;
	}

	public void playUsePropMoveAction(GameObject obj)
	{
	}

	/// <summary>
	/// Places a popup over a hero, the local one when uid is empty. It is offset 0.8 up and 1 right
	/// for _type 1 (use popups) or 2.5 right otherwise (the eat popup), converted world to screen
	/// via Camera.main and screen to UI via UICamera.currentCamera, with z set to 0 and scale 0.7.
	/// </summary>
	public void setPropActionSize(GameObject _obj, int _type = 2, string uid = "")
	{
		HeroController hero = HeroManger.Instance.getHeroById((!(uid == string.Empty)) ? uid : Constant.UId);
		Vector3 position = hero.transform.position;
		position.y += 0.8f;
		if (_type == 1)
		{
			position.x += 1f;
		}
		else
		{
			position.x += 2.5f;
		}
		Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
		Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
		_obj.transform.position = new Vector3(uiPos.x, uiPos.y, 0f);
		_obj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Shows the single eat popup with the tool's sprite p_&lt;type&gt; and its GetTips text, and
	/// starts a 1.5-second hide.
	/// </summary>
	public void setEatPropActionShow(bool _bool, GameObject obj, int type)
	{
		this.eatPropAction.SetActive(_bool);
		this.setPropActionSize(this.eatPropAction);
		this.eatPropAction.transform.Find("Image_prop").GetComponent<UISprite>().spriteName = "p_" + type;
		this.eatPropAction.transform.Find("Text").GetComponent<UILabel>().text = BaseData.ToolBaseMap[type].GetTips;
		StartCoroutine(hidePropAction2(propActionSeed));
	}

	private IEnumerator hidePropAction2(int seed)
	{
		yield return new WaitForSeconds(1.5f);
		this.eatPropAction.SetActive(false);
	}

	/// <summary>
	/// After 1.5 s hides popup slot seed and marks it free, which stops mUpdate from repositioning
	/// it.
	/// </summary>
	private IEnumerator hidePropAction1(int seed)
	{
		yield return new WaitForSeconds(1.5f);
		this.battleUiObj.transform.Find("Image_use_prop1_" + seed).gameObject.SetActive(false);
		this.propActionUidList[seed] = string.Empty;
	}

	/// <summary>
	/// Fills the current slot round robin. With propActionSeed at 5, nextSeed is 6, which is above
	/// usePropMaxNum, so the next popup reuses slot 1.
	/// </summary>
	public void setUsePropActionShow(bool _bool, GameObject obj, int type, string uid)
	{
		this.usePropAction = this.battleUiObj.transform.Find("Image_use_prop1_" + this.propActionSeed).gameObject;
		this.usePropAction.SetActive(_bool);
		this.usePropAction.transform.Find("Image_prop").GetComponent<UISprite>().spriteName = "p_" + type;
		this.propActionUidList[this.propActionSeed] = uid;
		StartCoroutine(hidePropAction1(propActionSeed));
		int nextSeed = this.propActionSeed + 1;
		this.propActionSeed = ((nextSeed <= this.usePropMaxNum) ? nextSeed : 1);
	}

	/// <summary>
	/// Places the dead marker 1 unit above obj in UI space and records that spot as the bob centre;
	/// the number stays hidden until updateDeadShowNum.
	/// </summary>
	public void setDeadJTShow(bool _bool, GameObject obj)
	{
		this.DeadJTObj.SetActive(_bool);
		if (_bool)
		{
			this.DeadNumSpriteObj.SetActive(false);
			Vector3 position = obj.transform.position;
			position.y += 1f;
			Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
			Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
			this.DeadJTSpriteObj.transform.position = new Vector3(uiPos.x, uiPos.y, 0f);
			this.DeadJTSpritePos = new Vector3(uiPos.x, uiPos.y, 0f);
		}
	}

	/// <summary>
	/// Sprite "battleResult/result3_duanwei" plus num; two-digit values get width 68 and others 38,
	/// so 9 gives 38 and 12 gives 68.
	/// </summary>
	public void updateDeadShowNum(int num)
	{
		this.DeadNumSpriteObj.SetActive(true);
		this.DeadNumSpriteObj.GetComponent<UISprite>().spriteName = "battleResult/result3_duanwei" + num;
		if (num >= 10)
		{
			this.DeadNumSpriteObj.GetComponent<UISprite>().width = 68;
		}
		else
		{
			this.DeadNumSpriteObj.GetComponent<UISprite>().width = 38;
		}
	}

	/// <summary>
	/// runModel 2 hands the update to _uiController2; otherwise the prop_ctrl slot at key 0 gets
	/// icon p_&lt;type&gt; and the count.
	/// </summary>
	public void reloadCtrlToolIcon(int _type, int num)
	{
		if (Constant.runModel == 2)
		{
			_uiController2.reloadCtrlToolIcon(_type, num);
			return;
		}
		battleMiddlePropImage[0].spriteName = "p_" + _type;
		battleMiddlePropText[0].text = "x" + num;
	}

	/// <summary>
	/// _type above 0 toggles prop_aj&lt;_type&gt;'s zzSprite, 0 toggles prop_ctrl's, and negative
	/// values change nothing.
	/// </summary>
	public void showZZToolIcon(int _type, bool _bool)
	{
		if (_type > 0)
		{
			this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_aj" + _type + "/zzSprite").gameObject.SetActive(_bool);
		}
		else if (_type == 0)
		{
			this.battleUiObj.transform.Find("ui_new/panel_right_down/prop_ctrl/zzSprite").gameObject.SetActive(_bool);
		}
	}

	/// <summary>
	/// For bar _step (1 to 3), segment i is lit while i ≤ num and its frame shown while i ≤ maxnum.
	/// With num 3.5 and maxnum 6, segments 1 to 3 are lit and frames 7 to 10 are hidden.
	/// </summary>
	public void reloadLeftToolNum(int _step, float num, float maxnum)
	{
		for (int i = 1; i < 11; i++)
		{
			if ((float)i <= num)
			{
				battleMiddleEnergy[_step][i].gameObject.SetActive(true);
			}
			else
			{
				battleMiddleEnergy[_step][i].gameObject.SetActive(false);
			}
			if ((float)i > maxnum)
			{
				battleMiddleEnergy[_step][i].gameObject.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				battleMiddleEnergy[_step][i].gameObject.transform.parent.gameObject.SetActive(true);
			}
		}
	}
}
