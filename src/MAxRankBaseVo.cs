/*
 * Holds one record of five integers and a name, filled in place from a byte stream by fromData.
 */
using UnityEngine;

/**
 * 服务器端每一个段位对应的身份和人数分配关系
 */
public class MAxRankBaseVo : IByteVo{
	public int Id;
	public int Num;
	public string Name;
	public int StarNum;
	public int Type;
	public int People;
	public MAxRankBaseVo(){
	}
	
	/// <summary>
	/// Reads the six values in declaration order, so the stream must supply them in that order.
	/// </summary>
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		Num=byteArray.readInt();
		Name=byteArray.readString();
		StarNum=byteArray.readInt();
		Type=byteArray.readInt();
		People=byteArray.readInt();
	}
}
