/*
 * Holds one record of four integers, filled in place from a byte stream by fromData, in
 * declaration order.
 */
using UnityEngine;

/**
 * 签到类型
 */
public class SignBaseVo : IByteVo{
	public int Id;
	public int Type;
	public int TypeId;
	public int Num;
	public SignBaseVo(){
	}
	
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		Type=byteArray.readInt();
		TypeId=byteArray.readInt();
		Num=byteArray.readInt();
	}
}
