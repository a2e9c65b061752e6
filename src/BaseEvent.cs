/// <summary>
/// Holds the string names used as event types. A name is put into GameEventArgs.type, and the
/// dispatcher finds listeners by exact, case-sensitive string match, so sender and listener must
/// use the same field. Each value equals its field's name. The fields are public static but neither
/// readonly nor const, so any code can reassign one. A listener added before such a change would no
/// longer match events sent after it.
/// </summary>
public class BaseEvent
{
	public static string H5Logined = "H5Logined";
	public static string WdLogined = "WdLogined";
	public static string ResouceUpdated = "ResouceUpdated";
	/// <summary>
	/// Sent by ConfigLoad.load only after config_h5.json was downloaded and parsed; a failed
	/// download never sends it.
	/// </summary>
	public static string ConfigLoaded = "ConfigLoaded";
	public static string OperateLogined = "OperateLogined";
	/// <summary>
	/// Sent by BaseData.init once every table has been read, so handlers of this event may use the
	/// BaseData maps.
	/// </summary>
	public static string DataLoaded = "DataLoaded";
	public static string HeroDead = "HeroDead";
	public static string HeroRevive = "HeroRevive";
	public static string HpUpdate = "HpUpdate";
	public static string CreateHero = "CreateHero";
	public static string HeroHide = "HeroHide";
	public static string HeroState = "HeroState";
	public static string HeroKill = "HeroKill";
	public static string HeroDebuffStart = "HeroDebuffStart";
	public static string HeroDebuffEnd = "HeroDebuffEnd";
	public static string HeroBuff = "HeroBuff";
	public static string HeroReload = "HeroReload";
	public static string HeroBullet = "HeroBullet";
	public static string LoadingPercent = "LoadingPercent";
	public static string OnlineDurationUpdate = "OnlineDurationUpdate";
	public static string JudianDetail = "JudianDetail";
	public static string JudianScore = "JudianScore";
	public static string GameTimeChanged = "GameTimeChanged";
	public static string TowerHpUpdate = "TowerHpUpdate";
	public static string JunBeiTimeDown = "JunBeiTimeDown";
	public static string JunBeiState = "JunBeiState";
	public static string CsmOpen = "CsmOpen";
	public static string BattleDataLoaded = "BattleDataLoaded";
	public static string IconChange = "IconChange";
	public static string FriendMessageRebTip = "FriendMessageRebTip";
	public static string FriendListRebTip = "FriendListRebTip";
	public static string BuyHeroSuccess = "BuyHeroSuccess";
	public static string BuySkinSuccess = "BuySkinSuccess";
	public static string BuyToolSuccess = "BuyToolSuccess";
	public static string BuyDecorSkinSuccess = "BuyDecorSkinSuccess";
	public static string ChatAsyn ="ChatAsyn";
	public static string ChatList="ChatList";
	
	public static string EZSkill = "EZSkill";
	
	public static string LuckStart = "LuckStart";
	public static string LuckStartRare = "LuckStartRare";
	public static string LuckRefresh = "LuckRefresh";
	public static string LuckDraw = "LuckDraw";
	public static string LuckDrawFinish = "LuckDrawFinish";
	
	public static string AddBlack = "AddBlack";
	public static string RemoveBlack = "RemoveBlack";
	public static string GetBlackList = "GetBlackList";
	public static string MonthCard = "MonthCard";
	public static string HeadChange = "HeadChange";
	public static string TurnTableStart = "TurnTableStart";
	
	public static string EnlargeMap = "EnlargeMap";
	public static string ReduceMap = "ReduceMap";
	
	public static string ShowOre = "ShowOre";
	public static string HideOre = "HideOre";
	public static string OreHpUpdate = "OreHpUpdate";
	
	public static string ButtonClick = "ButtonClick";
	
	public static string FriendTipRedMessage = "FriendTipRedMessage";
	public static string FriendTipRedFriendList = "FriendTipRedFriendList";
	
	public static string Timing = "Timing";
	
	
	public static string GuideZombieStart = "GuideZombieStart";
	public static string GuideModelStart = "GuideModelStart";
	public static string GuideInterrupt = "GuideInterrupt";
	public static string GuideFinish="GuideFinish";
	public static string errorCode3000="errorCode3000";
	public static string PressDirection="PressDirection";
	/// <summary>
	/// As with every entry here, a new event needs only a new field; the dispatcher creates its
	/// listener slots on the first addEventListener for that name.
	/// </summary>
	public static string GuideGameObject="GuideGameObject";
}
