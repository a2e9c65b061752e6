/*
 * Protobuf-net request with one optional string at field 1. An empty uid matches the default and
 * is not written, and decoding a message without it keeps the initial empty string, so uid is null
 * only if a caller sets it so.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfoBattleRequest")]
  public partial class UserInfoBattleRequest : global::ProtoBuf.IExtensible
  {
    public UserInfoBattleRequest() {}
    
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
