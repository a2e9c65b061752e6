/*
 * Has no fields, and its fromData reads nothing, so it consumes no bytes.
 */
using UnityEngine;
//全服限时活动【最强姿势】
public class Ming2BaseVo : IByteVo{

	public Ming2BaseVo(){
	}
	
	public void fromData(ByteArray byteArray){	
	}
}
