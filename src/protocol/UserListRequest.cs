/*
 * Message contract sending uid strings as repeated tag 1, each written as key 0x0A, its byte
 * length and the UTF-8 bytes. Decoding appends to the readonly list.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserListRequest")]
  public partial class UserListRequest : ProtoBuf.IExtensible
  {
    public UserListRequest() {}
    
    private readonly List<string> _uidList = new List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"uidList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> uidList
    {
      get { return _uidList; }
    }
    

    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
