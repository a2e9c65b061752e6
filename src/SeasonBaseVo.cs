/*
 * Holds one record of an integer, a string and an integer, read in place by fromData.
 */
using UnityEngine;

/**
 * 守卫之战排位每赛季信息表
 */
public class SeasonBaseVo : IByteVo{
	public int Id;
	public string EndTime;
	public int IsOn;
	public SeasonBaseVo(){
	}
	
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		// EndTime is kept as a raw string.
		EndTime=byteArray.readString();
		IsOn=byteArray.readInt();
	}
}
