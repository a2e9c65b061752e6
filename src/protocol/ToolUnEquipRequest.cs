/*
 * Message contract holding one toolBarIndex at tag 1 as a varint. Index 0 equals the default and
 * is omitted, so the receiver can't tell index 0 from a missing field.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ToolUnEquipRequest")]
  public partial class ToolUnEquipRequest : ProtoBuf.IExtensible
  {
    public ToolUnEquipRequest() {}
    
    private int _toolBarIndex = default(int);
    /// <summary>
    /// ProtoMember and DefaultValue are the short attribute names and behave like the
    /// Attribute-suffixed forms.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toolBarIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int toolBarIndex
    {
      get { return _toolBarIndex; }
      set { _toolBarIndex = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
