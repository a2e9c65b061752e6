/*
 * Wraps a TeamBattleUser with isReady and isLeader flags as one protobuf entry, nesting
 * TeamBattleUser, BattleData and BattleDecorSkin messages in that order.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="TeamUser")]
  public class TeamUser : IExtensible
  {
    private TeamBattleUser _user;
    private bool _isReady;
    private bool _isLeader;
    private IExtension extensionObject;

    /// <summary>
    /// A null user is not written, and a message without tag 1 decodes with user still null.
    /// </summary>
    [ProtoMember(1, IsRequired=false, Name="user", DataFormat=DataFormat.Default)]
    [DefaultValue((string) null)]
    public TeamBattleUser user
    {
      get
      {
        return this._user;
      }
      set
      {
        this._user = value;
      }
    }

    /// <summary>
    /// false is the DefaultValue for both flags, so only true values take space: one key byte plus
    /// one value byte each.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(2, IsRequired=false, Name="isReady", DataFormat=DataFormat.Default)]
    public bool isReady
    {
      get
      {
        return this._isReady;
      }
      set
      {
        this._isReady = value;
      }
    }

    [DefaultValue(false)]
    [ProtoMember(3, IsRequired=false, Name="isLeader", DataFormat=DataFormat.Default)]
    public bool isLeader
    {
      get
      {
        return this._isLeader;
      }
      set
      {
        this._isLeader = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
