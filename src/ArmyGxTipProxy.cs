/// <summary>
/// Proxy for ArmyGxTipView that carries the notice text to prefill.
/// </summary>
public class ArmyGxTipProxy : UIProxy<ArmyGxTipView>
{
    public string inputText;
}
