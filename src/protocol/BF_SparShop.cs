/*
 * Message contracts for a shop exchange. SparShopGetResponse returns CommonSparShopItem entries,
 * each pairing an id with a num. SparShopBuyRequest sends an id and num, and SparShopBuyResponse
 * returns a CommonUpdate together with an item list. The classes only hold data; each field's wire
 * identity comes from its ProtoMember tag, and unknown fields are kept in a per-instance extension
 * object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"CommonSparShopItem")]
  public partial class CommonSparShopItem : ProtoBuf.IExtensible
  {
    public CommonSparShopItem() {}
    
    /// <summary>
    /// A zero id or num is omitted and decodes as 0. For example, id 5 with num 2 encodes as 0x08
    /// 0x05 0x10 0x02.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"SparShopGetResponse")]
  public partial class SparShopGetResponse : ProtoBuf.IExtensible
  {
    public SparShopGetResponse() {}
    
    /// <summary>
    /// Repeated tag 1 without packing, so each item is its own length-delimited entry. The readonly
    /// list is filled by Add, and decoding appends to it.
    /// </summary>
    private readonly List<CommonSparShopItem> _list = new List<CommonSparShopItem>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CommonSparShopItem> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"SparShopBuyRequest")]
  public partial class SparShopBuyRequest : ProtoBuf.IExtensible
  {
    public SparShopBuyRequest() {}
    
    /// <summary>
    /// Same varint layout as CommonSparShopItem: id at tag 1 and num at tag 2. A num of 0 is
    /// omitted, so the receiver sees 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"SparShopBuyResponse")]
  public partial class SparShopBuyResponse : ProtoBuf.IExtensible
  {
    public SparShopBuyResponse() {}
    
    /// <summary>
    /// Tag 1 sub-message. When null it is not written, and a reader gets null, so callers must
    /// check it.
    /// </summary>
    private CommonUpdate _commonUpdate = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CommonUpdate commonUpdate
    {
      get { return _commonUpdate; }
      set { _commonUpdate = value; }
    }
    /// <summary>
    /// The item list at tag 2 behaves like SparShopGetResponse.list: it is getter-only and appended
    /// to on decode.
    /// </summary>
    private readonly List<CommonSparShopItem> _list = new List<CommonSparShopItem>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CommonSparShopItem> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
