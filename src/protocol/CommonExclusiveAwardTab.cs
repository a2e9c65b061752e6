/*
 * Protobuf-net message of three optional fields: an EXCLUSIVE_AWARD_TYPE at field 1, a string at
 * field 2 and a bool at field 3. It is the element type of ClientJsonGetWeAwardResponse.tabList.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonExclusiveAwardTab")]
  public partial class CommonExclusiveAwardTab : global::ProtoBuf.IExtensible
  {
    public CommonExclusiveAwardTab() {}
    
    private protocol.EXCLUSIVE_AWARD_TYPE _Type;
    /// <summary>
    /// Omitted on output when equal to EXCLUSIVE_AWARD_NONE; an absent field leaves the enum's zero
    /// value, since the backing field has no initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.EXCLUSIVE_AWARD_TYPE.EXCLUSIVE_AWARD_NONE)]
    public protocol.EXCLUSIVE_AWARD_TYPE Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private string _Name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private bool _redPoint = default(bool);
    /// <summary>
    /// The bool goes out as a varint 0 or 1. False equals the default and is not written, so only
    /// true adds bytes: tag 18 then 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"redPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool redPoint
    {
      get { return _redPoint; }
      set { _redPoint = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
