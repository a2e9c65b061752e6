/*
 * Holds one player's battle-facing profile as a protobuf-net contract: name, head image, level,
 * rate, rank bests, hero and skin, decor skins, tool grid slots, head box and vip level. Each
 * property exposes a private field under a fixed wire tag, and TeamBattleUser embeds this type
 * while decorSkinList nests BattleDecorSkin messages. Tags 5 and 9 to 12 are not declared, so
 * values received under them land in the extension object rather than a property.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="BattleData")]
  public class BattleData : IExtensible
  {
    /// <summary>
    /// Starts empty to match DefaultValue(""), so a message without a name decodes to an empty
    /// string rather than null.
    /// </summary>
    private string _name = string.Empty;
    private long _headImage;
    private int _level;
    private double _rate;
    /// <summary>
    /// Readonly and created up front; the property has no setter, so decoding appends into this
    /// list, and decoding twice into one instance accumulates entries.
    /// </summary>
    private readonly List<BattleDecorSkin> _decorSkinList = new List<BattleDecorSkin>();
    private int _maxRankId;
    private int _heroId;
    private int _skinId;
    private readonly List<int> _toolGridList = new List<int>();
    private int _maxRankScore;
    private int _headBoxId;
    private int _vipLevel;
    private IExtension extensionObject;

    [DefaultValue("")]
    [ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
    public string name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    [DefaultValue(0L)]
    [ProtoMember(2, IsRequired=false, Name="headImage", DataFormat=DataFormat.TwosComplement)]
    public long headImage
    {
      get
      {
        return this._headImage;
      }
      set
      {
        this._headImage = value;
      }
    }

    /// <summary>
    /// Varint encoded: a level of 5 takes one byte, 300 takes two, and -1 takes ten; 0 equals the
    /// DefaultValue and is not written.
    /// </summary>
    [ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int level
    {
      get
      {
        return this._level;
      }
      set
      {
        this._level = value;
      }
    }

    [ProtoMember(4, IsRequired=false, Name="rate", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0.0)]
    public double rate
    {
      get
      {
        return this._rate;
      }
      set
      {
        this._rate = value;
      }
    }

    /// <summary>
    /// Tag 16 needs a two-byte key, unlike tags 1 to 15; each skin is written as its own
    /// length-prefixed entry under it.
    /// </summary>
    [ProtoMember(16, Name="decorSkinList", DataFormat=DataFormat.Default)]
    public List<BattleDecorSkin> decorSkinList
    {
      get
      {
        return this._decorSkinList;
      }
    }

    [ProtoMember(6, IsRequired=false, Name="maxRankId", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int maxRankId
    {
      get
      {
        return this._maxRankId;
      }
      set
      {
        this._maxRankId = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(7, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement)]
    public int heroId
    {
      get
      {
        return this._heroId;
      }
      set
      {
        this._heroId = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(8, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
    public int skinId
    {
      get
      {
        return this._skinId;
      }
      set
      {
        this._skinId = value;
      }
    }

    /// <summary>
    /// IsPacked is not set, so each slot gets its own tag 17 key, e.g. three slots cost three keys
    /// plus three varints.
    /// </summary>
    [ProtoMember(17, Name="toolGridList", DataFormat=DataFormat.TwosComplement)]
    public List<int> toolGridList
    {
      get
      {
        return this._toolGridList;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(13, IsRequired=false, Name="maxRankScore", DataFormat=DataFormat.TwosComplement)]
    public int maxRankScore
    {
      get
      {
        return this._maxRankScore;
      }
      set
      {
        this._maxRankScore = value;
      }
    }

    [ProtoMember(14, IsRequired=false, Name="headBoxId", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int headBoxId
    {
      get
      {
        return this._headBoxId;
      }
      set
      {
        this._headBoxId = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(15, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
    public int vipLevel
    {
      get
      {
        return this._vipLevel;
      }
      set
      {
        this._vipLevel = value;
      }
    }

    /// <summary>
    /// Returns the holder for undeclared fields; with createIfMissing false and nothing stored it
    /// yields null, otherwise Extensible creates it in extensionObject.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
