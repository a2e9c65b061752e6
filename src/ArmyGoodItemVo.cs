/*
 * Holds a good id and its contribution count, built either from a protocol record or from raw
 * values.
 */
using protocol;

public class ArmyGoodItemVo
{
	public int id;

	public int num;

	public ArmyGoodItemVo(CommonDevoteNum commonDevoteNum)
	{
		id = commonDevoteNum.id;
		num = commonDevoteNum.num;
	}

	public ArmyGoodItemVo(int id, int num)
	{
		this.id = id;
		this.num = num;
	}
}
