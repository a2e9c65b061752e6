/*
 * Holds one named setting row: reads Id, Name, an int value and a string value in that order.
 */
using UnityEngine;

public class VariableBaseVo :  IByteVo{
	
	public int Id;
	
	public string Name;
	
	public int intValue;
	
	public string stringValue;
	
	public VariableBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Name= byteArray.readString();
		
					intValue= byteArray.readInt();
		
					stringValue= byteArray.readString();
			}
}
