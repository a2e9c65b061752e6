/*
 * Protobuf-net record of one battle: two ids, an end time, two enum values and three counts, all
 * optional fields numbered 1 to 8. None of the backing fields has an initializer, so a value
 * missing from the input stays at its type's zero value. Enums are written as varints of their
 * underlying number, and any member equal to its declared DefaultValue is skipped on output.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonBattleRecord")]
  public partial class CommonBattleRecord : global::ProtoBuf.IExtensible
  {
    public CommonBattleRecord() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Written as a varint; this code fixes no unit or epoch for the number.
    /// </summary>
    private long _battlEndTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battlEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battlEndTime
    {
      get { return _battlEndTime; }
      set { _battlEndTime = value; }
    }
    private protocol.BATTLE_TYPE _battleType;
    /// <summary>
    /// Skipped on output when equal to BATTLE_TYPE.ALL. When the field is absent on input, the
    /// backing field keeps the enum's zero value because it has no initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.BATTLE_TYPE.ALL)]
    public protocol.BATTLE_TYPE battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    private int _killNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum
    {
      get { return _killNum; }
      set { _killNum = value; }
    }
    private int _prisonerNum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prisonerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prisonerNum
    {
      get { return _prisonerNum; }
      set { _prisonerNum = value; }
    }
    private int _teamRank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamRank
    {
      get { return _teamRank; }
      set { _teamRank = value; }
    }
    private protocol.BATTLE_RESULT _battleResult;
    /// <summary>
    /// Skipped on output when equal to BATTLE_RESULT.LOSE, so a record holding that result sends no
    /// field 7 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.BATTLE_RESULT.LOSE)]
    public protocol.BATTLE_RESULT battleResult
    {
      get { return _battleResult; }
      set { _battleResult = value; }
    }
    private long _battleId;
    /// <summary>
    /// Large ids make the varint longer: a value of 2^35 needs six bytes after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
