/*
 * Holds one record of seven integers, filled in place from a byte stream by fromData.
 */
using UnityEngine;

public class MapToolBaseVo : IByteVo{
	public int Id;
	public int MapId;
	public int ToolNumMin;
	public int ToolNumMax;
	public int ToolId;
	public int ToolWeight;
	public int LimitNum;

	public MapToolBaseVo(){
	}
	
	/// <summary>
	/// Reads each field in declaration order, so reordering these lines shifts every later read.
	/// </summary>
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		MapId=byteArray.readInt();
		ToolNumMin=byteArray.readInt();
		ToolNumMax=byteArray.readInt();
		ToolId=byteArray.readInt();
		ToolWeight=byteArray.readInt();
		LimitNum=byteArray.readInt();
	}
}
