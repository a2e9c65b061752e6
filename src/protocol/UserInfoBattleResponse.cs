/*
 * Protobuf-net reply whose only declared field is a repeated list of CommonBattleRecord at field
 * 1, kept in the order the entries appear on the wire.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfoBattleResponse")]
  public partial class UserInfoBattleResponse : global::ProtoBuf.IExtensible
  {
    public UserInfoBattleResponse() {}
    
    /// <summary>
    /// Decoding appends to this readonly list, so an instance reused across reads collects records
    /// from both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protocol.CommonBattleRecord> _list = new global::System.Collections.Generic.List<protocol.CommonBattleRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonBattleRecord> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
