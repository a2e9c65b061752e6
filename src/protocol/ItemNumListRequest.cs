/*
 * Protobuf-net request whose only declared field is an optional ITEM_TYPE at field 1. When the
 * value is ITEM_TYPE.NONE nothing is written, and a reader that finds no field keeps the enum's
 * zero value because the backing field has no initializer.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNumListRequest")]
  public partial class ItemNumListRequest : global::ProtoBuf.IExtensible
  {
    public ItemNumListRequest() {}
    
    private protocol.ITEM_TYPE _ItemType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.ITEM_TYPE.NONE)]
    public protocol.ITEM_TYPE ItemType
    {
      get { return _ItemType; }
      set { _ItemType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
