/*
 * Holds one tool definition read from binary data.
 */
using UnityEngine;

public class ToolBaseVo :  IByteVo{
	
	public int Id;
	
	public string Name;
	
	public string Des;
	
	public int Value1;
	
	public int Value2;
	
	public int Score;
	
	public int WhetherPick;
	
	public int WhetherCarry;
	
	public int WhetherDirectUse;
	
	public int UseNum;
	
	public string GetTips;
	
	public int WhetherRemind;
	
	public int UseOrRelease;
	
	public int TrapUse;
	
	public int TakeLimit;
	
	public int CostType;
	
	public int CostNum;
	
	public ToolBaseVo()
	{
		
	}

	/// <summary>
	/// Reads 17 fields in a fixed order, strings for Name, Des and GetTips and ints for the rest;
	/// any change in order or type shifts every later read, so it must match the data layout
	/// exactly.
	/// </summary>
	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Name= byteArray.readString();
		
					Des= byteArray.readString();
		
					Value1= byteArray.readInt();
		
					Value2= byteArray.readInt();
		
					this.Score= byteArray.readInt();
		
					WhetherPick= byteArray.readInt();
		
					WhetherCarry= byteArray.readInt();
		
					WhetherDirectUse= byteArray.readInt();
		
					UseNum= byteArray.readInt();
		
					GetTips= byteArray.readString();
		
					WhetherRemind= byteArray.readInt();
		
					UseOrRelease= byteArray.readInt();
		
					TrapUse= byteArray.readInt();
		
					TakeLimit= byteArray.readInt();
		
					CostType= byteArray.readInt();
		
					CostNum= byteArray.readInt();
			}
}
