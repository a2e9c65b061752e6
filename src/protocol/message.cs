/*
 * Defines the top-level envelope for traffic: a MSG type, a uid, an optional Request and Response,
 * a seq number and an isVerify flag. Request and Response are nested messages of their own
 * contracts and start null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace protocol
{
  [Serializable]
  [ProtoContract(Name="Message")]
  public class Message : IExtensible
  {
    private string _uid = string.Empty;
    private MSG _type;
    private Request _request;
    private Response _response;
    private int _seq;
    private bool _isVerify;
    private IExtension extensionObject;

    /// <summary>
    /// A type equal to MSG.Default is omitted from the wire; on decode an absent type leaves _type
    /// at the enum's zero value.
    /// </summary>
    [DefaultValue(MSG.Default)]
    [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
    public MSG type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    [DefaultValue("")]
    [ProtoMember(2, IsRequired=false, Name="uid", DataFormat=DataFormat.Default)]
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

    [ProtoMember(3, IsRequired=false, Name="request", DataFormat=DataFormat.Default)]
    [DefaultValue((string) null)]
    public Request request
    {
      get
      {
        return this._request;
      }
      set
      {
        this._request = value;
      }
    }

    [ProtoMember(4, IsRequired=false, Name="response", DataFormat=DataFormat.Default)]
    [DefaultValue((string) null)]
    public Response response
    {
      get
      {
        return this._response;
      }
      set
      {
        this._response = value;
      }
    }

    /// <summary>
    /// seq is a varint: 1 to 127 take one byte and 128 takes two; 0 is omitted.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(5, IsRequired=false, Name="seq", DataFormat=DataFormat.TwosComplement)]
    public int seq
    {
      get
      {
        return this._seq;
      }
      set
      {
        this._seq = value;
      }
    }

    [DefaultValue(false)]
    [ProtoMember(6, IsRequired=false, Name="isVerify", DataFormat=DataFormat.Default)]
    public bool isVerify
    {
      get
      {
        return this._isVerify;
      }
      set
      {
        this._isVerify = value;
      }
    }

    /// <summary>
    /// Unknown tags beyond 1 to 6 are kept in extensionObject, which Extensible creates only when
    /// asked to.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
