/*
 * Protobuf-net reply holding one optional CommonItem at field 1. A null item is not written, and a
 * reply decoded without that field leaves item null, so it needs a null check before use.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNumResponse")]
  public partial class ItemNumResponse : global::ProtoBuf.IExtensible
  {
    public ItemNumResponse() {}
    
    private protocol.CommonItem _item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
