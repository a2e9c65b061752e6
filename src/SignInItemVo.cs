/*
 * Holds one day's sign-in reward for display, copying day, state and item from a protocol reward
 * and looking up its icon and name; the int constructor sets only state.
 */
using UnityEngine;

public class SignInItemVo 
{
    public int id;//第几天
    public protocol.CommonItem commonItem;
    public int Num;
    public int state;
    public string icon;
	public string itemName;
	public bool exp;

    public SignInItemVo(protocol.CommonDayReward commonDayReward)
    {
        id = commonDayReward.day;
        state = commonDayReward.state;
        Num = commonDayReward.item.ItemNum;
        commonItem = commonDayReward.item;
		// Days in state 0 are passed to the sign-in proxy.
		if (state == 0)
		{
			Proxy.signInProxy.setDayCount(id);
		}

        icon = Proxy.userProxy.getItemIcon(commonDayReward.item);
		itemName = Proxy.userProxy.getItemName(commonDayReward.item);

    }

    public SignInItemVo(int state)
    {
        this.state = state;
    }
}
