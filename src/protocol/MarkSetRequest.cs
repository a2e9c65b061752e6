/*
 * Protobuf-net request with one optional int at field 1. A key of 0 matches the default and is not
 * written; key 5 encodes as 08 05, and a negative key takes ten bytes after the tag.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarkSetRequest")]
  public partial class MarkSetRequest : global::ProtoBuf.IExtensible
  {
    public MarkSetRequest() {}
    
    private int _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
