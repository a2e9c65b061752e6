/*
 * Protobuf-net reply holding an optional CommonUpdate at field 1 and a repeated list of ints at
 * field 2. A null update is left out of the output, and fields the receiver does not know are kept
 * in the extension object so they survive re-serialization.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleConsumToolResponse")]
  public partial class BattleConsumToolResponse : global::ProtoBuf.IExtensible
  {
    public BattleConsumToolResponse() {}
    
    private protocol.CommonUpdate _commonUpdate = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonUpdate commonUpdate
    {
      get { return _commonUpdate; }
      set { _commonUpdate = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _grids = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so each int is written with its own tag: grids [3, 7] encode as 10 03 10 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"grids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> grids
    {
      get { return _grids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
