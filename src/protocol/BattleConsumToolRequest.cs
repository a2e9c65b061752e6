/*
 * Protobuf-net message whose only declared field is a repeated list of CommonItem entries at field
 * number 1; an empty list writes no bytes at all.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleConsumToolRequest")]
  public partial class BattleConsumToolRequest : global::ProtoBuf.IExtensible
  {
    public BattleConsumToolRequest() {}
    
    /// <summary>
    /// Getter-only and readonly, so decoding appends to this existing list; reusing one instance
    /// for two reads merges both item sets.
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
