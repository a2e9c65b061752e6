/*
 * Holds one record of eleven integers and four strings, filled in place from a byte stream by
 * fromData.
 */
using UnityEngine;
//内测期间显示的开放信息(第几期)
public class OpenBaseVo : IByteVo{
	public int Id;
	public int Lv;
	public string Name;
	public int PeoNum;
	public int TeamNum;
	public int BattleTime;
	public string MapIds;
	public int IsGuard;
	public int IsRank;
	public int IsTeamIcon;
	public int ModeType;
	public int IsRevive;
	public int EndType;
	public string OpenType;
	public string TargetDes;

	public OpenBaseVo(){
	}

	/// <summary>
	/// Reads fifteen values strictly in declaration order; because strings and integers are
	/// interleaved, a wrong type at any step misaligns every read after it.
	/// </summary>
	public void fromData(ByteArray byteArray){	
		Id=byteArray.readInt();
		Lv=byteArray.readInt();
		Name=byteArray.readString();
		PeoNum=byteArray.readInt();
		TeamNum=byteArray.readInt();
		BattleTime=byteArray.readInt();
		// MapIds arrives as one raw string and is stored without being parsed.
		MapIds=byteArray.readString();
		IsGuard=byteArray.readInt();
		IsRank=byteArray.readInt();
		IsTeamIcon=byteArray.readInt();
		ModeType=byteArray.readInt();
		IsRevive=byteArray.readInt();
		EndType=byteArray.readInt();
		OpenType=byteArray.readString();
		TargetDes=byteArray.readString();
	}
}
