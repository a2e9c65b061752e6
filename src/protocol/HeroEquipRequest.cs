/*
 * Message contract whose only field is heroId at tag 1, sent as a plain varint. A heroId of 0
 * matches the default, so it is not written, the request encodes to zero bytes, and it decodes
 * back to 0.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"HeroEquipRequest")]
  public partial class HeroEquipRequest : ProtoBuf.IExtensible
  {
    public HeroEquipRequest() {}
    
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
