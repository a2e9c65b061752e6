/*
 * Builds the layout data for a plain chat line and mirrors it by sender. Messages from other users
 * sit on the left with left pivots. The current user's own messages sit on the right and set
 * isMyself.
 */
using protocol;
using UnityEngine;

public class ArmyChatInfoItemVo : ChatInfoItemVo
{
	public Vector3 blueVipPosition;

	public bool isMyself;

	public ChatInfo chatInfo;

	public ArmyChatInfoItemVo(ChatInfo chatInfo)
		: base(chatInfo)
	{
		this.chatInfo = chatInfo;
		labContent = chatInfo.text;
		if (!chatInfo.uid.Equals(Model.userVo.uid))
		{
			// This branch leaves namePosition as the base constructor set it; only the own-message
			// branch overrides it.
			contentPivot = UIWidget.Pivot.TopLeft;
			namePivot = UIWidget.Pivot.Left;
			bg = "private_other";
			iconPosition = new Vector3(-212f, -3f, 0f);
			bgPosition = new Vector3(8f, 5f, 0f);
			contentPosition = new Vector3(-162f, -4f, 0f);
			nameColor = Utils.hexToColor("0564ad");
			contentColor = Utils.hexToColor("e7f6ff");
			vipPosition = new Vector3(-161f, 26f, 0f);
			blueVipPosition = new Vector3(-169.6f, 28f, 0f);
		}
		else
		{
			isMyself = true;
			contentPivot = UIWidget.Pivot.TopRight;
			namePivot = UIWidget.Pivot.Right;
			bg = "private_my";
			iconPosition = new Vector3(451f, -3f, 0f);
			bgPosition = new Vector3(228f, 5f, 0f);
			namePosition = new Vector3(405f, 18f, 0f);
			contentPosition = new Vector3(58.5f, -4f, 0f);
			nameColor = Utils.hexToColor("436fa0");
			contentColor = Utils.hexToColor("296100");
			vipPosition = new Vector3(308.19f, 26f, 0f);
			blueVipPosition = new Vector3(335.36f, 21f, 0f);
		}
	}
}
