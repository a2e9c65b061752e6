/*
 * Protobuf-net reply carrying two independent repeated lists: CommonExclusiveAwardTab entries at
 * field 1 and CommonWeAwardCondition entries at field 2. Nothing here pairs a tab with a
 * condition, though both element types carry an EXCLUSIVE_AWARD_TYPE Type member.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientJsonGetWeAwardResponse")]
  public partial class ClientJsonGetWeAwardResponse : global::ProtoBuf.IExtensible
  {
    public ClientJsonGetWeAwardResponse() {}
    
    private readonly global::System.Collections.Generic.List<protocol.CommonExclusiveAwardTab> _tabList = new global::System.Collections.Generic.List<protocol.CommonExclusiveAwardTab>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tabList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonExclusiveAwardTab> tabList
    {
      get { return _tabList; }
    }

    /// <summary>
    /// Items keep their wire order, and decoding appends to the list, so it starts empty only on a
    /// newly built instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protocol.CommonWeAwardCondition> _conditionList = new global::System.Collections.Generic.List<protocol.CommonWeAwardCondition>();
    [global::ProtoBuf.ProtoMember(2, Name=@"conditionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonWeAwardCondition> conditionList
    {
      get { return _conditionList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
