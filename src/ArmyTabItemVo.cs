/// <summary>
/// Tab data whose selected flag is fixed at construction by comparing its enum with
/// ArmyProxy.selectedTab.
/// </summary>
public class ArmyTabItemVo : BaseTabItemVo
{
    public ArmyTabEnum armyTabEnum;

    public ArmyTabItemVo(string labName, ArmyTabEnum armyTabEnum) : base(labName, armyTabEnum == Proxy.armyProxy.selectedTab)
    {
        this.armyTabEnum = armyTabEnum;
    }
}
