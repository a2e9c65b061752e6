/*
 * Loads every static config table into the dictionaries below and announces when they are ready.
 * init first runs DataLoad.load inline. It then reads each table in turn by starting a
 * DataLoad.readMap coroutine on View.main and waiting for it, handing it the value type and
 * typeof(BaseData). The lock-condition table goes through readMapList instead. Once the last table
 * is read, init dispatches DataLoaded on Model.eventManager, so handlers of that event come after
 * every read. battleInit only waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseData
{
	/// <summary>
	/// The fields have no initializer, so each stays null until its table is read during init; code
	/// that reads one earlier sees null.
	/// </summary>
	public static Dictionary<int, HeroBaseVo> HeroBaseMap;
	public static Dictionary<int, Map01BaseVo> Map01BaseMap;
	public static Dictionary<int, Map02BaseVo> Map02BaseMap;
	public static Dictionary<int, Map03BaseVo> Map03BaseMap;
	public static Dictionary<int, Map04BaseVo> Map04BaseMap;
	public static Dictionary<int, Map05BaseVo> Map05BaseMap;
	public static Dictionary<int, Map06BaseVo> Map06BaseMap;
	public static Dictionary<int, Map07BaseVo> Map07BaseMap;
	public static Dictionary<int, ToolBaseVo> ToolBaseMap;
	public static Dictionary<int, MapToolBaseVo> MapToolBaseMap;
	public static Dictionary<int, SpeedBaseVo> SpeedBaseMap;
	public static Dictionary<int, BombNumBaseVo> BombNumBaseMap;
	public static Dictionary<int, VariableBaseVo> VariableBaseMap;
	public static Dictionary<int, AirplaneDropBaseVo> AirplaneDropBaseMap;
	public static Dictionary<int, ExpBaseVo> ExpBaseMap;
	public static Dictionary<int, ErrorBaseVo> ErrorBaseMap;
	public static Dictionary<int, AiControlBaseVo> AiControlBaseMap;
	public static Dictionary<int, OpenBaseVo> OpenBaseMap;
	public static Dictionary<int, VIPFelfareBaseVo> VIPFelfareBaseMap;
	public static Dictionary<int, MAxRankBaseVo> MAxRankBaseMap;
	public static Dictionary<int, HeroSkinBaseVo> HeroSkinBaseMap;
	public static Dictionary<int, DecorateSkinBaseVo> DecorateSkinBaseMap;
	public static Dictionary<int, AchievementBaseVo> AchievementBaseMap;
	public static Dictionary<int, DailyTaskBaseVo> DailyTaskBaseMap;
	public static Dictionary<int, WeekAwardBaseVo> WeekAwardBaseMap;
	public static Dictionary<int, IconBaseVo> IconBaseMap;
	public static Dictionary<int, PictureFrameBaseVo> PictureFrameBaseMap;
	public static Dictionary<int, SparShopBaseVo> SparShopBaseMap;
	/// <summary>
	/// Unlike the other tables, each key maps to a list of entries, and init fills it with
	/// readMapList rather than readMap.
	/// </summary>
	public static Dictionary<int, IList<LockConBaseVo>> LockConBaseMap;
	public static Dictionary<int, ActionToolBaseVo> ActionToolBaseMap;
	public static Dictionary<int, GuideBaseVo> GuideBaseMap;
	public static Dictionary<int, AchievementLevelBaseVo> AchievementLevelBaseMap;
	public static Dictionary<int, DevoteAwardBaseVo> DevoteAwardBaseMap;
	public static Dictionary<int, ArmyGoodBaseVo> ArmyGoodBaseMap;
	public static Dictionary<int, ArmyShopBaseVo> ArmyShopBaseMap;

	/// <summary>
	/// Must run as a coroutine, and View.main must already exist because every table read is
	/// started on it. Each yield waits for one read to end, so tables load one after another in the
	/// written order, which is not the field order.
	/// </summary>
	public static IEnumerator init()
	{
		// DataLoad.load is yielded directly rather than started on View.main, and it completes
		// before the first table is read.
		yield return DataLoad.load();
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map01BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map02BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map03BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map04BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map05BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map06BaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, Map07BaseVo>(typeof(BaseData)));
		// Runs only after all seven map tables have been read and before any other table, so it
		// sees the map tables but none of the later ones.
		Constant.reloadMapData();
        // The BombNum and Hero tables are read only after the reload call, so that call runs
        // before they and the tables after them are filled.
        yield return View.main.StartCoroutine(DataLoad.readMap<int, BombNumBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, HeroBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, ToolBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, MapToolBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, SpeedBaseVo>(typeof(BaseData)));
		
		yield return View.main.StartCoroutine(DataLoad.readMap<int, VariableBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, AirplaneDropBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, ExpBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, AiControlBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, ErrorBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, OpenBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, VIPFelfareBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, MAxRankBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, HeroSkinBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, DecorateSkinBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, AchievementBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, DailyTaskBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, WeekAwardBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, IconBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, PictureFrameBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, SparShopBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMapList<int, LockConBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, DevoteAwardBaseVo>(typeof(BaseData)));
        yield return View.main.StartCoroutine(DataLoad.readMap<int, ArmyGoodBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, ActionToolBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, GuideBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, ArmyShopBaseVo>(typeof(BaseData)));
		yield return View.main.StartCoroutine(DataLoad.readMap<int, AchievementLevelBaseVo>(typeof(BaseData)));
        // Sent once, after the last table; a read that never ends keeps this event from ever
        // firing.
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.DataLoaded, null));
		Debug.Log("DataLoad.load");
		// This extra yield delays the end of init by one frame after the event has been sent.
		yield return null;
	}

    public static IEnumerator battleInit()
    {
		yield return null;
    }
}
