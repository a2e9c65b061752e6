/// <summary>
/// Holds one tab's display data and computes it from Proxy.friendTipProxy when built. The tab is
/// selected when tabName equals selectedTabIndex, and only friendMessage and friendList take a
/// red-dot flag. bg is the sprite name: tabName when selected, otherwise tabName with _black
/// appended, for example friendList_black.
/// </summary>
public class BattlePrepareFriendTabItemVo
{
    public string bg;
    public string tabName;
    public bool red  ;
    public bool selected;

    public BattlePrepareFriendTabItemVo(string tabName)
    {
        this.tabName = tabName;
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            selected = tabName == Proxy.friendTipProxy.selectedTabIndex;

            if (this.tabName == "friendMessage")
            {
                red = Proxy.friendTipProxy.friendMessageRebTip;
            }
            else if (this.tabName == "friendList")
            {
                red = Proxy.friendTipProxy.FriendListRebTip;
            }
        }
        else
        {
            selected = tabName == Proxy.friendTipProxy.selectedTabIndex;
            if (this.tabName == "friendMessage")
            {
                red = Proxy.friendTipProxy.friendMessageRebTip;
            }
            else if (this.tabName == "friendList")
            {
                red = Proxy.friendTipProxy.FriendListRebTip;
            }
        }
        
        bg = selected ? tabName : string.Format("{0}_black", tabName);
    }
}
