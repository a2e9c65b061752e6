/*
 * Protobuf-net message for one condition entry with seven optional fields: an id, an
 * EXCLUSIVE_AWARD_TYPE, a level, an item type, an item id and count, and an
 * EXCLUSIVE_AWARD_TAKE_TYPE. None of the backing fields has an initializer, so anything absent on
 * input reads as its type's zero value, and any member equal to its DefaultValue is left out when
 * writing. It is the element type of ClientJsonGetWeAwardResponse.conditionList.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonWeAwardCondition")]
  public partial class CommonWeAwardCondition : global::ProtoBuf.IExtensible
  {
    public CommonWeAwardCondition() {}
    
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private protocol.EXCLUSIVE_AWARD_TYPE _Type;
    /// <summary>
    /// Same enum as CommonExclusiveAwardTab.Type, the only member the two types have in common.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.EXCLUSIVE_AWARD_TYPE.EXCLUSIVE_AWARD_NONE)]
    public protocol.EXCLUSIVE_AWARD_TYPE Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Lv;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Lv
    {
      get { return _Lv; }
      set { _Lv = value; }
    }
    private protocol.ITEM_TYPE _ItemType;
    /// <summary>
    /// Enums take the same varint path as ints: an ITEM_TYPE whose number is 4 goes out as tag 20
    /// then 04, and ITEM_TYPE.NONE is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.ITEM_TYPE.NONE)]
    public protocol.ITEM_TYPE ItemType
    {
      get { return _ItemType; }
      set { _ItemType = value; }
    }
    private int _ItemId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; }
    }
    private int _ItemNum;
    /// <summary>
    /// An ItemNum of 0 equals the default and is skipped, so a reader cannot tell a zero count from
    /// a missing one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemNum
    {
      get { return _ItemNum; }
      set { _ItemNum = value; }
    }
    private protocol.EXCLUSIVE_AWARD_TAKE_TYPE _takeType;
    /// <summary>
    /// Skipped on output when equal to NON_TAKE, so only other take states appear on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"takeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.EXCLUSIVE_AWARD_TAKE_TYPE.NON_TAKE)]
    public protocol.EXCLUSIVE_AWARD_TAKE_TYPE takeType
    {
      get { return _takeType; }
      set { _takeType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
