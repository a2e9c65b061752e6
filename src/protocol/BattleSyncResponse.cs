/*
 * Delivers one frame of battle updates: a frame id and the BattleMsg entries for it, each written
 * under tag 1 in list order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace protocol
{
  [ProtoContract(Name="BattleSyncResponse")]
  [Serializable]
  public class BattleSyncResponse : IExtensible
  {
    private readonly List<BattleMsg> _msgs = new List<BattleMsg>();
    private int _FrameId;
    private IExtension extensionObject;

    [ProtoMember(1, Name="msgs", DataFormat=DataFormat.Default)]
    public List<BattleMsg> msgs
    {
      get
      {
        return this._msgs;
      }
    }

    /// <summary>
    /// Frame 0 equals the DefaultValue and is not written, and an absent FrameId also decodes to 0.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(2, IsRequired=false, Name="FrameId", DataFormat=DataFormat.TwosComplement)]
    public int FrameId
    {
      get
      {
        return this._FrameId;
      }
      set
      {
        this._FrameId = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
