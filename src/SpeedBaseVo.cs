/*
 * Reads an int Id then a float Speed from binary data.
 */
using UnityEngine;

public class SpeedBaseVo :  IByteVo{
	
	public int Id;
	
	public float Speed;
	
	public SpeedBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Speed= byteArray.readFloat();
			}
}
