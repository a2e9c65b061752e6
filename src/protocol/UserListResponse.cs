/*
 * Message contract returning CommonFriend entries as repeated tag 1 sub-messages. An empty list
 * writes nothing, and decoding into a reused instance appends to the entries already held.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserListResponse")]
  public partial class UserListResponse : ProtoBuf.IExtensible
  {
    public UserListResponse() {}
    
    private readonly List<CommonFriend> _list = new List<CommonFriend>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CommonFriend> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
