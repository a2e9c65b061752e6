/*
 * Reports one user's battle status and a percent value, keyed by uid, as a protobuf message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="BattleUser")]
  public class BattleUser : IExtensible
  {
    private string _uid = string.Empty;
    private BATTLE_STATUS _status;
    private int _percent;
    private IExtension extensionObject;

    [DefaultValue("")]
    [ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.Default)]
    public string uid
    {
      get
      {
        return this._uid;
      }
      set
      {
        this._uid = value;
      }
    }

    /// <summary>
    /// A status equal to BATTLE_STATUS.LOADING matches the DefaultValue and is not written; on
    /// decode an absent status leaves _status at the enum's zero value.
    /// </summary>
    [DefaultValue(BATTLE_STATUS.LOADING)]
    [ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
    public BATTLE_STATUS status
    {
      get
      {
        return this._status;
      }
      set
      {
        this._status = value;
      }
    }

    /// <summary>
    /// Sent as a varint: 0 is omitted and 100 fits in one byte.
    /// </summary>
    [ProtoMember(3, IsRequired=false, Name="percent", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int percent
    {
      get
      {
        return this._percent;
      }
      set
      {
        this._percent = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
