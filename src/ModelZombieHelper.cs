/*
 * Runs one hero's zombie-mode rules, advanced once per frame through mUpdate and only in ZOMBIE
 * battles. When the owner is the zombie, it records in NearTimeFrame when each other hero came
 * close, kills near heroes outright, and picks up downed ones; zhuaPeople carries one hero above
 * the zombie until releasePeople drops it beside the zombie or passes it to zhuaPeopleByBase,
 * which appends it to the shared HeroManger.basePeopleList. When the owner is human, it revives
 * nearby fallen teammates, runs a save countdown at the base that ends in savePeople, and calls
 * relayDead on heroes whose base timer ran out. Frame timers compare AppDelegate.curFrame with
 * seconds times AppDelegate.SecondFrame, while the float timers count down by delta time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 植物人模式下，僵尸 获得人类的道具
/// </summary>
/// 
public class ModelZombieHelper{
	public HeroController owner;
	public HeroPropHelper propHelper;
	private bool isZombie;
	public int FieldSize1=6;
	public int FieldSize2=4;
	public float startZombieCCTime=3;
	/// <summary>
	/// Seconds loaded into ZombieJNTime on the update where zombieCCTime reaches zero.
	/// </summary>
	public float startZombieCCDownTime=10;
	public float reStopTime=3;
	/// <summary>
	/// Seconds left; isOpenShiye is true on every update that starts with this value above zero.
	/// </summary>
	private float zombieCCTime;
	private float zombieJNTime;
	/// <summary>
	/// Seconds left; while above zero, proximity capture is off, and reaching zero calls
	/// owner.setStopAnmator(0).
	/// </summary>
	private float stopTime;

	private GameObject bombImage;
	/// <summary>
	/// Set while a zombie carries this hero; it blocks a second pickup and teammate revival.
	/// </summary>
	public bool isBeiZhua;
	/// <summary>
	/// The hero this zombie carries. Pickup needs it to be null, so a zombie carries at most one
	/// hero.
	/// </summary>
	public HeroController zhuaPeopleHero;

	/// <summary>
	/// Maps a hero Uid to the frame when that hero entered the 0.8 range; 0 means the hero is not
	/// being tracked.
	/// </summary>
	public Dictionary<string,int> NearTimeFrame = new Dictionary<string,int>();
	/// <summary>
	/// Seconds a downed hero must stay tracked before pickup. If SecondFrame were 30 and tracking
	/// began at frame 100, pickup could happen from frame 190.
	/// </summary>
	public int NearZhuaTime=3;
	/// <summary>
	/// Seconds a hero may stay held at the base before relayDead. The check runs as curFrame -
	/// deadDownTimeFrame &gt;= relayDeadTime * SecondFrame.
	/// </summary>
	public int relayDeadTime=60;


	/// <summary>
	/// Seconds a human must stay within 1 unit of the base before savePeople frees a held hero.
	/// </summary>
	public int NearSaveTime=3;

	public bool isOpenShiye;
	/// <summary>
	/// Frame when this hero was placed at the base, or 0 when not held; zhuaPeopleByBase also uses
	/// it to refuse a second entry.
	/// </summary>
	public int deadDownTimeFrame;
	/// <summary>
	/// Frame when this hero's save countdown started; 0 means no countdown.
	/// </summary>
	public int saveDownTimeFrame;
	/// <summary>
	/// True while this hero is held at the base; it excludes the hero from proximity kills, pickup
	/// and teammate revival.
	/// </summary>
	public bool isBaseToMe;

	/// <summary>
	/// Finds the bombSprite child in every mode, but makes the hero the zombie only in ZOMBIE
	/// battles and only when its TeamId equals HeroManger.ZombieTid.
	/// </summary>
	public ModelZombieHelper (HeroController _owner)
	{
		owner = _owner;
		bombImage = owner.transform.Find ("bombSprite").gameObject;
		if (Constant.battleType != protocol.BATTLE_TYPE.ZOMBIE) {
			return;
		}
		if (HeroManger.Instance.ZombieTid == owner.TeamId) {
			setZombieState(true);
		}
	}
	public bool IsZombie {
		get{
			return isZombie;
		}
	}
	public float ZombieCCTime {
		get {
			return this.zombieCCTime;
		}
		set {
			this.zombieCCTime = value;
		}
	}
	public float ZombieJNTime {
		get {
			return this.zombieJNTime;
		}
		set {
			this.zombieJNTime = value;
		}
	}
	public float StopTime {
		get {
			return this.stopTime;
		}
		set {
			this.stopTime = value;
		}
	}
	/// <summary>
	/// Only a true argument changes anything: it marks the zombie, sets tiPaoPao, resets AI data
	/// and registers the owner as HeroManger's ZombieHero. False leaves the state as it is.
	/// </summary>
	public void setZombieState(bool istrue){
		if (Constant.battleType != protocol.BATTLE_TYPE.ZOMBIE) {
			return;
		}
		if(istrue){
			Debug.Log("zombie 变成僵尸了 teamid"+owner.TeamId+" uid"+owner.Uid);
			//重生的时候这个要重新设置
			isZombie=true;
			//现在屁屁效果一直都存在
			owner.propHelper.tiPaoPao=true;
			owner.resetAiData();
			HeroManger.Instance.ZombieHero=owner;
		}
		
		
	}
	public void init(){
		
	}
	public void mUpdate(float _deltatime){
		if (Constant.battleType != protocol.BATTLE_TYPE.ZOMBIE) {
			return;
		}

		//僵尸和活人的逻辑区别
		for (int i=0;i<HeroManger.Instance.heroMapsKey.Count;i++) {
			string _k=HeroManger.Instance.heroMapsKey[i];
			HeroController _hero = HeroManger.Instance.heroMaps[_k];	
			// Any hero off the duo base map loses its save countdown, and any helper's update can
			// clear it.
			if(!_hero.propHelper.isDuoBaseMap){
				_hero._modelZombieHelper.saveDownTimeFrame=0;
			}

			float distance=Vector2.Distance (owner.MBody.Pos,_hero.MBody.Pos);
			//僵尸
			if(isZombie){						
				// Self and invincible heroes are skipped, and their tracking resets in the else
				// branch below.
				if(_hero.Uid!=owner.Uid &&_hero.wudiTime==0 && !_hero.wudiState){
					if(!NearTimeFrame.ContainsKey(_hero.Uid)){
						NearTimeFrame[_hero.Uid]=0;
					}
					//二塔地图在基地拉人
					if(owner.propHelper.isDuoBaseMap && _hero.propHelper.isDuoBaseMap && _hero.alive){
						AppDelegate.reloadBattleResult=true;
						this.zhuaPeopleByBase(_hero);
					}
					//靠近1格距离
					else if(distance<=0.8f && StopTime==0 && !_hero._modelZombieHelper.isBaseToMe) {
						// Keeps the first frame of the approach so the wait below measures
						// continuous closeness.
						if(NearTimeFrame[_hero.Uid]==0){
							NearTimeFrame[_hero.Uid]=AppDelegate.curFrame;
						}
						//.6格距离内就死亡
						if(distance<=0.6f || _hero.propHelper.isDuoBaseMap){
							if(_hero.alive){
//								此方法重写，直接弄死
								HeroManger.Instance.bombHeroDead(_hero,owner.Uid);
								owner._heroHelper1.addCaptiveNum();
								break;								
							}
						}
						//靠近僵尸后到3秒时间都没死亡，僵尸自己子母炸弹没过，那么将尸体抓起来送到自己的地盘
						if(!_hero.alive && !_hero.isZiJiuSuccess && !_hero._modelZombieHelper.isBeiZhua && zhuaPeopleHero==null && NearTimeFrame[_hero.Uid]>0 && AppDelegate.curFrame-NearTimeFrame[_hero.Uid]>=NearZhuaTime*AppDelegate.SecondFrame){
							this.zhuaPeople(_hero);
							break;
						}
					}
					else{
						// Leaving the 0.8 range, or a running stopTime, resets tracking, so the
						// pickup wait starts over.
						NearTimeFrame[_hero.Uid]=0;
					}
				}
				else{
					if (NearTimeFrame.ContainsKey (_hero.Uid) && _hero.alive) {
						NearTimeFrame [_hero.Uid] = 0;
					}
				}
			}
			//活人,被送到基地后超时没人救，那么立即死亡
			else if(_hero._modelZombieHelper.deadDownTimeFrame>0 && AppDelegate.curFrame-_hero._modelZombieHelper.deadDownTimeFrame>=relayDeadTime*AppDelegate.SecondFrame){
				_hero._modelZombieHelper.relayDead();
			}
		}
		//活人靠近倒下的队友，队友直接复活
		if (!isZombie && owner.alive) {
			for (int i=0;i<HeroManger.Instance.heroMapsKey.Count;i++) {
				string _k=HeroManger.Instance.heroMapsKey[i];
				HeroController _hero = HeroManger.Instance.heroMaps[_k];	
				float distance=Vector2.Distance (owner.MBody.Pos,_hero.MBody.Pos);
				if(!_hero.alive && _hero.Uid!=owner.Uid && !_hero.ifReviveDownTime && !_hero._modelZombieHelper.isBeiZhua && _hero.TeamId == owner.TeamId && !_hero._modelZombieHelper.isBaseToMe
				   && distance<0.6f ){
					_hero.revive (false);
				}
			}
		}


		//活人才可以救人
		if(!isZombie){
			//只有二塔才能救人
			if(HeroManger.Instance.getZombieBaseSavePeople(owner)!=null){
				// If the saver shown in the UI is on revive cooldown, this owner's countdown
				// restarts.
				if(BattleUIController.Instance._uiModelZombie.saveHeroController !=null && BattleUIController.Instance._uiModelZombie.saveHeroController.ifReviveDownTime){
					saveDownTimeFrame=0;
				}
				//倒计时已到
				if(saveDownTimeFrame>0 && AppDelegate.curFrame-saveDownTimeFrame>=NearSaveTime*AppDelegate.SecondFrame){
					this.savePeople();
					saveDownTimeFrame=0;
				}
				else{		
					// Measures the distance to the map's base tile, given as _i and _j.
					float distance=Vector2.Distance (owner.MBody.Pos,
					                                 new Vector2 (SingtonMgr.mapFactory.MapBaseObj._i,SingtonMgr.mapFactory.MapBaseObj._j));
					//要求活人在基地周围1格	
					if(owner.propHelper.isDuoBaseMap && owner.alive && distance<=1.0f){
						//还没有人或者救人，要开始倒计时
						if(BattleUIController.Instance._uiModelZombie.saveHeroController == null){
							setSaveStartState();
						}
					}
					//距离基地太远了，要取消倒计时
					else{
						saveDownTimeFrame=0;
						// Clears the save UI only when this owner is the saver it shows.
						if(BattleUIController.Instance._uiModelZombie.saveHeroController!=null && BattleUIController.Instance._uiModelZombie.saveHeroController.Uid==owner.Uid){
							BattleUIController.Instance._uiModelZombie.showSaveAction3(string.Empty);
						}
					}
				}
			}
			else{
				saveDownTimeFrame=0;
			}

		}	

		// Keeps the carried hero 1.5 units above the zombie on each update.
		if (zhuaPeopleHero != null) {
			zhuaPeopleHero.updatePos (owner.MBody.Pos.x, owner.MBody.Pos.y + 1.5f);
		}
		if (zombieCCTime > 0) {
			zombieCCTime -= _deltatime;
			if(zombieCCTime<0){
				zombieCCTime=0;
			}
			// zombieCCTime was clamped above, so this equality holds once, on the update where it
			// runs out.
			if(zombieCCTime==0){
				ZombieJNTime=startZombieCCDownTime;
			}
			isOpenShiye=true;
		}
		else{
			isOpenShiye=false;
		}
		if (zombieJNTime > 0) {
			zombieJNTime -= _deltatime;
			if(zombieJNTime<0){
				zombieJNTime=0;
			}			
		}
		if (stopTime > 0) {
			stopTime -= _deltatime;
			if(stopTime<0){
				stopTime=0;
			}
			if(stopTime==0){
				owner.setStopAnmator(0);
			}
		}
	}

	/// <summary>
	/// Returns the tracking frame of the first dead hero in heroMapsKey order that has one, or 0.
	/// </summary>
	public int checkNearPeople(){
		for (int i=0;i<HeroManger.Instance.heroMapsKey.Count;i++) {
			string _k=HeroManger.Instance.heroMapsKey[i];
			HeroController _hero = HeroManger.Instance.heroMaps[_k];	
			if(!_hero.alive&&NearTimeFrame.ContainsKey(_hero.Uid) && NearTimeFrame[_hero.Uid]>0){
				return NearTimeFrame[_hero.Uid];
			}
		}
		return 0;
	}
	/// <summary>
	/// 设置倒计时状态
	/// </summary>
	private void setSaveStartState(){
		Debug.Log("setSaveStartState "+owner.Uid+" dsf"+AppDelegate.curFrame);
		// mUpdate compares curFrame against this frame to decide when NearSaveTime has passed.
		saveDownTimeFrame=AppDelegate.curFrame;
		BattleUIController.Instance._uiModelZombie.showSaveAction(owner);
	}
	/// <summary>
	/// 救人
	/// </summary>
	private void savePeople(){
		// basePeopleList is a dictionary keyed 0..Count-1 in arrival order, so entry 0 is the
		// earliest hero held.
		if(HeroManger.Instance.basePeopleList.Count==0){
			return;
		}
		Debug.Log("savePeople "+owner.Uid+" dsf"+AppDelegate.curFrame);
		HeroController _hero = HeroManger.Instance.basePeopleList[0];
		// A hero on revive cooldown is not freed, and the list stays unchanged.
		if(_hero.ifReviveDownTime){
			return;
		}
		_hero.revive (false);
		_hero.gameObject.SetActive (true);
		//如果是植物人的话，delHelper->deadDownTimeFrame要标记为0
		_hero._modelZombieHelper.deadDownTimeFrame=0;
		// Rebuilds the keys so they stay contiguous from 0, because zhuaPeopleByBase appends at
		// key Count. For example, {0:A,1:B,2:C} frees A and leaves {0:B,1:C}.
		Dictionary<int,HeroController> newBaseList=new Dictionary<int,HeroController>();
		for(int i=1;i<HeroManger.Instance.basePeopleList.Count;i++){
			newBaseList.Add(newBaseList.Count,HeroManger.Instance.basePeopleList[i]);
		}
		HeroManger.Instance.basePeopleList=newBaseList;
		BattleUIController.Instance._uiController2.openHeroHead(_hero);
		BattleUIController.Instance._uiModelZombie.removeSpriteHead (HeroManger.Instance.basePeopleList);
		_hero._modelZombieHelper.isBaseToMe=false;
		if(_hero.Uid==Constant.UId){
			Proxy.textTipProxy.addText("您被队友成功救出了");
		}
		//实验要求：如果还没有变成僵尸，我活着要提示教师
		if(!HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie){
			Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideFinish,5));		
		}	
	}
	
	/// <summary>
	/// 抓起来
	/// </summary>
	/// <param name="_hero">Hero.</param>
	private void zhuaPeople(HeroController _hero){
		Debug.Log("zhuaPeople "+_hero.Uid+" fafaf "+AppDelegate.curFrame);
		// Turns off the hero's movement and body and draws it shrunk on sort layer 3000. mUpdate
		// then moves it with the zombie.
		_hero._modelZombieHelper.isBeiZhua=true;
		_hero._modelZombieHelper.saveDownTimeFrame=0;
		_hero.stopHeroMove=true;
		_hero.MBody.Active = false;
		_hero.updatePos (owner.MBody.Pos.x, owner.MBody.Pos.y );
		_hero.setSortLayer (true, 3000);
		_hero.transform.localScale = new Vector2 (0.8f, 0.8f);
		zhuaPeopleHero = _hero;
		//实验要求4：被僵尸冻结后，activity类要弹出提示框：【蓝色小框框】活人被僵尸定住了，拎起来送去达叟	【第一次】			
		if(HeroManger.Instance.getMyHero()._modelZombieHelper.IsZombie){
			Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideFinish,3));
			Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideZombieStart,new GuideZombieItemVo(4,
			                                                              BattleUIController.Instance._uiModelZombie.getBasePosition(),
			                                                              new Vector3(30,40,0))));		
		}

	}	
	/// <summary>
	/// 活着送去基地,或者死的送去自己的地盘
	/// </summary>
	/// <param name="isBase">是否送去基地.</param>
	public void releasePeople(bool isBase =false){
		if(zhuaPeopleHero==null){
			return;
		}
		zhuaPeopleHero._modelZombieHelper.isBeiZhua=false;
		zhuaPeopleHero.stopHeroMove=false;
		zhuaPeopleHero.MBody.Active = true;
		zhuaPeopleHero.transform.localScale = new Vector2 (1, 1);
		zhuaPeopleHero.setSortLayer (true, 0);
		// Convert.ToInt32 rounds the zombie's position to the nearest tile, with .5 going to the
		// even value.
		int _xi=Convert.ToInt32(owner.MBody.Pos.x);
		int _yi=Convert.ToInt32(owner.MBody.Pos.y);
		//放在僵尸面对方向的下一个个对象等
		if(!isBase){
			if(owner.faceDir==1){
				if(_xi<Constant.MapWidth -1 && SingtonMgr.mapFactory.MapPointList[_xi+1,_yi].IsWall==0){
					_xi+=1;
				}
			}
			else if(owner.faceDir==-1){
				if(_xi>0 && SingtonMgr.mapFactory.MapPointList[_xi-1,_yi].IsWall==0){
					_xi-=1;
				}				
			}
			else if(owner.faceDir==2){
				if(_yi<Constant.MapHeight -1 && SingtonMgr.mapFactory.MapPointList[_xi,_yi+1].IsWall==0){
					_yi+=1;
				}				
			}
			else if(owner.faceDir==-2){
				if(_yi>0 && SingtonMgr.mapFactory.MapPointList[_xi,_yi-1].IsWall==0){
					_yi-=1;
				}				
			}
		}
		zhuaPeopleHero.updatePos (_xi,_yi);

		if (isBase) {
			// The base handoff runs after the position reset and does nothing if the hero is
			// already held.
			this.zhuaPeopleByBase(zhuaPeopleHero);
		}
		
		zhuaPeopleHero=null;
	}
	/// <summary>
	/// 基地也可以抓
	/// </summary>
	/// <param name="_hero">Hero.</param>
	public void zhuaPeopleByBase(HeroController _hero){		
		//正在套地图
		if(_hero._modelZombieHelper.deadDownTimeFrame>0){
			return;
		}
		Debug.Log("zhuaPeopleByBase"+_hero.Uid+"dsfsdf "+AppDelegate.curFrame);
		_hero.alive=false;
		_hero.stopHeroMove=true;
		// Starts the relayDeadTime countdown that mUpdate checks.
		_hero._modelZombieHelper.deadDownTimeFrame=AppDelegate.curFrame;
		// Appends at key Count, which matches the contiguous keys savePeople keeps.
		HeroManger.Instance.basePeopleList[HeroManger.Instance.basePeopleList.Count]=_hero;
		// The hero stays hidden until savePeople activates it again.
		_hero.gameObject.SetActive (false);
		BattleUIController.Instance._uiModelZombie.setPeopleList (HeroManger.Instance.basePeopleList);
		BattleUIController.Instance._uiModelZombie.addSpriteHead (_hero,HeroManger.Instance.basePeopleList.Count-1);
		BattleUIController.Instance._uiController2.closeHeroHead(_hero,true);
		_hero._modelZombieHelper.isBaseToMe=true;
	}
	/// <summary>
	/// 时间到
	/// </summary>
	public void relayDead(){
		Debug.Log("relayDead "+owner.Uid+" dsfs"+AppDelegate.curFrame);
		// Clears the base timer so mUpdate stops checking it, then marks the hero dead with revive
		// cooldown and drops its props at its position.
		deadDownTimeFrame=0;
		owner.alive=false;
		owner.ifReviveDownTime=true;
		owner.MBody.Active = false;
		owner.propHelper.PropDownStart (owner.MBody.Pos);
		//先死了之后，道具要1秒后消失，1秒时间内不能捡		
		owner.relayDead();
		AppDelegate.reloadBattleResult=true;
		BattleUIController.Instance._uiController2.closeHeroHead(owner,false);
	}
}
