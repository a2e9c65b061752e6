/*
 * Has no fields, and its fromData reads nothing, so it consumes no bytes.
 */
using UnityEngine;
//全服计时活动【万圣节活动】
public class Ming1BaseVo : IByteVo{

	public Ming1BaseVo(){
	}
	
	public void fromData(ByteArray byteArray){	
	}
}
