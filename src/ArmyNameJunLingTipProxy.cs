/// <summary>
/// Proxy for ArmyNameJunLingTipView; it adds no members of its own.
/// </summary>
public class ArmyNameJunLingTipProxy : UIProxy<ArmyNameJunLingTipView>
{
}
