/*
 * Protobuf-net reply whose only declared field is an optional CommonUpdate at field 1, written
 * length-delimited with tag 0A when set; a null commonUpdate writes nothing and decodes back as
 * null.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeAwardReceiveResponse")]
  public partial class WeAwardReceiveResponse : global::ProtoBuf.IExtensible
  {
    public WeAwardReceiveResponse() {}
    
    private protocol.CommonUpdate _commonUpdate = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonUpdate commonUpdate
    {
      get { return _commonUpdate; }
      set { _commonUpdate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields the receiver does not recognise so they survive re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
