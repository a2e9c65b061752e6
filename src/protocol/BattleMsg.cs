/*
 * Carries one battle update for a unit keyed by uid: hero id, control value, position, angle, hp,
 * direction, hit and crit, a general value and kUid. BattleSyncResponse groups these per frame in
 * its msgs list. Every property is optional on the wire, and a value equal to its DefaultValue is
 * omitted, so a zero or empty field costs no bytes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [ProtoContract(Name="BattleMsg")]
  [Serializable]
  public class BattleMsg : IExtensible
  {
    private string _uid = string.Empty;
    private int _hId;
    private int _ctrl;
    private float _posX;
    private float _posy;
    private float _aDeg;
    private int _hp;
    private int _dir;
    private int _hit;
    private int _crit;
    private int _val;
    /// <summary>
    /// Starts empty like _uid, so an absent kUid decodes to an empty string, not null.
    /// </summary>
    private string _kUid = string.Empty;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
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

    [DefaultValue(0)]
    [ProtoMember(2, IsRequired=false, Name="hId", DataFormat=DataFormat.TwosComplement)]
    public int hId
    {
      get
      {
        return this._hId;
      }
      set
      {
        this._hId = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(3, IsRequired=false, Name="ctrl", DataFormat=DataFormat.TwosComplement)]
    public int ctrl
    {
      get
      {
        return this._ctrl;
      }
      set
      {
        this._ctrl = value;
      }
    }

    /// <summary>
    /// posX, posy and aDeg use FixedSize, so each non-zero float costs a one-byte key plus exactly
    /// four bytes whatever its magnitude; 12.5f and 0.001f both take five bytes.
    /// </summary>
    [ProtoMember(4, IsRequired=false, Name="posX", DataFormat=DataFormat.FixedSize)]
    [DefaultValue(0.0f)]
    public float posX
    {
      get
      {
        return this._posX;
      }
      set
      {
        this._posX = value;
      }
    }

    [ProtoMember(5, IsRequired=false, Name="posy", DataFormat=DataFormat.FixedSize)]
    [DefaultValue(0.0f)]
    public float posy
    {
      get
      {
        return this._posy;
      }
      set
      {
        this._posy = value;
      }
    }

    [DefaultValue(0.0f)]
    [ProtoMember(6, IsRequired=false, Name="aDeg", DataFormat=DataFormat.FixedSize)]
    public float aDeg
    {
      get
      {
        return this._aDeg;
      }
      set
      {
        this._aDeg = value;
      }
    }

    /// <summary>
    /// Varint encoded: an hp of 100 fits in one byte and 1000 in two, while a negative value costs
    /// ten because int32 is sign-extended.
    /// </summary>
    [ProtoMember(7, IsRequired=false, Name="hp", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int hp
    {
      get
      {
        return this._hp;
      }
      set
      {
        this._hp = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(8, IsRequired=false, Name="dir", DataFormat=DataFormat.TwosComplement)]
    public int dir
    {
      get
      {
        return this._dir;
      }
      set
      {
        this._dir = value;
      }
    }

    [ProtoMember(9, IsRequired=false, Name="hit", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int hit
    {
      get
      {
        return this._hit;
      }
      set
      {
        this._hit = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(10, IsRequired=false, Name="crit", DataFormat=DataFormat.TwosComplement)]
    public int crit
    {
      get
      {
        return this._crit;
      }
      set
      {
        this._crit = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(11, IsRequired=false, Name="val", DataFormat=DataFormat.TwosComplement)]
    public int val
    {
      get
      {
        return this._val;
      }
      set
      {
        this._val = value;
      }
    }

    [DefaultValue("")]
    [ProtoMember(12, IsRequired=false, Name="kUid", DataFormat=DataFormat.Default)]
    public string kUid
    {
      get
      {
        return this._kUid;
      }
      set
      {
        this._kUid = value;
      }
    }

    /// <summary>
    /// Gives protobuf-net storage for tags other than 1 to 12, so extra fields in a received
    /// message are kept across a decode and re-encode.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
