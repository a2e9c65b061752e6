/*
 * Protobuf-net request with a single optional bool at field 1. False matches the default and is
 * not written, so a false request serializes to zero bytes, while true gives 08 01.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DNDSetRequest")]
  public partial class DNDSetRequest : global::ProtoBuf.IExtensible
  {
    public DNDSetRequest() {}
    
    private bool _isDND = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isDND", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isDND
    {
      get { return _isDND; }
      set { _isDND = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
