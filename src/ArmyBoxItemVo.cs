/*
 * Holds a reward box's id and its claimed flag, copied from the protocol state.
 */
using protocol;

public class ArmyBoxItemVo
{
	public int id;

	public bool rewardState;

	public ArmyBoxItemVo(CommonDevoteRewardState state)
	{
		this.id = state.id;
		this.rewardState = state.rewardState;
	}
}
