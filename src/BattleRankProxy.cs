/*
 * Listens for the season-info message and, only while a request is pending, stores its response
 * and shows the battle rank view.
 */
using UnityEngine;

public class BattleRankProxy : UIProxy<BattleRankView>
{

	public protocol.SeasonInfoResponse response;
	public bool isRequest = false;

	public BattleRankProxy ()
	{
	}
	

	protected override void init()
	{
		base.init();

		MsgManager.Instance.addEventListener(
			protocol.MSG.SeasonInfo,
			onSeasonInfo);
		

	}

	//显示内容更新
	private void onSeasonInfo(GameEventArgs e)
	{

		// Messages that arrive while isRequest is false are dropped, so it must be set to true
		// before the request goes out.
		if(isRequest)
		{
			isRequest=false;

			response = (e.data as
				        protocol.Message).response
				.seasonInfoResponse;
			show ();

		}
	}



}
