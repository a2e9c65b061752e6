/*
 * Holds one shop entry read from binary data: fromData fills seven int fields in a fixed order, so
 * the reads must follow the data's field layout.
 */
using UnityEngine;

public class SparShopBaseVo :  IByteVo{
	
	public int Id;
	
	public int Type;
	
	public int TypeId;
	
	public int Num;
	
	public int LimitNum;
	
	public int CostType;
	
	public int CostNum;
	
	public SparShopBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Type= byteArray.readInt();
		
					TypeId= byteArray.readInt();
		
					Num= byteArray.readInt();
		
					LimitNum= byteArray.readInt();
		
					CostType= byteArray.readInt();
		
					CostNum= byteArray.readInt();
			}
}
