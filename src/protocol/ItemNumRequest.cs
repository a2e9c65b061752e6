/*
 * Protobuf-net request pairing an ITEM_TYPE at field 1 with an int id at field 2, both optional.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNumRequest")]
  public partial class ItemNumRequest : global::ProtoBuf.IExtensible
  {
    public ItemNumRequest() {}
    
    private protocol.ITEM_TYPE _ItemType;
    /// <summary>
    /// Not written when NONE; the backing field has no initializer, so an absent value reads as the
    /// enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(protocol.ITEM_TYPE.NONE)]
    public protocol.ITEM_TYPE ItemType
    {
      get { return _ItemType; }
      set { _ItemType = value; }
    }
    private int _ItemId;
    /// <summary>
    /// An id of 0 is skipped as the default, so a request for id 0 carries no field 2, while id 150
    /// encodes as 10 96 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemId
    {
      get { return _ItemId; }
      set { _ItemId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
