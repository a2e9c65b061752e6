/*
 * Wraps a ChatInfo for ArmyChatItem and builds only the child data for its info type, leaving the
 * others null. ArmyChatItem reads only the one for the same type, so the two type checks must stay
 * in step.
 */
using protocol;

public class ArmyChatItemVo
{
	public CHAT_INFO_TYPE infoType;

	public ArmyChatInfoItemVo armyChatInfoItemVo;

	public LuckyBagItemVo luckyBagItemVo;

	public ArmyTipItemVo armyTipItemVo;

	public ArmyChatGoodItemVo armyChatGoodItemVo;

	public ArmyChatItemVo(ChatInfo chatInfo)
	{
		infoType = chatInfo.infoType;
		if (infoType == CHAT_INFO_TYPE.NORMAL_)
		{
			armyChatInfoItemVo = new ArmyChatInfoItemVo(chatInfo);
		}
		else if (infoType == CHAT_INFO_TYPE.RED_BAG)
		{
			luckyBagItemVo = new LuckyBagItemVo(chatInfo);
		}
		else if (infoType == CHAT_INFO_TYPE.ARMY_SYSTEM)
		{
			armyTipItemVo = new ArmyTipItemVo(chatInfo);
		}
		else if (infoType == CHAT_INFO_TYPE.ARMY_REQUEST)
		{
			armyChatGoodItemVo = new ArmyChatGoodItemVo(chatInfo);
		}
	}
}
