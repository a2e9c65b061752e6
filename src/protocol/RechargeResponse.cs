/*
 * Protobuf-net reply combining two optional nested messages (CommonFirstRecharge and
 * CommonUpdate), two ints and an optional CommonMonthCard at fields 1 to 5. Nested members are
 * null unless the sender set them, and ints equal to 0 are left out, so a reader sees 0 both for
 * an explicit zero and for a missing value.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RechargeResponse")]
  public partial class RechargeResponse : global::ProtoBuf.IExtensible
  {
    public RechargeResponse() {}
    
    private protocol.CommonFirstRecharge _commonFirstRecharge = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commonFirstRecharge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonFirstRecharge commonFirstRecharge
    {
      get { return _commonFirstRecharge; }
      set { _commonFirstRecharge = value; }
    }
    private protocol.CommonUpdate _commonUpdate = null;
    /// <summary>
    /// Field number 2 here, whereas the other replies in this set put commonUpdate at field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonUpdate commonUpdate
    {
      get { return _commonUpdate; }
      set { _commonUpdate = value; }
    }
    private int _rmb;
    /// <summary>
    /// Written as a plain varint; this code fixes no unit for the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rmb
    {
      get { return _rmb; }
      set { _rmb = value; }
    }
    private int _vipLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private protocol.CommonMonthCard _card = null;
    /// <summary>
    /// CommonMonthCard also appears inside CommonUpdate as monthCard, so a reply can carry a card
    /// in two places; nothing here relates or merges them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonMonthCard card
    {
      get { return _card; }
      set { _card = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
