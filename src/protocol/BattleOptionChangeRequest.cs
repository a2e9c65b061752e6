/*
 * Message contract carrying one inTeam flag at tag 1. Only true is encoded, as key 0x08 and varint
 * 1; false equals the default and produces an empty message.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"BattleOptionChangeRequest")]
  public partial class BattleOptionChangeRequest : ProtoBuf.IExtensible
  {
    public BattleOptionChangeRequest() {}
    
    private bool _inTeam = default(bool);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"inTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool inTeam
    {
      get { return _inTeam; }
      set { _inTeam = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
