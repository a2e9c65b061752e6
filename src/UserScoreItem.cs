/*
 * UserScoreItemVo turns one CommonBattleRecord into display strings and sprite names.
 * UserScoreItem shows one of these as a row in the score panel list, with a button that requests
 * the full battle record.
 */
using UnityEngine;
using protocol;

public class UserScoreItemVo{

	public string labKill;
	public string labCapture;
	public string labRank;

	public string team;

	public string labDay;
	public string labTime;
	public string labType;

	public string result;
	public bool showResult;
	
	public long id;
	
	public UserScoreItemVo(CommonBattleRecord commonBattleRecord){
		id = commonBattleRecord.battleId;
		System.DateTime time = Proxy.timeProxy.getDateTime(commonBattleRecord.battlEndTime);
		// The mode data for the battle type supplies the mode name, the team sprite via TeamNum,
		// and whether the result sprite replaces the rank.
		OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)commonBattleRecord.battleType];
		
		// Pads values to two digits. Example: a battle ending on 5 March at 14:07 gives 03-05 and
		// 14:07.
		labDay = string.Format("{0:00}-{1:00}", time.Month, time.Day);
		labTime = string.Format("{0:00}:{1:00}", time.Hour, time.Minute);
		labType = openBaseVo.Name;

		team = string.Format("score_team_{0}",openBaseVo.TeamNum);
		labKill = commonBattleRecord.killNum.ToString();
		labCapture = commonBattleRecord.prisonerNum.ToString();
		labRank = string.Format("第{0}名",commonBattleRecord.teamRank);
		result = string.Format("season_result_{0}", (int)commonBattleRecord.battleResult);
		// For ModeType 2, the result sprite is shown instead of the rank label.
		showResult = openBaseVo.ModeType == 2;
	}
}

public class UserScoreItem : BaseItemRender {

	public UISprite team;
	public UISprite result;
	public UILabel labKill;
	public UILabel labCapture;
	public UILabel labRank;
	public UILabel labTime;
	public UILabel labType;
	public UILabel labDay;
	public GameObject btnLook;
	
	bool isInit;
	UserScoreItemVo userScoreItemVo;
	
	/// <summary>
	/// isInit makes init run only once, so calling it from both Awake and updateData binds the
	/// widgets whichever runs first.
	/// </summary>
	void init(){
		if(isInit){
			return;
		}
		isInit = true;
		
		Utils.setUiItemWithSameName(this,new string[]{
			"labType","labTime","btnLook","labDay","labKill","team","labRank","labCapture","result"
		});
		UIEventListener.Get(btnLook).onClick = onClickLook;
	}
	
	void onClickLook(GameObject go){
		// selectedRecordId must be set before sending, because the proxy stores the response under
		// it. This sends even when the record is already cached.
		Proxy.userProxy.selectedRecordId = userScoreItemVo.id;
		new UserInfoBattleRecordRqst(userScoreItemVo.id,Proxy.userProxy.uid).send();
	}
	
	// Use this for initialization
	void Awake () {
		init();
	}
	
	public override void updateData (object data)
	{
		base.updateData (data);
		init();
		userScoreItemVo = data as UserScoreItemVo;
		// Data that is null or not a UserScoreItemVo hides the row.
		if(userScoreItemVo == null){
			gameObject.SetActive(false);
			return;
		}
		this.gameObject.SetActive(true);
		
		labType.text = userScoreItemVo.labType;
		labTime.text = userScoreItemVo.labTime;
		labDay.text = userScoreItemVo.labDay;
		labKill.text = userScoreItemVo.labKill;
		team.spriteName = userScoreItemVo.team;
		team.MakePixelPerfect();
		labRank.text = userScoreItemVo.labRank;
		labCapture.text = userScoreItemVo.labCapture;
		result.spriteName = userScoreItemVo.result;
		labRank.gameObject.SetActive(!userScoreItemVo.showResult);
		result.gameObject.SetActive(userScoreItemVo.showResult);
	}
}
