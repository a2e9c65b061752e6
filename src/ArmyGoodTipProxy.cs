/// <summary>
/// UI proxy for ArmyGoodTipView that adds nothing to UIProxy.
/// </summary>
public class ArmyGoodTipProxy : UIProxy<ArmyGoodTipView>
{
}
