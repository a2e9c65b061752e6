/*
 * Holds one weekly box row read from binary data; fromData reads twelve fields in order, Desc as a
 * string and the rest as ints.
 */
using UnityEngine;

public class WeekAwardBaseVo :  IByteVo{
	
	public int Id;
	
	public string Desc;
	
	/// <summary>
	/// Activity total needed before the box can be claimed; TreasureItemVo copies it and compares
	/// it with TaskDailyTipProxy.ac.
	/// </summary>
	public int NeedActi;
	
	public int BoxAward1;
	
	public int BoxAwardId1;
	
	public int Num1;
	
	public int BoxAward2;
	
	public int BoxAwardId2;
	
	public int Num2;
	
	public int GoldPr;
	
	public int GoldMin;
	
	public int GoldMax;
	
	public WeekAwardBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Desc= byteArray.readString();
		
					NeedActi= byteArray.readInt();
		
					BoxAward1= byteArray.readInt();
		
					BoxAwardId1= byteArray.readInt();
		
					Num1= byteArray.readInt();
		
					BoxAward2= byteArray.readInt();
		
					BoxAwardId2= byteArray.readInt();
		
					Num2= byteArray.readInt();
		
					GoldPr= byteArray.readInt();
		
					GoldMin= byteArray.readInt();
		
					GoldMax= byteArray.readInt();
			}
}
