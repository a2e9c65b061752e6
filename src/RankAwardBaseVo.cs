/*
 * Holds one record of six integers, filled in place from a byte stream by fromData.
 */
using UnityEngine;

/**
 * 赛季奖励
 */
public class RankAwardBaseVo : IByteVo{
	public int Id;
	public int SeasonId;
	public int Type;
	public int TypeId;
	public int ItemNum;
	public int Gold;
	public RankAwardBaseVo(){
	}
	
	/// <summary>
	/// The read order must match the stream layout exactly.
	/// </summary>
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		SeasonId=byteArray.readInt();
		Type=byteArray.readInt();
		TypeId=byteArray.readInt();
		ItemNum=byteArray.readInt();
		Gold=byteArray.readInt();
	}
}
