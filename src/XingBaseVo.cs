/*
 * Has no fields; fromData reads nothing from the binary data.
 */
using UnityEngine;

public class XingBaseVo :  IByteVo{
	
	public XingBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
			}
}
