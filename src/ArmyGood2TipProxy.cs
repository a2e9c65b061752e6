/// <summary>
/// UI proxy for ArmyGood2TipView that carries the request id ArmyChatGoodItem sets before showing
/// it.
/// </summary>
public class ArmyGood2TipProxy : UIProxy<ArmyGood2TipView>
{
	public int selectedId;
}
