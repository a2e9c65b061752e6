/*
 * Carries the fields a client sends to log in: ptid, channel, platformParams, source and an
 * isReconnect flag, each optional on the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [ProtoContract(Name="LoginRequest")]
  [Serializable]
  public class LoginRequest : IExtensible
  {
    /// <summary>
    /// Both string fields start empty to match their DefaultValue(""), so an absent one decodes to
    /// an empty string rather than null.
    /// </summary>
    private string _ptid = string.Empty;
    private int _channel;
    private string _platformParams = string.Empty;
    private int _source;
    private bool _isReconnect;
    private IExtension extensionObject;

    [DefaultValue("")]
    [ProtoMember(1, IsRequired=false, Name="ptid", DataFormat=DataFormat.Default)]
    public string ptid
    {
      get
      {
        return this._ptid;
      }
      set
      {
        this._ptid = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(2, IsRequired=false, Name="channel", DataFormat=DataFormat.TwosComplement)]
    public int channel
    {
      get
      {
        return this._channel;
      }
      set
      {
        this._channel = value;
      }
    }

    [ProtoMember(3, IsRequired=false, Name="platformParams", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string platformParams
    {
      get
      {
        return this._platformParams;
      }
      set
      {
        this._platformParams = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(4, IsRequired=false, Name="source", DataFormat=DataFormat.TwosComplement)]
    public int source
    {
      get
      {
        return this._source;
      }
      set
      {
        this._source = value;
      }
    }

    /// <summary>
    /// Uses the default bool format, a single varint byte; false equals the DefaultValue and is
    /// omitted, so only true is ever sent.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(5, IsRequired=false, Name="isReconnect", DataFormat=DataFormat.Default)]
    public bool isReconnect
    {
      get
      {
        return this._isReconnect;
      }
      set
      {
        this._isReconnect = value;
      }
    }

    /// <summary>
    /// Keeps any tag beyond 1 to 5 found while decoding in extensionObject, created on demand.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
