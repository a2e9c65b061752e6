/*
 * Protobuf-net message embedded as commonUpdate by four replies in this set. It holds two repeated
 * CommonItem lists at fields 1 and 2 and three optional nested messages at fields 3 to 5. Each
 * nested member is null by default and written only when set, so a reader finds null for any part
 * the sender left out. Both lists are readonly and filled by appending during decoding.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonUpdate")]
  public partial class CommonUpdate : global::ProtoBuf.IExtensible
  {
    public CommonUpdate() {}
    
    /// <summary>
    /// addItemList and itemList share an element type but have distinct field numbers, so swapping
    /// the numbers would route items into the other list without any error.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protocol.CommonItem> _addItemList = new global::System.Collections.Generic.List<protocol.CommonItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"addItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonItem> addItemList
    {
      get { return _addItemList; }
    }

    private readonly global::System.Collections.Generic.List<protocol.CommonItem> _itemList = new global::System.Collections.Generic.List<protocol.CommonItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protocol.CommonItem> itemList
    {
      get { return _itemList; }
    }

    private protocol.CommonMonthCard _monthCard = null;
    /// <summary>
    /// A nested message is written length-delimited: tag 1A, a varint byte count, then the
    /// CommonMonthCard's own fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monthCard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonMonthCard monthCard
    {
      get { return _monthCard; }
      set { _monthCard = value; }
    }
    private protocol.CommonArenaUser _commonArenaUser = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"commonArenaUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonArenaUser commonArenaUser
    {
      get { return _commonArenaUser; }
      set { _commonArenaUser = value; }
    }
    private protocol.CommonUserLevel _commonUserLevel = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"commonUserLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public protocol.CommonUserLevel commonUserLevel
    {
      get { return _commonUserLevel; }
      set { _commonUserLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
