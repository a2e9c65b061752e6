/// <summary>
/// Data of BaseEvent.PressDirection: the direction pressed on the four-way keys.
/// </summary>
public class BattleDirectionVo
{

	/// <summary>
	/// 1 right, 2 left, 3 up, 4 down, 0 released, as HeroController.setYaoganAJ takes it.
	/// </summary>
	public int face;


	public BattleDirectionVo (int face)
	{
		this.face = face;
	}
}
