/*
 * Message contract returning a list of int grids at tag 1, not packed, so each value gets its own
 * key 0x08 and varint. The getter-only list is filled by Add, and decoding appends to it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ToolUnEquipResponse")]
  public partial class ToolUnEquipResponse : ProtoBuf.IExtensible
  {
    public ToolUnEquipResponse() {}
    
    private readonly List<int> _grids = new List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"grids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> grids
    {
      get { return _grids; }
    }

    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
