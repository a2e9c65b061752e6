/*
 * Holds one record of three integers and two strings, filled in place from a byte stream by
 * fromData.
 */
using UnityEngine;

public class PictureFrameBaseVo : IByteVo{
	public int Id;
	public int Type;
	public string Name;
	public string Des;
	public int LockId;

	public PictureFrameBaseVo(){
	}

	/// <summary>
	/// The read order must match the stream layout.
	/// </summary>
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		Type=byteArray.readInt();
		Name=byteArray.readString();
		Des=byteArray.readString();
		LockId=byteArray.readInt();
	}
}
