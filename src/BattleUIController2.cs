/*
 * Builds and refreshes the in-battle HUD under a battle UI object owned by a BattleUIController.
 * init must run first: it finds child nodes by path, caches labels, sprites and buttons in
 * dictionaries keyed by slot, and, when Constant.runModel is 2, spawns the joystick prefab, wires
 * its buttons and subscribes to static joystick events and event-manager events, which clear()
 * removes. mUpdate runs each frame against AppDelegate.curFrame: it hides the objective notice,
 * launches the supply plane at configured seconds, moves it and drops the props planned by
 * showPlane, and drives the zombie cooldown bar. Joystick, direction-panel and touch input all end
 * in the shared moveface field and a setYaoganAJ call on the local hero. The remaining reload
 * methods redraw avatars, scores, tool slots and the bomb-mode progress bars from data passed in
 * or read from HeroManger.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;

	/// <summary>
	/// Has no base class, so Unity never calls the Start method below, and coroutines have to be
	/// started on BattleUIController.Instance.
	/// </summary>
	public class BattleUIController2
	{	
		// 属主
		private BattleUIController owner ;
		private bool isDirection = true ; //默认横屏状态(游戏状态)

		private UnityEngine.GameObject battleUiObj ;
		/// <summary>
		/// Maps the step codes used by onPressYaogan to their buttons: 10 is the right button and
		/// 20, 31, 32, 33, 34 are middle buttons 0 to 4. The button shrinks to 0.8 scale while
		/// pressed.
		/// </summary>
		private Dictionary<int,UnityEngine.GameObject> index2Button = new Dictionary<int, UnityEngine.GameObject>();// Battle处理方式 ID 对应按钮标识;
		// 获取战绩标签
		private Dictionary<int,Dictionary<int,UILabel>> battleRightScoreLabel = new Dictionary<int,Dictionary<int,UILabel>>();
		
		// 替换图片展示
		private Dictionary<int,UnityEngine.GameObject> battleRightToolObjList = new Dictionary<int, UnityEngine.GameObject>();
		/// <summary>
		/// Along with the object and label maps, keyed 0 to 4 for the middle button row of the
		/// joystick prefab. These maps are filled only when runModel is 2.
		/// </summary>
		private Dictionary<int,UISprite> battleRightToolSpriteList = new Dictionary<int, UISprite>();
		// 数量为1的时候,隐藏文本
		private Dictionary<int,UILabel> battleRightToolLabelList = new Dictionary<int, UILabel>();
			
		/// <summary>
		/// Keyed by leaderboard row 1 to 4 and filled only in ONE_VS_ALL battles.
		/// reloadRightHeroCore writes names and scores into them by rank.
		/// </summary>
		private Dictionary<int,UILabel> battleRankNameLabelList = new Dictionary<int, UILabel>();
		private Dictionary<int,UILabel> battleRankScoreLabelList = new Dictionary<int, UILabel>();

		//炸弹ui
		private UnityEngine.GameObject bombModelUiObj ;
		private UnityEngine.GameObject mbNoticeObj ;

		// 一个人的时候和两个人的时候切换ui
		private UnityEngine.GameObject aloneModelObj ;
		private UILabel aloneModelTextUI ; // 数字
		private UILabel aloneModelTextUI2  ; // 积分文本
		
		/// <summary>
		/// Fill fraction left by the previous reloadBombModelUi call for either team. The next
		/// call's bar animation starts from it.
		/// </summary>
		private float lastBombModelVal ;


		// 摇杆或者点击屏幕改变方向使用
		public UnityEngine.GameObject yaoganObj;
		private UnityEngine.GameObject yaoganBgObj1;
		private UnityEngine.GameObject yaoganBgObj2;
		private UnityEngine.GameObject yaoganBgObj3;
		private UnityEngine.GameObject yaoganBgObj4;
		private UnityEngine.GameObject yaoganBgObj5;

		public Joystick yaoganJoy;
		public BattleDirectionPanel battleDirectionPanel;
		public BattleSetPhonePanel battleSetPhonePanel;

		// 向左还是向右移动
		private bool isClickFace= false;
		// 移动方向
		public int moveface = 0 ; 

		// 炸弹按钮
		public bool isPutBomb = false;

		// 飞机报警
		private Dictionary<int,int> planePlayDropTool;
		/// <summary>
		/// Bottom row of the three-row band the plane drops into. The band covers rows
		/// planePlayHeight-2 to planePlayHeight.
		/// </summary>
		private int planePlayHeight = 0;
		/// <summary>
		/// Seconds at which a flight starts, taken from config entry 1 split on '|'. Each entry
		/// must parse as an int, because mUpdate parses every entry on every frame.
		/// </summary>
		private string []airPlaneTime; // 飞机什么时候开始执行
		public UnityEngine.GameObject planeImage;
		/// <summary>
		/// Set by showPlane. Cleared once the plane passes x &lt; -2 or the game stops.
		/// </summary>
		private bool isPlayPlane = false ;// 飞机的动画状态

		private UnityEngine.GameObject PanelRightTopObj;


		private UnityEngine.GameObject setTip;
		private bool isShowSetGuide;
		/// <summary>
		/// Timing events counted while the settings tip is shown. The tenth one closes it.
		/// </summary>
		private int count;

		private UIProgressBar zombieCdUi; // 僵尸大招倒计时

		/// <summary>
		/// Zombie mode only: element 0 is shown to humans and element 1 to zombies, as chosen by
		/// reloadMbNotice.
		/// </summary>
		private string[] targetDesList; // 僵尸模式切换描述

		public BattleUIController2 ()
		{
		}

		void Start(){
		}

		// 初始化
		public void init(BattleUIController _owner,UnityEngine.GameObject _battleUiObj)
		{
			owner = _owner; // 属主
			battleUiObj = _battleUiObj;
			// Read once per battle. The seconds here are compared with frame counts in mUpdate
			// after multiplying by 60.
			airPlaneTime = BaseData.VariableBaseMap[1].stringValue.Split('|');
			PanelRightTopObj = battleUiObj.transform.Find("ui_new/panel_right_top").gameObject;

			// 右侧个人信息
			for(int i = 1;i < 5;i++)
			{
				// Shown on every pass, but hidden and left on the first pass unless the battle is
				// ONE_VS_ALL. In that case the name and score labels of all four rows are cached.
				PanelRightTopObj.gameObject.SetActive(true);
				if(Constant.battleType != BATTLE_TYPE.ONE_VS_ALL)
				{
					PanelRightTopObj.gameObject.SetActive(false);
					break;
				}
				battleRankNameLabelList[i] = battleUiObj.transform.Find("ui_new/panel_right_top/top_bg/Image_rank"+i+"/Text_name").GetComponent<UILabel>();
				battleRankScoreLabelList[i] = battleUiObj.transform.Find("ui_new/panel_right_top/top_bg/Image_rank"+i+"/Text_score").GetComponent<UILabel>();
			}

			// In Unlimit battles both team bars are reset to 0 before the panel shows.
			// reloadBombModelUi returns at once for any other battle type, so this order matters
			// only here.
			bombModelUiObj =  battleUiObj.transform.Find("ui_new/panel_middle/Sprite2").gameObject;
			if (Constant.battleType == BATTLE_TYPE.Unlimit){
				reloadBombModelUi(1,0);
				reloadBombModelUi(2,0);
				bombModelUiObj.SetActive(true);
			}else{
				bombModelUiObj.SetActive(false);
			}

			// The plane is taken from the pool and parked at (100,100), away from the map, until
			// showPlane moves it into place.
			addPlane();

			mbNoticeObj = battleUiObj.transform.Find("mbNotice").gameObject;

			// An empty TargetDes hides the objective notice. Otherwise the notice shows, and
			// mUpdate hides it on frame 780.
			if (BaseData.OpenBaseMap[(int)Constant.battleType].TargetDes != string.Empty){
				string _str = BaseData.OpenBaseMap[(int)Constant.battleType].TargetDes;
				// A zombie TargetDes holds two '|'-separated texts. Only the first is shown now,
				// and a description without '|' would leave targetDesList too short for
				// reloadMbNotice.
				if(Constant.battleType == BATTLE_TYPE.ZOMBIE)
				{
					targetDesList = _str.Split('|');
					_str = targetDesList[0];
				}				
				mbNoticeObj.transform.Find("Sprite2/Text2").GetComponent<UILabel>().text = _str;
				mbNoticeObj.SetActive(true);
			}else{
				mbNoticeObj.SetActive(false);
			}

			// Hides the second team background and all six avatar slots (icon1_1 to icon2_3).
			// reloadRightHeroUi reveals them one hero at a time.
			battleUiObj.transform.Find("ui_new/bgSprite2").gameObject.SetActive(false);

			for(int a =1 ; a < 3 ;a++)
			{
				for(int b = 1; b < 4 ;b++)
				{
					battleUiObj.transform.Find("ui_new/bgSprite" + a + "/icon" + a+"_" +b ).gameObject.SetActive(false);
				}
			}

			// Only runModel 2 builds on-screen controls. In runModel 1 the tool maps stay empty,
			// and reloadNumToolIcon returns before touching them.
			if(Constant.runModel == 2)
			{
				// These are static events, so clear() has to unsubscribe them. Delegates built
				// from the same target and method compare equal, which lets the new delegates
				// there match these.
				Joystick.On_JoystickHolding +=  new Joystick.JoystickEventHandler(Joystick_On_JoystickHolding);
			    Joystick.On_JoystickMoveEnd +=  new Joystick.JoystickEventHandler(Joystick_On_JoystickMoveEnd);

				Model.eventManager.addEventListener(BaseEvent.Timing, onTiming);
				Model.eventManager.addEventListener(BaseEvent.PressDirection, onPressDirection);

				yaoganObj = PoolManager.Instance.GetObj("battle_joy","prefabs");
				Utils.setParent(yaoganObj,View.ui.uiParent);
				
				yaoganJoy = yaoganObj.transform.Find("NguiJoystick").GetComponent<Joystick>();
				
				battleDirectionPanel = yaoganObj.transform.Find("battleDirectionPanel").GetComponent<BattleDirectionPanel>();	
				// Adds the component when the prefab lacks it, so the show and hide calls below
				// always have a panel to act on.
				if(battleDirectionPanel == null) {
					battleDirectionPanel = yaoganObj.transform.Find("battleDirectionPanel").gameObject.AddComponent<BattleDirectionPanel>();	
				}
				
				battleSetPhonePanel = yaoganObj.transform.Find("battleSetPhonePanel").GetComponent<BattleSetPhonePanel>();
				if(battleSetPhonePanel == null) {
					battleSetPhonePanel = yaoganObj.transform.Find("battleSetPhonePanel").gameObject.AddComponent<BattleSetPhonePanel>();	
				}
				battleSetPhonePanel.hide();
						
				redrawModel();
				
				UIEventListener.Get(yaoganObj.transform.Find("btnSet").gameObject).onClick = onClickSet;
				
				setTip = yaoganObj.transform.Find("setTip").gameObject;
				setTip.SetActive(false);
				
				tryShowSetGuide();
				
				// The controls start hidden. setShowUi calls closeYaogan(true) to show them once
				// the battle begins.
				closeYaogan();		

				// Index i maps to Buttonm_i, the same order used by index2Button and the press
				// handlers below.
				for(int i=0;i<5;i++)
				{
					battleRightToolSpriteList[i] = yaoganObj.transform.Find("bg2/Buttonm_"+i+"/Image_prop").gameObject.GetComponent<UISprite>();
					battleRightToolLabelList[i] = yaoganObj.transform.Find("bg2/Buttonm_"+i+"/Image_bg/Label").gameObject.GetComponent<UILabel>();
					battleRightToolObjList[i] = yaoganObj.transform.Find("bg2/Buttonm_"+i+"/Image_bg").gameObject;
				}

				// num 0 puts slot 0 in its empty state: sprite p_0 and the count background
				// hidden.
				reloadNumToolIcon(0,0,0); 
				
				// Middle button i gets code noArr[i]. Clear before Add keeps a repeated init from
				// throwing on duplicate keys.
				List<int> noArr = new List<int>(){20,31,32,33,34};
				index2Button.Clear();
				index2Button.Add(10, yaoganObj.transform.Find("bg2/Buttonr_0").gameObject);
				for(int i =0; i <noArr.Count; i++)
				{
					int keyId = noArr[i];
					GameObject noObj = yaoganObj.transform.Find("bg2/Buttonm_"+i).gameObject;
					index2Button.Add(keyId,noObj);
				}

				// 移动
				
				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonm_0").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(20,isPress);
				};
				// 功能按钮
				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonm_1").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(31,isPress);
				};

				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonm_2").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(32,isPress);
				};

				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonm_3").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(33,isPress);
				};

				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonm_4").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(34,isPress);
				};

				UIEventListener.Get(yaoganObj.transform.Find("bg2/Buttonr_0").gameObject).onPress = (GameObject go, bool isPress) => {
					onPressYaogan(10,isPress);
				};
			}
		}

		//====================================================================================
		// 关闭头像头像
		public void closeHeroHead(HeroController _hc,bool isChange = false){

			Debug.Log("closeHeroHead isChange" + isChange + " sdfsd" + AppDelegate.curFrame);
			
			// The slot row and column come from the hero's helper and form the same bgSprite/icon
			// path that reloadRightHeroUi filled.
			int uiSortId1 = _hc._heroHelper1.uiSortId1;
			int uiSortId2 = _hc._heroHelper1.uiSortId2;
			GameObject shadowObj = battleUiObj.transform.Find("ui_new/bgSprite"+ uiSortId1 + "/icon" + uiSortId1+"_" +uiSortId2 +"/sIcon").gameObject;
			
			shadowObj.SetActive(true);
			UISprite iconSprite = shadowObj.GetComponent<UISprite>();
			// Shows the shadow overlay over the avatar. isChange picks between the two overlay
			// sprite names, and openHeroHead hides the overlay again.
			if(isChange)
			{
				iconSprite.spriteName = "icon_-2";
			}
			else
			{
				iconSprite.spriteName = "icon_-1";
			}
			
		}

		// 打开头像
		public void openHeroHead(HeroController _hc){

			int uiSortId1 = _hc._heroHelper1.uiSortId1;
			int uiSortId2 = _hc._heroHelper1.uiSortId2;
			GameObject shadowObj = battleUiObj.transform.Find("ui_new/bgSprite"+ uiSortId1 + "/icon" + uiSortId1+"_" +uiSortId2 +"/sIcon").gameObject;
			shadowObj.SetActive(false);
		}
		//===========================================================================
		   
		// 重新加载道具栏
		public void reloadNumToolIcon(int _id,int num,int _type = 0)
		{

			// runModel 1 has no tool bar, and the slot maps are empty, so the method returns at
			// once.
			if(Constant.runModel == 1)
			{
				return;
			}
			Debug.Log("reloadNumToolIcon " + _id + " num" + num  + " _type" + _type);
			// A positive _type sets the icon first, but num 0 then overrides it with p_0.
			if(_type > 0)
			{
				battleRightToolSpriteList[_id].spriteName =  "p_" + _type;
			}

			if(num == 0)
			{
				battleRightToolSpriteList[_id].spriteName =  "p_0";
				battleRightToolObjList[_id].SetActive(false);
			}else{
				battleRightToolObjList[_id].SetActive(true);
			}

			// The count text and its background show only for two or more. For example, num 1
			// keeps the icon but hides the background with empty text, while num 3 shows "x3";
			// zero and negative counts also end hidden.
			if(num > 1){
				battleRightToolLabelList[_id].text = "x" + num;
			}else{
				battleRightToolLabelList[_id].text = string.Empty;
				battleRightToolObjList[_id].SetActive(false);
			}
		}

		//刷新控制道具
		public void reloadCtrlToolIcon(int _type,int num)
		{
			// Always writes slot 0 and its count text. Only the background visibility depends on
			// num being above 1.
			battleRightToolSpriteList[0].spriteName =  "p_" + _type ;
			battleRightToolLabelList[0].text = "x" + num;
			if(num <= 1)
			{
				battleRightToolObjList[0].SetActive(false);
			}else{
				battleRightToolObjList[0].SetActive(true);
			}
		}

		public void clear()
		{
			// Mirrors the subscriptions made in init, which happen only in runModel 2.
			if(Constant.runModel == 2)
			{
				Joystick.On_JoystickHolding -=  new Joystick.JoystickEventHandler(Joystick_On_JoystickHolding);
			    Joystick.On_JoystickMoveEnd -=  new Joystick.JoystickEventHandler(Joystick_On_JoystickMoveEnd);
				Model.eventManager.removeEventListener(BaseEvent.Timing, onTiming);
				Model.eventManager.removeEventListener(BaseEvent.PressDirection, onPressDirection);
			}
		}

		// 刷新进入游戏界面
		public void mUpdate(float _deltatime)
		{
			// The test is exact frame equality, so the notice closes only if mUpdate runs on that
			// exact frame.
			if (AppDelegate.curFrame == 780) // 如果13秒了,就关闭
			{
				if (mbNoticeObj.active){
					mbNoticeObj.SetActive(false);
				}
			}

			// 保证飞机是在战斗的中途进入道具
			if (Constant.battleType != BATTLE_TYPE.FOOTBALL){
				// Each entry is in seconds and is multiplied by 60 to get a frame: an entry of 30
				// fires on frame 1800. The index i goes to showPlane so each flight uses different
				// random seeds, and break allows one launch per frame.
				for(int i = 0; i < airPlaneTime.Length; i++){
					if(AppDelegate.curFrame == int.Parse(airPlaneTime[i]) * 60){
						showPlane(i);
						break;
					}
				}
			}	
			
		if(isPlayPlane)
		{
			
			// Moves 0.15 units left every third frame. Starting at MapWidth+1 and ending past -2
			// takes (MapWidth+3)/0.15 steps, so a width of 15 gives 120 steps, or 360 frames.
			if(AppDelegate.curFrame%3 == 0)
			{
				float currentSpeedX = planeImage.transform.position.x - 0.15f;
				float currentSpeedY = planeImage.transform.position.y;
				planeImage.transform.position = new Vector2(currentSpeedX,currentSpeedY);

				// The plane is also parked if the game stops mid-flight, and any undropped plan is
				// then left unused.
				if(planeImage.transform.position.x < -2 || !AppDelegate.gameStart)
				{
					isPlayPlane = false;
						planeImage.transform.position = new Vector2(100, 100);
				}
				else{
									// 当飞机移动到哪一列，就开始投放道具
				int pos = (int)currentSpeedX;
					
				
				// 宇宙飞机播报高度 因为是正方形 一次要播报3行
				for(int i = planePlayHeight - 2 ; i <= planePlayHeight ; i++){
					
					// The column is the plane x truncated to int. Each frame over a column checks
					// the three band rows for planned drops.
					int tyId = Constant.getTyId(pos,i);

					//飞机播报占领区域的道具,包含之前的
					if(planePlayDropTool.ContainsKey(tyId) && planePlayDropTool[tyId] != 0){

						// Any prop already in the cell is destroyed first. A new prop is created
						// only where there is no bomb and the cell is not a wall.
						Point point = SingtonMgr.mapFactory.MapPointList[pos,i];
						if(point.propObj != null)
						{
							point.propObj.destoryBody();
						}
						// 如果这个地圖上面有炸弹的话就不掉道具,要是地板的话也不出
						if(point.bombObj == null && point.IsWall == 0){
						PropController prop = SingtonMgr.propFactory.createProp(Constant.getTyId(pos,i),planePlayDropTool[tyId],new Vector2(pos,i),string.Empty);
						prop.setvisibles(true);
						}
						// Zeroed whether or not a prop was created, so the later frames the plane
						// spends over the same column drop nothing again.
						planePlayDropTool[tyId] = 0;// 执行后归0

					}
				}
				}
			}
		}	

		if(Constant.battleType == BATTLE_TYPE.ZOMBIE)
		{
			// zombieCdUi is assigned only in setShowUi for a zombie hero.
			ModelZombieHelper modelZombieHelper = HeroManger.Instance.getMyHero()._modelZombieHelper;
			if(modelZombieHelper != null && modelZombieHelper.ZombieCCTime > 0 )
			{
				zombieCdUi.value = 0;
			}
			else if (modelZombieHelper != null && modelZombieHelper.ZombieJNTime > 0)
			{
				// ZombieCCTime takes precedence and empties the bar. Otherwise the fill is 1 minus
				// ZombieJNTime over startZombieCCDownTime, and when neither time is positive the
				// bar keeps its last value.
				zombieCdUi.value = 1 - (modelZombieHelper.ZombieJNTime/modelZombieHelper.startZombieCCDownTime);
			}
		}
		}

		// 重置战斗右侧状态
		public void reloadRightHeroUi(string uid,int i,int j)
		{
			Debug.Log("reloadRightHeroUi " + uid + " i" + i + " j" + j);
			HeroController hc = HeroManger.Instance.getHeroById(uid);

			// In ONE_VS_ALL battles only the local player's slot is drawn.
			if (Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)
			{
				if(uid != Constant.UId)
				return;
			}

			battleUiObj.transform.Find("ui_new/bgSprite" + i).gameObject.SetActive(true);
			
			GameObject iconObj = battleUiObj.transform.Find("ui_new/bgSprite"+ i + "/icon" + i+"_" +j ).gameObject;
			iconObj.SetActive(true);

			// For zombie-team heroes, headImage is overwritten in the hero's shared battle data
			// before the avatar item is built.
			if(hc.TeamId == HeroManger.Instance.ZombieTid){
				hc.teamData.battleData.headImage = 1901; // 哥虐的头像
			}

			// Reuses the avatar component on the slot, or adds one the first time.
			BaseUserItem script = iconObj.transform.GetComponent<BaseUserItem>();
			if (script == null){
				script =  iconObj.AddComponent<BaseUserItem>();	
			}
			script.updateData(new BaseUserItemVo(hc.teamData.battleData.name,hc.teamData.battleData.headImage,hc.teamData.battleData.headBoxId,hc.teamData.battleData.vipLevel));
			
			iconObj.transform.Find("ImageName/labName").gameObject.GetComponent<UILabel>().text = hc.teamData.battleData.name;

			// 其它人物的等级
			iconObj.transform.Find("ImageName").gameObject.GetComponent<UISprite>().spriteName = Proxy.userProxy.getUserDecorateIcon(hc.heroOtherSkinList[1]);
			iconObj.transform.Find("level/bgLevel").gameObject.GetComponent<UISprite>().spriteName = Proxy.userProxy.getUserDecorateIcon(hc.heroOtherSkinList[2]);
			iconObj.transform.Find("level/level").gameObject.SetActive(false);
			iconObj.transform.Find("level/levelNum").gameObject.GetComponent<UILabel>().text = hc.teamData.battleData.level.ToString();

			// 记录右侧的擂台总数
			if (!battleRightScoreLabel.ContainsKey(i)){
				battleRightScoreLabel[i] = new Dictionary<int, UILabel>(); 
			}
			// Caches the score label per slot so reloadRightHeroKillNum can update it. Kill counts
			// for slots never drawn here are skipped there.
			battleRightScoreLabel[i][j] = iconObj.transform.Find("Text_core").gameObject.GetComponent<UILabel>();

		}

		public void reloadRightHeroUi2(int key,int num)
		{
			// Shows only bSprite num under team background key. A num outside 1 to 3 hides all
			// three.
			for(int i = 1 ; i < 4; i++)
			{
				battleUiObj.transform.Find("ui_new/bgSprite" + key + "/bSprite" + i).gameObject.SetActive(num == i ? true : false);
			}
		}
		
		public void reloadZombieHead(string uid,int i,int j)
		{
			HeroController hc = HeroManger.Instance.getHeroById(uid);
			GameObject iconObj = battleUiObj.transform.Find("ui_new/bgSprite"+ i + "/icon" + i+"_" +j ).gameObject;
			// Replaces only the inner icon sprite with a fixed head-image item icon. The name,
			// level and score labels are left unchanged.
			iconObj.transform.Find("icon").gameObject.GetComponent<UISprite>().spriteName = Proxy.userProxy.getItemIcon(ITEM_TYPE.HEAD_IMAGE,901);
		}

		public void reloadMbNotice(){
			// 僵尸模式更改任务目标文本
			if(Constant.battleType == BATTLE_TYPE.ZOMBIE)
			{
				HeroController myhero = HeroManger.Instance.getMyHero();
				// Chooses the text by the local hero's current zombie state, so this must be
				// called again after that state changes.
				mbNoticeObj.transform.Find("Sprite2/Text2").GetComponent<UILabel>().text = myhero._modelZombieHelper.IsZombie? targetDesList[1] : targetDesList[0] ;
			}
		}

		// 刷新右侧牌照信息
		public void reloadRightHeroCore()
		{
			// 只有一个敌人的时候 数据更新
			if(Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)
			{
				for(int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
				{
					string uid = HeroManger.Instance.heroMapsKey[i];
					HeroController hc = HeroManger.Instance.heroMaps[uid];
					// Rank 0 falls back to team position, so a hero with TeamKey 0 and no rank
					// goes to row 1. The key has to land in rows 1 to 4, which are the only rows
					// cached.
					int _key = hc._heroHelper1.getScoreRank();
					_key = _key == 0 ? hc.TeamKey + 1: _key;
					battleRankNameLabelList[_key].text = hc.teamData.battleData.name;
					battleRankScoreLabelList[_key].text = "" + hc._heroHelper1.getScoreNum();
					if(hc.Uid == Constant.UId){
						// The local player's row is tinted green and every other row white.
						// Because rows are reused as ranks change, every row gets its colour reset
						// here.
						battleRankNameLabelList[_key].color = new Color(0.0f,1.0f, 0.3529412f, 1.0f);
						battleRankScoreLabelList[_key].color = new Color(0.0f,1.0f, 0.3529412f, 1.0f);
					}else{
						battleRankNameLabelList[_key].color = Color.white;
						battleRankScoreLabelList[_key].color = Color.white;
					}
				}
			}
		}

		// 右侧的总杀人数量
		public void reloadRightHeroKillNum(int i,int j,int num)
		{
			// Slots never drawn by reloadRightHeroUi are skipped silently.
			if(battleRightScoreLabel.ContainsKey(i) && battleRightScoreLabel[i].ContainsKey(j))
			{
				battleRightScoreLabel[i][j].text = "" + num;
			}
		}

		// 添加飞机
		public void addPlane()
		{
			// The single plane object is reused for every flight, and each showPlane call
			// repositions it.
			planeImage = PoolManager.Instance.GetObj("planeObj","prefabs");
			planeImage.transform.position = new Vector2(100, 100);
		}

		// 飞机调用
		public void showPlane(int times)
		{
			// 开始播报道具
			int dropTotal = 0 ;
			Dictionary<int,AirplaneDropBaseVo> dropMap = new Dictionary<int,AirplaneDropBaseVo>();
			Dictionary<int,int> dropMiniMap = new Dictionary<int,int>();
			Dictionary<int,int> dropMaxMap = new Dictionary<int,int>();

			// Builds weighted ranges from the drop rows for the current map, skipping tools
			// flagged in notShowList and repeated ToolIds. Each tool gets previous total+1 to
			// running total, except tool 1, whose minimum is fixed at 1. Weights 5 and 3 for tools
			// 1 and 2 give 1–5, 6–8 and dropTotal 8.
			for(int i = 1;i <= BaseData.AirplaneDropBaseMap.Count;i++)
			{
				AirplaneDropBaseVo data = BaseData.AirplaneDropBaseMap[i];

				if (data.MapId == SingtonMgr.mapFactory.nowMapId && SingtonMgr.mapFactory.notShowList[data.ToolId] == 0 && !dropMap.ContainsKey(data.ToolId)){
					dropMap.Add(data.ToolId,data);
					// 添加到对应的提存中
					dropMiniMap.Add(data.ToolId,data.ToolId == 1 ? 1 : dropTotal + 1);
					dropTotal +=  data.ToolWeight;
					dropMaxMap.Add(data.ToolId,dropTotal);
				}
			}

			// Tool 1's row also supplies the item count below, so without it no flight happens.
			if(!dropMap.ContainsKey(1))
			{
				return;
			}

			// The item count is drawn between tool 1's ToolNumMin and ToolNumMax, seeded by battle
			// start time and flight index.
			int allNum = Constant.getRandBySeed((AppDelegate.startBattleTime + 1000 * times),dropMap[1].ToolNumMin,dropMap[1].ToolNumMax);

			Dictionary<int,int> typeList = new Dictionary<int, int>();
			for(int i = 0; i < allNum ; i++){
				// Each item draws 1 to dropTotal and takes the first tool id, scanning 1 to
				// ToolBaseMap.Count, whose range holds the draw; with the ranges above, 7 gives
				// tool 2. typeList is keyed 0, 1, 2 in draw order, and a draw that matches no
				// range adds nothing.
				int randNum = Constant.getRandBySeed((AppDelegate.startBattleTime + 1000 * times + i * 10),1,dropTotal);
				
				for(int j=1;j <= BaseData.ToolBaseMap.Count;j++)
				{
					if(dropMap.ContainsKey(j) && randNum >= dropMiniMap[j] && randNum <= dropMaxMap[j]){
						typeList.Add(typeList.Count,j);
						break;
					}
				}
			}
			int yy = 1;
			// Picks the band's bottom row using 3 and MapHeight-3 as bounds. The band is rows
			// yyCount-2 to yyCount, the same rows mUpdate drops into.
			int yyCount = Constant.getRandBySeed((AppDelegate.startBattleTime + AppDelegate.curFrame + (times*100) + yy),3,Constant.MapHeight - 3);

			Dictionary<int,int> randArray =new Dictionary<int, int>();
			Dictionary<int,int> itemMaps =new Dictionary<int, int>();
			 // Collects every free cell across the full width of those rows: not a wall, IsWarn
			 // not 101, and no prop. Cells are keyed 0, 1, 2 in scan order.
			 for(int i = yyCount -2 ;i <= yyCount; i++){
			 	for(int j= 0;j<Constant.MapWidth;j++){
					Point p = SingtonMgr.mapFactory.MapPointList[j,i];
					if (p.IsWall == 0 && p.IsWarn != 101 && p.propObj == null){
						randArray.Add(randArray.Count,Constant.getTyId(j,i));
					}
			 	}
			 }
			// 假如当前的空间比道具的总数量多
			if(randArray.Count > allNum){
				// Shuffles only when there are more free cells than items. Otherwise the cells are
				// used in scan order.
				Constant.Shuffle(randArray,0);// 让位置出现随机性
			}

			// Pairs the i-th cell with the i-th tool. With fewer cells or fewer drawn tools than
			// allNum, the surplus items are dropped.
			for( int i = 0; i < allNum; i++){
				if(randArray.ContainsKey(i) && typeList.ContainsKey(i)){
					itemMaps[randArray[i]] = typeList[i];
				}
			}
			// Replaces any earlier plan. mUpdate uses it up column by column as the plane passes.
			planePlayDropTool = itemMaps;
			planePlayHeight = yyCount;
			// 激活动画
			planeImage.transform.position = new Vector2(Constant.MapWidth + 1,planePlayHeight+ 1f);
			isPlayPlane = true;
			planeImage.SetActive(true);
		}

		// 一个人时候加载ui
		public void reloadAloneGetScoreUi(int val1,int val2)
		{
		}
		
		/// <summary>
		/// The number pulses through scales 0.5, 1.2, 1.1, 1, 0.9 and 1, holds half a second, then
		/// rises 5 units per step until its local y passes 30, when the text is cleared.
		/// </summary>
		private IEnumerator showaloneMoelUiAction(){
			
			aloneModelTextUI.color = new Color(255, 228,0, 150 );
			aloneModelTextUI.transform.localScale = new Vector3(0.5f,0.5f, 0.5f);
			yield return new WaitForSeconds(0.02f);	
			
			aloneModelTextUI.color = new Color(255, 228,0, 255 );
			aloneModelTextUI.transform.localScale = new Vector3(1.2f,1.2f, 1.2f);
			yield return new WaitForSeconds(0.01f);

			aloneModelTextUI.transform.localScale = new Vector3(1.1f,1.1f, 1.1f);
			yield return new WaitForSeconds(0.01f);

			aloneModelTextUI.transform.localScale = new Vector3(1f,1f, 1f);
			yield return new WaitForSeconds(0.01f);
						
			aloneModelTextUI.transform.localScale = new Vector3(0.9f,0.9f, 0.9f);	
			yield return new WaitForSeconds(0.01f);
						
			aloneModelTextUI.transform.localScale = new Vector3(1f,1f, 1f);	
			yield return new WaitForSeconds(0.5f);	
					
			aloneModelTextUI.color = new Color(255, 228,0, 50 );
			
			while(true){
				yield return new WaitForSeconds(0.01f);	
				Vector3 oldPos = aloneModelTextUI.transform.localPosition;
				aloneModelTextUI.transform.localPosition = new Vector3(oldPos.x,oldPos.y + 5, oldPos.z);	
				if (aloneModelTextUI.transform.localPosition.y > 30) {
					aloneModelTextUI.text = string.Empty;
					break;
				}
				
			}
		}

		// 炸弹相关

		// 进度条动画
		public void reloadBombModelUi(int teamid, int num)
		{
			// Both team bars exist only in Unlimit battles.
			if(Constant.battleType != BATTLE_TYPE.Unlimit){
				return;
			}
			
			bombModelUiObj.transform.Find("Scrollbar" + teamid + "/LabelNun").GetComponent<UILabel>().text = "" + num;

			// The bar restarts from the fraction stored by the last call, whichever team that call
			// was for.
			bombModelUiObj.transform.Find("Scrollbar" + teamid).GetComponent<UIProgressBar>().value = lastBombModelVal;
			// progressBar1
			float maxVal = BaseData.VariableBaseMap[15].intValue;



			// 增长动画
			BattleUIController.Instance.StopCoroutine("showBombMoelUiAction");
			// Runs on BattleUIController.Instance because this class cannot start coroutines
			// itself.
			BattleUIController.Instance.StartCoroutine(showBombMoelUiAction(teamid,num,maxVal));


			// maxVal is float, so this is real division: num 30 with a max of 100 stores 0.3.
			lastBombModelVal = num/ maxVal;
		}


		// 得分增长动画方式
		IEnumerator showBombMoelUiAction(int teamid, int num,float maxVal) {

			GameObject _obj = bombModelUiObj.transform.Find("Scrollbar" + teamid + "/LabelNun").gameObject;
			UIProgressBar _bar = bombModelUiObj.transform.Find("Scrollbar" + teamid).GetComponent<UIProgressBar>();
			
			bool isUp = true;
			bool isUpdate = true;
			while(true){
				yield return new WaitForSeconds(0.01f);
				
				// Rises 0.005 every 0.01 s until it reaches num/maxVal, so going from 0.3 to 0.5
				// takes 40 steps. A target below the start snaps down on the first step.
				_bar.value = _bar.value + 0.005f;
					
				if (_bar.value >=((float)num)/maxVal){
					_bar.value =((float)num)/maxVal;
					_obj.transform.localScale = new Vector3(1f,1f,1f);
					break;
				} 
				// Meanwhile the number label grows by 0.1 per step up to 2, then shrinks back to
				// 1, once. If the bar finishes first, the break resets the scale to 1.
				if(isUpdate){
					float scale = _obj.transform.localScale.x;
					if (isUp){
						scale = scale + 0.1f;
						_obj.transform.localScale = new Vector3(scale,scale,scale);
						if(scale >= 2){
							isUp = false;
							continue;
						}
					}else{
						scale = scale - 0.1f;
						_obj.transform.localScale = new Vector3(scale,scale,scale);
						if(scale <= 1){
							_obj.transform.localScale = new Vector3(1f,1f,1f);
							isUpdate = false;
						}
					}
				}
			}
			
		}


		private void onPressDirection(GameEventArgs e) {
			BattleDirectionVo vo = e.data as BattleDirectionVo;
			// Takes the direction code straight from the panel event and passes it on to the local
			// hero.
			moveface = vo.face;
			HeroManger.Instance.getMyHero().setYaoganAJ(moveface);
		}	

		public void Joystick_On_JoystickHolding(Joystick joystick){
					
			// Angle buckets: (-45,45) gives 3, (-135,-45] gives 2, [45,135) gives 1, and
			// everything else gives 4, so an angle of 90 gives 1. A zero axis gives 0 and returns
			// without calling the hero.
			if(joystick.JoystickName == "NguiJoystick") {
				float angle = joystick.Axis2Angle (true);
				if(joystick.JoystickAxis.x == 0 && joystick.JoystickAxis.y == 0) {
					moveface = 0 ;
					return;
				} else if(angle > -45 && angle < 45) {
					moveface = 3 ;
				} else if(angle <= -45 && angle > -135) {
					moveface = 2 ;
				} else if(angle >= 45 && angle < 135) {
					moveface = 1 ;
				} else if(angle >= 135 && angle <= 180 || angle <= -135) {
					moveface = 4 ;
				} else {
					moveface = 0 ;
				}
				// 设置遥感的方向
				HeroManger.Instance.getMyHero().setYaoganAJ(moveface);
			}
		}

		// 摇杆移动结束
		private void Joystick_On_JoystickMoveEnd(Joystick joystick){
			moveface = 0 ;
			HeroManger.Instance.getMyHero().setYaoganAJ(moveface);

		}

		// 战斗开始之后的显示
		public void setShowUi(){

			// Called once the battle starts: fills the leaderboard, sets the objective text and
			// shows the controls.
			reloadRightHeroCore();
			reloadMbNotice();
			closeYaogan(true);
			// A zombie hero swaps the lower-left panel and starts a guide event. It also assigns
			// zombieCdUi, which mUpdate needs in zombie battles.
			if(HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie){
				Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideZombieStart,new GuideZombieItemVo(2,battleUiObj.transform.Find("ui_new/panel_left_down2/Scrollbar/Sprite1").transform.position,new Vector3(43,40,0))));		
				battleUiObj.transform.Find("ui_new/panel_left_down").gameObject.SetActive(false);
				battleUiObj.transform.Find("ui_new/panel_left_down2").gameObject.SetActive(true);
				zombieCdUi = battleUiObj.transform.Find("ui_new/panel_left_down2/Scrollbar").GetComponent<UIProgressBar>();
				zombieCdUi.value = 1;
				
				battleUiObj.transform.Find("ui_new/panel_left_down2/Scrollbar/Sprite3/Label").GetComponent<UILabel>().text = Proxy.battleSetProxy.getKeyCodeDescribe(BattleKeyEnum.bomb);
			}else{
			battleUiObj.transform.Find("ui_new/panel_left_down").gameObject.SetActive(true);
			battleUiObj.transform.Find("ui_new/panel_left_down2").gameObject.SetActive(false);	
			}
			// Hides leaderboard rows beyond the player count, so 3 players hide row 4.
			for(int i = 1 ;i<5 ;i++){
				// 如果当前的数量比那个数量多，就隐藏		

				if (i > AppDelegate.nowBattlePeoNum){
					battleUiObj.transform.Find("ui_new/panel_right_top/top_bg/Image_rank" + i).gameObject.SetActive(false);
				}
				
					}
				}


		// 关闭摇杆
		public void closeYaogan(bool _bool = false)
		{
		
			// yaoganObj exists only in runModel 2, so elsewhere this does nothing.
			if(yaoganObj == null)
				return ;
			yaoganObj.SetActive(_bool);
		}

		///////////////////////
		/// 小手指引
		///////////////////////
		
		private void onTiming(GameEventArgs e) {
			// Counts only while the tip is shown. The tenth event closes the guide.
			if(isShowSetGuide) { 
				count ++;
				if(count >= 10) {
					finishSetGuide();
				}
			}
		}
		
		public void tryShowSetGuide() {

			// The tip appears only when guide 14 is incomplete and showNewTip is false.
			if(!Model.guideVo.isGuideComplete(14) && !Proxy.indexSceneProxy.showNewTip()) {
				setTip.SetActive(true);
				isShowSetGuide = true;
			}
		}
		
		private void onClickSet(GameObject go) {
			finishSetGuide();
			
			battleSetPhonePanel.show();
		}
		
		private void finishSetGuide()
		{
			setTip.SetActive(false);
			// When guide 14 is still open, it is marked done locally, MarkSetRqst is sent, and
			// counting stops. If it was already complete, only the tip is hidden.
			if(!Model.guideVo.isGuideComplete(14)) 
			{
				Model.guideVo.update(14);
				new MarkSetRqst(14).send();
				
				isShowSetGuide = false;
			}
		}
		
		//操作模式刷新
		public void redrawModel()
		{
			// Exactly one of the joystick and the direction panel is visible, chosen by the saved
			// setting.
			if(Model.battleSetVo.isJoystick)
			{
				yaoganJoy.gameObject.SetActive(true);				
				battleDirectionPanel.hide();
			}
			else
			{
				yaoganJoy.gameObject.SetActive(false);				
				battleDirectionPanel.show();
			}
		}

		// 按钮响应事件
		public void onPressYaogan(int step , bool isPress){
			Debug.Log("onPressYaogan" + step + " isPress" + isPress + " ccccc " + AppDelegate.curFrame);
			if(isPress)
			{
				// Codes 1 and 10 set flags that last while the button is held. Codes 20 and 31 to
				// 34 send hero requests 7 and 9 on press only, with 9 carrying item 1 to 4.
				if(step == 1)
				{
					isClickFace =   true ;
					
				}else if(step == 10){
					isPutBomb = true;
				}// 放置炸弹
				else if(step == 20){
					HeroManger.Instance.getMyHero().sendReqHero(7,true);
				}else if(step >30 ){
					HeroManger.Instance.getMyHero().sendReqHero(9,true,step-30);
				}

				
				if(index2Button.ContainsKey(step))
				{
					index2Button[step].transform.localScale = new Vector2(0.8f,0.8f);
				}

			}else{

				if(step == 1)
				{
					isClickFace =   false;
					moveface = 0;
				}else if(step == 10){
				isPutBomb = false;
			}// 放置炸弹
				// On release, codes 1 and 10 clear their flags, and the button scale returns to 1.
				if(index2Button.ContainsKey(step))
				{
					index2Button[step].transform.localScale = new Vector2(1f,1f);
				}
				
			}
		}

		public Vector3 ScreenPos_to_NGUIPos( Vector3 screenPos )
		{
			// Converts a screen point to world space through the UI camera, then into that camera
			// transform's local space.
			Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
			worldPos = UICamera.currentCamera.transform.InverseTransformPoint(worldPos);
			return worldPos ;
		}
		
		public Vector3 ScreenPos_to_NGUIPos( Vector2 screenPos )
		{
			return ScreenPos_to_NGUIPos(new Vector3(screenPos.x,screenPos.y,0) );
		}
		
		public void changeYaogan()
		{
			// 当你摇杆状态操作的时候	
			if(yaoganObj == null || yaoganBgObj3 == null)
			{
				return ;
			}

			// While face-click is held, touches on the right half of the screen are ignored.
			if(isClickFace)
			{
				// 点击摇杆,屏幕左侧右侧
				if (UICamera.lastTouchPosition.x > Screen.width/2)
				{
					return ;
				}else{

						int faceRadis = 80; 
					   Vector3 v3 = ScreenPos_to_NGUIPos(UICamera.lastTouchPosition);
					   // The offset is measured from yaoganBgObj5 in the camera's local space.
					   v3 -= yaoganBgObj5.transform.localPosition;
					 
					    float v30 =  Vector2.Distance(Vector2.zero, v3);
						if(v30 > faceRadis)
						{
							// Offsets longer than the 80-unit radius are clamped onto the circle,
							// so lastpoint stays within unit length.
							v3 = v3.normalized * faceRadis;
						}

							

					   Vector2 lastpoint = new Vector2(v3.x/faceRadis,v3.y/faceRadis);

					   // Dead zone: x within ±5 and y between -5 and 12 stops the hero and leaves
					   // the knob where it was.
					   if(v3.x < 5 && v3.x > -5 && v3.y < 12 && v3.y > -5)
					   {
						HeroManger.Instance.getMyHero().setYaoganAJ(0);
						return ;
					   }
					   
					
					   float atan = Mathf.Atan2(lastpoint.x,lastpoint.y) * 57.29578f;

					   
					   yaoganBgObj1.transform.localPosition = v3;

					   int dir = HeroManger.Instance.getMyHero().nowDirection;

						///  atan区间是  -180 到 180 

                        if( lastpoint.x == 0  && lastpoint.y == 0)
						{
							moveface = 0;
							
						}else
						{
                       // The four tests split the plane into 90° sectors: y above |x| gives 3, -y
                       // above |x| gives 4, -x above |y| gives 2, and x above |y| gives 1. Points
                       // exactly on a diagonal fall through to 0.
                       if( lastpoint.x < lastpoint.y && lastpoint.x > -lastpoint.y)
						{ 
						   // Turning needs more than 20 units of offset unless the hero already
						   // faces that way (nowDirection -2 here, then 2, 1 and -1 for the
						   // sectors below). Otherwise moveface is 0, so an offset of (0,15) turns
						   // nothing.
						   if(dir == -2 || (dir != -2 && v3.y > 20)){
							moveface = 3 ;
							yaoganBgObj3.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
							yaoganBgObj3.transform.localPosition = new Vector2(0,faceRadis);
						   }else{
							moveface = 0;
						   }
						}else if(lastpoint.x > lastpoint.y && lastpoint.x < -lastpoint.y)
						{
							if(dir == 2 || (dir != 2 && v3.y < -20)){
							moveface = 4 ;
							yaoganBgObj3.transform.rotation = Quaternion.Euler(0f, 0f, -90f);
							yaoganBgObj3.transform.localPosition = new Vector2(0,-faceRadis);
							}else{
								moveface = 0;
							}
						}else  if(lastpoint.x < lastpoint.y && lastpoint.x < -lastpoint.y)
						{
							if(dir == 1 || (dir != 1 && v3.x < -20)){
								moveface = 2 ;
								yaoganBgObj3.transform.rotation = Quaternion.Euler(0f, 0f, 180);
								yaoganBgObj3.transform.localPosition = new Vector2(-faceRadis,0);
							}else{
								moveface = 0;
							}

						}else if(lastpoint.x > lastpoint.y && lastpoint.x > -lastpoint.y)
						{
							if(dir == -1 || (dir != -1 && v3.x > 20)){

							moveface = 1;
							yaoganBgObj3.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
							yaoganBgObj3.transform.localPosition = new Vector2(faceRadis,0);
							}else{
								moveface = 0;
							}
						}else{
							moveface = 0;

						}
						}
						// The arrow shows only while a direction is chosen, and the hero is
						// updated every call.
						if (moveface > 0)
						{
							yaoganBgObj3.SetActive(true);
						}else{
							yaoganBgObj3.SetActive(false);
						}
						HeroManger.Instance.getMyHero().setYaoganAJ(moveface);
				}

			}else{
				// When face-click is not held, the knob recentres, the arrow hides and moveface
				// resets, but the hero is not called.
				yaoganBgObj1.transform.localPosition = Vector2.zero;
				moveface = 0;
				yaoganBgObj3.SetActive(false);	
			}
		}
		
	}
