/*
 * Protobuf-net reply whose only declared field is a repeated CommonItem list at field 1, with each
 * item written as its own length-delimited entry tagged 0A.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNumListResponse")]
  public partial class ItemNumListResponse : global::ProtoBuf.IExtensible
  {
    public ItemNumListResponse() {}
    
    /// <summary>
    /// Readonly and filled by appending, so an empty reply leaves the list empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protocol.CommonItem> _itemList = new global::System.Collections.Generic.List<protocol.CommonItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonItem> itemList
    {
      get { return _itemList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
