/*
 * Protobuf-net request with one optional bool at field 1. Only true is written, as 08 01, since
 * false matches the declared default, and a decoded message without the field reads as false.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuckDrawRequest")]
  public partial class LuckDrawRequest : global::ProtoBuf.IExtensible
  {
    public LuckDrawRequest() {}
    
    private bool _multi = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"multi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool multi
    {
      get { return _multi; }
      set { _multi = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
