/*
 * Pairs a decor skin id with its DECOR_SKIN_TYPE as a protobuf message, carried in the
 * decorSkinList of both BattleData and BattleOption.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="BattleDecorSkin")]
  public class BattleDecorSkin : IExtensible
  {
    private int _decorSkinId;
    private DECOR_SKIN_TYPE _decorSkinType;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=false, Name="decorSkinId", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int decorSkinId
    {
      get
      {
        return this._decorSkinId;
      }
      set
      {
        this._decorSkinId = value;
      }
    }

    /// <summary>
    /// The enum is written as a varint of its underlying value; DECOR_SKIN_NONE is the
    /// DefaultValue, so a skin of that type is left off the wire.
    /// </summary>
    [ProtoMember(2, IsRequired=false, Name="decorSkinType", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(DECOR_SKIN_TYPE.DECOR_SKIN_NONE)]
    public DECOR_SKIN_TYPE decorSkinType
    {
      get
      {
        return this._decorSkinType;
      }
      set
      {
        this._decorSkinType = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
