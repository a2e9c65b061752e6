/*
 * Turns a chat message that carries an army goods request into fields for display: the sender,
 * avatar, time span, and the requested good with its help list.
 */
using protocol;
using System;
using System.Collections.Generic;

public class ArmyChatGoodItemVo
{
	public string name;

	public TimeSpan dateline;

	public int id;

	public long headImage;

	public int headBox;

	public int vipLevel;

	public int armyGoodID;

	public string uid;

	public List<CommonArmyRequestHelp> commonList = new List<CommonArmyRequestHelp>();

	public ArmyChatGoodItemVo(ChatInfo chatInfo)
	{
		this.name = chatInfo.name;
		// The raw dateline is passed through timeProxy.getTimeSpan, and the empty list that
		// commonList starts with is replaced by the request's helpList.
		this.dateline = Proxy.timeProxy.getTimeSpan(chatInfo.dateline);
		this.id = chatInfo.id;
		this.headImage = chatInfo.headImage;
		this.headBox = chatInfo.headBoxId;
		this.armyGoodID = chatInfo.armyRequest.goodId;
		this.commonList = chatInfo.armyRequest.helpList;
		this.uid = chatInfo.uid;
	}
}
