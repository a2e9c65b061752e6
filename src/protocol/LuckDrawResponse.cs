/*
 * Protobuf-net reply whose only declared field is an optional CommonUpdate at field 1. When the
 * sender leaves it null nothing is written and the decoded commonUpdate is null, so it needs a
 * null check before its lists are read.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuckDrawResponse")]
  public partial class LuckDrawResponse : global::ProtoBuf.IExtensible
  {
    public LuckDrawResponse() {}
    
    private protocol.CommonUpdate _commonUpdate = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonUpdate commonUpdate
    {
      get { return _commonUpdate; }
      set { _commonUpdate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
