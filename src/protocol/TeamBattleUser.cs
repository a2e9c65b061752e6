/*
 * Describes one participant in a team battle: uid, a robot flag, the embedded BattleData profile,
 * tId and pos. TeamUser wraps it with ready and leader flags.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="TeamBattleUser")]
  public class TeamBattleUser : IExtensible
  {
    private string _uid = string.Empty;
    private bool _isRobot;
    /// <summary>
    /// Starts null and stays null when tag 3 is absent, so readers must check battleData before
    /// touching its lists.
    /// </summary>
    private BattleData _battleData;
    private int _tId;
    private int _pos;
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

    [DefaultValue(false)]
    [ProtoMember(2, IsRequired=false, Name="isRobot", DataFormat=DataFormat.Default)]
    public bool isRobot
    {
      get
      {
        return this._isRobot;
      }
      set
      {
        this._isRobot = value;
      }
    }

    [DefaultValue((string) null)]
    [ProtoMember(3, IsRequired=false, Name="battleData", DataFormat=DataFormat.Default)]
    public BattleData battleData
    {
      get
      {
        return this._battleData;
      }
      set
      {
        this._battleData = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(4, IsRequired=false, Name="tId", DataFormat=DataFormat.TwosComplement)]
    public int tId
    {
      get
      {
        return this._tId;
      }
      set
      {
        this._tId = value;
      }
    }

    /// <summary>
    /// pos and tId are varints; a value of 0 matches the DefaultValue and is omitted, so position 0
    /// and a missing position decode the same.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(5, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
    public int pos
    {
      get
      {
        return this._pos;
      }
      set
      {
        this._pos = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
