/// <summary>
/// Proxy for ArmyTipView with no members of its own, so all behaviour comes from UIProxy.
/// </summary>
public class ArmyTipProxy : UIProxy<ArmyTipView> 
{

}
