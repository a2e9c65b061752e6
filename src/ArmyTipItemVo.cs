/*
 * Turns a chat entry into tip data: its text plus a background sprite chosen by armyType. EXIT and
 * KICK get the exit sprite; DEVOTE and every other type get the join sprite.
 */
using protocol;

public class ArmyTipItemVo
{
    public string label;
    public string color;

    public ArmyTipItemVo(ChatInfo chatInfo)
    {
        label = chatInfo.text;
        color = chatInfo.armyType == CHAT_ARMY_TYPE.EXIT ? "army_menberExitTip" : chatInfo.armyType == CHAT_ARMY_TYPE.KICK ? "army_menberExitTip" : chatInfo.armyType == CHAT_ARMY_TYPE.DEVOTE ? "army_menberJoinTip" : "army_menberJoinTip";
    }
}
