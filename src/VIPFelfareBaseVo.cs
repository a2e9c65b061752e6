/*
 * Holds one row read from binary data; fromData reads ten fields in order, strings for Name and
 * Explain and ints for the rest, matching the data layout.
 */
using UnityEngine;

public class VIPFelfareBaseVo :  IByteVo{
	
	public int Id;
	
	public string Name;
	
	public int Pay;
	
	public int Role;
	
	public int Tooltip;
	
	public int FriendNum;
	
	public int CoinNum;
	
	public int Gift;
	
	public string Explain;
	
	public int Gift1;
	
	public VIPFelfareBaseVo()
	{
		
	}

	public void fromData(ByteArray byteArray)
	{
					Id= byteArray.readInt();
		
					Name= byteArray.readString();
		
					Pay= byteArray.readInt();
		
					Role= byteArray.readInt();
		
					Tooltip= byteArray.readInt();
		
					FriendNum= byteArray.readInt();
		
					CoinNum= byteArray.readInt();
		
					Gift= byteArray.readInt();
		
					Explain= byteArray.readString();
		
					Gift1= byteArray.readInt();
			}
}
