/*
 * Defines the protobuf-net message contracts for two exchanges. In the first, UserInfoBaseRequest
 * carries a uid, and UserInfoBaseResponse answers with profile fields plus a list of
 * BattleInfoBase tallies, each tagged with a BATTLE_TYPE. In the second,
 * UserInfoBattleRecordRequest names a battleId and uid, and UserInfoBattleRecordResponse wraps one
 * BattleRecord. A BattleRecord holds a list of BattleRecordUser entries and one
 * IndividualBattleRecord. Every class is a property bag with no logic. The ProtoMember tag
 * numbers, not the C# names or member order, identify each field on the wire, so changing a tag
 * breaks compatibility with the other side.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace protocol
{
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserInfoBaseResponse")]
  public partial class UserInfoBaseResponse : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor that protobuf-net uses to create the instance before filling
    /// fields from the stream, so every field starts at its initializer value.
    /// </summary>
    public UserInfoBaseResponse() {}
    
    /// <summary>
    /// Tag 1, length-delimited: the key byte is (1&lt;&lt;3)|2 = 0x0A, followed by the UTF-8 byte
    /// length and the bytes. The DefaultValue is the empty string, so an empty uid is not written
    /// and a reader gets string.Empty back. Empty and absent therefore look the same to the
    /// receiver.
    /// </summary>
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Same string encoding as uid under key 0x12 ((2&lt;&lt;3)|2). A null assigned here is skipped
    /// when writing, so the receiver sees string.Empty rather than null.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// TwosComplement writes a plain varint: level 300 becomes key 0x18 ((3&lt;&lt;3)|0), then 0xAC
    /// 0x02. A negative value is sign-extended to 64 bits and takes ten bytes. Zero equals the
    /// default and is omitted.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Written as a varint under tag 4. This class does not relate exp to level in any way; each is
    /// sent as given.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// A 64-bit varint, so values beyond int range round-trip. Zero is the default and is not sent.
    /// </summary>
    private long _headImage = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long headImage
    {
      get { return _headImage; }
      set { _headImage = value; }
    }
    /// <summary>
    /// The enum is sent as its underlying integer varint. OFFLINE is both the initializer and the
    /// DefaultValue, so an OFFLINE status is omitted, and a message without tag 6 also decodes as
    /// OFFLINE.
    /// </summary>
    private ONLINE_STATUS _status = ONLINE_STATUS.OFFLINE;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(ONLINE_STATUS.OFFLINE)]
    public ONLINE_STATUS status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Tag 7 string; empty is the default and is not written.
    /// </summary>
    private string _serverName = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }
    /// <summary>
    /// Tag 8 varint; no unit or range is enforced here, and 0 is omitted.
    /// </summary>
    private int _gameTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"gameTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int gameTime
    {
      get { return _gameTime; }
      set { _gameTime = value; }
    }
    private int _headBoxId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"headBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int headBoxId
    {
      get { return _headBoxId; }
      set { _headBoxId = value; }
    }
    /// <summary>
    /// vipLevel and allBattleNum at tags 10 and 11 are separate varints. allBattleNum is not
    /// computed from the battleInfo entries; it is whatever the sender set.
    /// </summary>
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private int _allBattleNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"allBattleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int allBattleNum
    {
      get { return _allBattleNum; }
      set { _allBattleNum = value; }
    }
    
    /// <summary>
    /// Repeated field without IsPacked, so each BattleInfoBase is written as its own tag-12
    /// length-delimited entry, and an empty list writes nothing. The list is readonly with no
    /// setter: callers fill it with Add, and protobuf-net appends decoded items to this same list.
    /// Deserializing into a reused object therefore adds to what it already holds.
    /// </summary>
    private readonly List<BattleInfoBase> _battleInfo = new List<BattleInfoBase>();
    [global::ProtoBuf.ProtoMemberAttribute(12, Name=@"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleInfoBase> battleInfo
    {
      get { return _battleInfo; }
    }
  
    /// <summary>
    /// Tag 13 string, written after the tag-12 list entries when protobuf-net emits fields in tag
    /// order. Empty is omitted.
    /// </summary>
    private string _armyName = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"armyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string armyName
    {
      get { return _armyName; }
      set { _armyName = value; }
    }
    /// <summary>
    /// Repeated BattleDecorSkin sub-messages at tag 14, with the same readonly append behaviour as
    /// battleInfo.
    /// </summary>
    private readonly List<BattleDecorSkin> _battleDecorSkinList = new List<BattleDecorSkin>();
    [global::ProtoBuf.ProtoMemberAttribute(14, Name=@"battleDecorSkinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleDecorSkin> battleDecorSkinList
    {
      get { return _battleDecorSkinList; }
    }
  
    /// <summary>
    /// Tag 15 is the last tag whose key fits in one byte: (15&lt;&lt;3)|0 = 0x78.
    /// </summary>
    private int _skinId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    /// <summary>
    /// Tags from 16 up need a two-byte key: heroId's key is (16&lt;&lt;3)|0 = 128, written 0x80
    /// 0x01.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Key (17&lt;&lt;3)|0 = 136, written 0x88 0x01. A maxRankId of 0 is omitted like the other int
    /// defaults.
    /// </summary>
    private int _maxRankId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"maxRankId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxRankId
    {
      get { return _maxRankId; }
      set { _maxRankId = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they are kept when the message is
    /// re-encoded. It stays null until protobuf-net asks for it.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing true, the Extensible helper creates the store in extensionObject on
    /// first need. With false it returns the current value, which may be null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"BattleInfoBase")]
  public partial class BattleInfoBase : ProtoBuf.IExtensible
  {
    public BattleInfoBase() {}
    
    /// <summary>
    /// BATTLE_TYPE.ALL is the default, so an entry for ALL carries no battleType field, and any
    /// entry without tag 1 decodes as ALL.
    /// </summary>
    private BATTLE_TYPE _battleType = BATTLE_TYPE.ALL;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(BATTLE_TYPE.ALL)]
    public BATTLE_TYPE battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    /// <summary>
    /// winNum, lossNum, drawNum, fightNum and championNum are independent varints at tags 2 to 6.
    /// Nothing here derives fightNum from the other counts.
    /// </summary>
    private int _winNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"winNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }
    private int _lossNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lossNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int lossNum
    {
      get { return _lossNum; }
      set { _lossNum = value; }
    }
    private int _drawNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"drawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int drawNum
    {
      get { return _drawNum; }
      set { _drawNum = value; }
    }
    private int _fightNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"fightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int fightNum
    {
      get { return _fightNum; }
      set { _fightNum = value; }
    }
    private int _championNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"championNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int championNum
    {
      get { return _championNum; }
      set { _championNum = value; }
    }
    /// <summary>
    /// Per-instance store for unknown fields, working as in UserInfoBaseResponse.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserInfoBaseRequest")]
  public partial class UserInfoBaseRequest : ProtoBuf.IExtensible
  {
    public UserInfoBaseRequest() {}
    
    /// <summary>
    /// The only field: with an empty uid the encoded request is zero bytes long.
    /// </summary>
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserInfoBattleRecordRequest")]
  public partial class UserInfoBattleRecordRequest : ProtoBuf.IExtensible
  {
    public UserInfoBattleRecordRequest() {}
    
    /// <summary>
    /// Tag 1, a 64-bit varint; with uid at tag 2 it forms the whole request. A zero battleId is not
    /// written.
    /// </summary>
    private long _battleId = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"UserInfoBattleRecordResponse")]
  public partial class UserInfoBattleRecordResponse : ProtoBuf.IExtensible
  {
    public UserInfoBattleRecordResponse() {}
    
    /// <summary>
    /// Sub-message at tag 1 with a null default, which is not written. A response without a record
    /// decodes with battleRecord null, so callers must check it before reading its members.
    /// </summary>
    private BattleRecord _battleRecord = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"battleRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleRecord battleRecord
    {
      get { return _battleRecord; }
      set { _battleRecord = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"BattleRecord")]
  public partial class BattleRecord : ProtoBuf.IExtensible
  {
    public BattleRecord() {}
    
    /// <summary>
    /// Repeated BattleRecordUser sub-messages at tag 1. The getter-only list is filled with Add,
    /// and decoding appends to it.
    /// </summary>
    private readonly List<BattleRecordUser> _battleRecordUserList = new List<BattleRecordUser>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"battleRecordUserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleRecordUser> battleRecordUserList
    {
      get { return _battleRecordUserList; }
    }
  
    /// <summary>
    /// Tag 2 sub-message; null when absent, as with battleRecord above.
    /// </summary>
    private IndividualBattleRecord _individualBattleRecord = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"individualBattleRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public IndividualBattleRecord individualBattleRecord
    {
      get { return _individualBattleRecord; }
      set { _individualBattleRecord = value; }
    }

    /// <summary>
    /// IExtension here resolves through the imported ProtoBuf namespace and is the same type the
    /// fully qualified declarations use.
    /// </summary>
    private IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"IndividualBattleRecord")]
  public partial class IndividualBattleRecord : ProtoBuf.IExtensible
  {
    public IndividualBattleRecord() {}
    
    /// <summary>
    /// totalExp, level and exp are separate varints at tags 1 to 3. Nothing in this class ties one
    /// to another.
    /// </summary>
    private int _totalExp = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"totalExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int totalExp
    {
      get { return _totalExp; }
      set { _totalExp = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// weekTotalCoin and weekLimitCoin are plain ints. No cap of one by the other is applied here.
    /// </summary>
    private int _weekTotalCoin = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"weekTotalCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int weekTotalCoin
    {
      get { return _weekTotalCoin; }
      set { _weekTotalCoin = value; }
    }
    private int _weekLimitCoin = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"weekLimitCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int weekLimitCoin
    {
      get { return _weekLimitCoin; }
      set { _weekLimitCoin = value; }
    }
    /// <summary>
    /// Tag 6 varint; 0 is omitted.
    /// </summary>
    private int _coin = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int coin
    {
      get { return _coin; }
      set { _coin = value; }
    }
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }
    /// <summary>
    /// mapId at tag 9, a varint omitted when 0.
    /// </summary>
    private int _mapId = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    /// <summary>
    /// Defaults to ALL, which is omitted on the wire and assumed when tag 10 is missing.
    /// </summary>
    private BATTLE_TYPE _battleType = BATTLE_TYPE.ALL;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(BATTLE_TYPE.ALL)]
    public BATTLE_TYPE battleType
    {
      get { return _battleType; }
      set { _battleType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContractAttribute(Name=@"BattleRecordUser")]
  public partial class BattleRecordUser : ProtoBuf.IExtensible
  {
    public BattleRecordUser() {}
    
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Tag 2 varint. A tid of 0 is not written and cannot be told apart from a missing value.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// A bool is written as varint 0 or 1 under key 0x18. False equals the default and is left out,
    /// so only true appears on the wire.
    /// </summary>
    private bool _isRobot = default(bool);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"isRobot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isRobot
    {
      get { return _isRobot; }
      set { _isRobot = value; }
    }
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// killNum, prisonerNum, breakBoxNum and getToolNum are independent counters at tags 5 to 8,
    /// each omitted when 0.
    /// </summary>
    private int _killNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int killNum
    {
      get { return _killNum; }
      set { _killNum = value; }
    }
    private int _prisonerNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"prisonerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int prisonerNum
    {
      get { return _prisonerNum; }
      set { _prisonerNum = value; }
    }
    private int _breakBoxNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"breakBoxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int breakBoxNum
    {
      get { return _breakBoxNum; }
      set { _breakBoxNum = value; }
    }
    private int _getToolNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"getToolNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int getToolNum
    {
      get { return _getToolNum; }
      set { _getToolNum = value; }
    }
    /// <summary>
    /// LOSE is both initializer and DefaultValue, so a LOSE result is not written and a missing tag
    /// 9 reads as LOSE.
    /// </summary>
    private BATTLE_RESULT _result = BATTLE_RESULT.LOSE;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(BATTLE_RESULT.LOSE)]
    public BATTLE_RESULT result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _teamRank = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"teamRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int teamRank
    {
      get { return _teamRank; }
      set { _teamRank = value; }
    }
    /// <summary>
    /// 64-bit varint at tag 11, the same format as headImage in UserInfoBaseResponse.
    /// </summary>
    private long _headImage = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"headImage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long headImage
    {
      get { return _headImage; }
      set { _headImage = value; }
    }
    /// <summary>
    /// Key (12&lt;&lt;3)|0 = 0x60, one byte. Only true is encoded.
    /// </summary>
    private bool _isZombie = default(bool);
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"isZombie", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isZombie
    {
      get { return _isZombie; }
      set { _isZombie = value; }
    }
    /// <summary>
    /// Unknown-field store, as in the other message classes.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
