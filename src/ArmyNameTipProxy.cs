/// <summary>
/// Proxy for ArmyNameTipView; it adds no members of its own.
/// </summary>
public class ArmyNameTipProxy : UIProxy<ArmyNameTipView>
{
}
