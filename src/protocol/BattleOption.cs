/*
 * Holds a player's battle loadout as a protobuf message: hero id, skin id, decor skins and tool
 * grid slots, the same choices BattleData carries under different tags (1 to 4 here versus 7, 8,
 * 16 and 17 there).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="BattleOption")]
  public class BattleOption : IExtensible
  {
    /// <summary>
    /// Both lists are readonly and getter-only, so decoding appends into them; to send a different
    /// loadout, clear and refill them rather than assign.
    /// </summary>
    private readonly List<BattleDecorSkin> _decorSkinList = new List<BattleDecorSkin>();
    private int _heroId;
    private int _skinId;
    private readonly List<int> _toolGridList = new List<int>();
    private IExtension extensionObject;

    [DefaultValue(0)]
    [ProtoMember(1, IsRequired=false, Name="heroId", DataFormat=DataFormat.TwosComplement)]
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

    [ProtoMember(2, IsRequired=false, Name="skinId", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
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

    [ProtoMember(3, Name="decorSkinList", DataFormat=DataFormat.Default)]
    public List<BattleDecorSkin> decorSkinList
    {
      get
      {
        return this._decorSkinList;
      }
    }

    [ProtoMember(4, Name="toolGridList", DataFormat=DataFormat.TwosComplement)]
    public List<int> toolGridList
    {
      get
      {
        return this._toolGridList;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
