/*
 * Protobuf-net request with one optional int at field 1. An awardId of 0 is treated as the default
 * and not written, so a request for id 0 is empty on the wire, and a reader sees 0 from the
 * field's zero value.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeAwardReceiveRequest")]
  public partial class WeAwardReceiveRequest : global::ProtoBuf.IExtensible
  {
    public WeAwardReceiveRequest() {}
    
    private int _awardId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardId
    {
      get { return _awardId; }
      set { _awardId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
