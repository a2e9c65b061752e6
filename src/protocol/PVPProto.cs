#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
namespace protocol
{

    /// <summary>
    /// Holds only a repeated TeamUser list under tag 1; a response with no users encodes to zero
    /// bytes and decodes back to an empty list, not to null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamListResponse")]
    public  class TeamListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created with the object, so the getter never returns null; protobuf-net
        /// adds decoded items to this same instance, so decoding into an object that already holds
        /// entries appends to them instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamUser> _userlist = new global::System.Collections.Generic.List<TeamUser>();
        [global::ProtoBuf.ProtoMember(1, Name = @"userlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamUser> userlist
        {
            get { return _userlist; }
        }

        /// <summary>
        /// Lazily holds fields whose tags this contract does not declare; it stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the hook is reachable only through IExtensible and not on the
        /// class's own public members; the helper creates the store in the ref field only when
        /// createIfMissing is true and otherwise hands back whatever is there, possibly null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Gathers what the client receives for a matched battle: identifiers, two endpoint ports with
    /// an address, the participant list and mode settings, using tags 1 through 10 without gaps.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"MatchBattleInfoResponse")]
    public  class MatchBattleInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a plain varint after the key byte 8, which is (1 &lt;&lt; 3) | 0; for example
        /// 300 goes out as 0xAC 0x02, and 0 is skipped entirely because it equals the declared
        /// default.
        /// </summary>
        private long _battleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so reading an unset field is safe; because
        /// an empty string matches the DefaultValue it is not written, and the receiver ends up
        /// with the same empty string.
        /// </summary>
        private string _ip = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// TwosComplement means an ordinary varint: values up to 65535 take at most three bytes,
        /// while any negative value is sign-extended to ten bytes.
        /// </summary>
        private int _port;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// Each TeamBattleUser is written as its own length-delimited entry under tag 4, and
        /// decoding adds them back in the order they were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamBattleUser> _userlist = new global::System.Collections.Generic.List<TeamBattleUser>();
        [global::ProtoBuf.ProtoMember(4, Name = @"userlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamBattleUser> userlist
        {
            get { return _userlist; }
        }

        /// <summary>
        /// The enum travels as its underlying integer, so renumbering BATTLE_TYPE members changes
        /// what the other side decodes even when the member names stay the same.
        /// </summary>
        private BATTLE_TYPE _battleType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(BATTLE_TYPE.ALL)]
        public BATTLE_TYPE battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }
        /// <summary>
        /// A bool is a one-byte varint; false equals the default and is omitted, so only true ever
        /// reaches the wire.
        /// </summary>
        private bool _IsLimit;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"IsLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool IsLimit
        {
            get { return _IsLimit; }
            set { _IsLimit = value; }
        }
        /// <summary>
        /// Optional varint like the others: a receiver cannot distinguish a server id of 0 from one
        /// that was never set.
        /// </summary>
        private int _battleServerId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"battleServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int battleServerId
        {
            get { return _battleServerId; }
            set { _battleServerId = value; }
        }
        /// <summary>
        /// Kept under its own tag, separate from port, so both numbers can be sent in one message;
        /// as with port, 0 is not written.
        /// </summary>
        private int _wsPort;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"wsPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int wsPort
        {
            get { return _wsPort; }
            set { _wsPort = value; }
        }
        /// <summary>
        /// The attribute names TEAM_TYPE.NORMAL__ as the default, so a value equal to that member
        /// is left out when encoding and the receiver sees its own field's initial value.
        /// </summary>
        private TEAM_TYPE _teamType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(TEAM_TYPE.NORMAL__)]
        public TEAM_TYPE teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }
        /// <summary>
        /// Tag 10 still fits in a one-byte key, (10 &lt;&lt; 3) | 0 = 80; tags from 16 upward need
        /// a two-byte key.
        /// </summary>
        private int _mapId;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Client request to open a team, carrying the battleType and teamType pair at tags 1 and 2
    /// plus the client's version string at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"TeamCreateRequest")]
    public  class TeamCreateRequest : global::ProtoBuf.IExtensible
    {
        private BATTLE_TYPE _battleType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(BATTLE_TYPE.ALL)]
        public BATTLE_TYPE battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }
        private TEAM_TYPE _teamType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(TEAM_TYPE.NORMAL__)]
        public TEAM_TYPE teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }
        /// <summary>
        /// The key for this string is (3 &lt;&lt; 2 + 1) style length-delimited wire type: (3
        /// &lt;&lt; 3) | 2 = 26, followed by the UTF-8 byte length and the bytes; an empty version
        /// is omitted entirely.
        /// </summary>
        private string _clientVersion = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a single teamId; if it is 0 the whole message encodes to zero bytes, so the receiver
    /// cannot tell a zero id from a missing one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"TeamCreateResponse")]
    public  class TeamCreateResponse : global::ProtoBuf.IExtensible
    {
        private long _teamId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reports a finished battle with the same battleType and teamType pair as TeamCreateRequest at
    /// tags 1 and 2, plus a repeated list of BattleRecordUser entries at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"BattleEndRequest")]
    public  class BattleEndRequest : global::ProtoBuf.IExtensible
    {
        private BATTLE_TYPE _battleType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(BATTLE_TYPE.ALL)]
        public BATTLE_TYPE battleType
        {
            get { return _battleType; }
            set { _battleType = value; }
        }
        private TEAM_TYPE _teamType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(TEAM_TYPE.NORMAL__)]
        public TEAM_TYPE teamType
        {
            get { return _teamType; }
            set { _teamType = value; }
        }
        /// <summary>
        /// Getter-only like the other lists, so the sender fills it with Add before encoding; an
        /// empty list contributes no bytes at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleRecordUser> _battleRecordUserList = new global::System.Collections.Generic.List<BattleRecordUser>();
        [global::ProtoBuf.ProtoMember(3, Name = @"battleRecordUserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleRecordUser> battleRecordUserList
        {
            get { return _battleRecordUserList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Result summary for a finished battle, with experience, coin and rank figures; declared tags
    /// run 1 to 4 and 6 to 11, and no property here maps tag 5, so if incoming bytes carry tag 5
    /// they land in the extension store rather than in any property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"BattleEndResponse")]
    public  class BattleEndResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested message with a null default: while null it is not written at all, and a receiver
        /// that gets no tag 1 keeps it null, so code that reads it has to allow for null.
        /// </summary>
        private CommonUpdate _commonUpdate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }
        /// <summary>
        /// Signed varint: a negative amount such as -5 is encoded as ten bytes, while a positive
        /// one like 120 fits in a single byte.
        /// </summary>
        private int _addExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }
        /// <summary>
        /// Same encoding as addExp; a 0 here is omitted and reads back as 0.
        /// </summary>
        private int _firstExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"firstExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int firstExp
        {
            get { return _firstExp; }
            set { _firstExp = value; }
        }
        /// <summary>
        /// Tag 4 is the last tag before the unmapped number 5; the next member continues at 6.
        /// </summary>
        private int _addCoin;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"addCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int addCoin
        {
            get { return _addCoin; }
            set { _addCoin = value; }
        }
        /// <summary>
        /// Field identity on the wire comes from the tag numbers, not from the declaration order,
        /// so moving this property in the class changes nothing while changing its tag would.
        /// </summary>
        private int _firstCoin;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"firstCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int firstCoin
        {
            get { return _firstCoin; }
            set { _firstCoin = value; }
        }
        /// <summary>
        /// Another optional varint; like the other reward fields, a receiver gets 0 whether the
        /// sender set 0 or left it unset.
        /// </summary>
        private int _weekCoin;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"weekCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int weekCoin
        {
            get { return _weekCoin; }
            set { _weekCoin = value; }
        }
        /// <summary>
        /// This and addMaxRank travel at tags 8 and 9; negative values are allowed by the int type
        /// and would cost ten bytes each.
        /// </summary>
        private int _addMaxRankScore;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"addMaxRankScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int addMaxRankScore
        {
            get { return _addMaxRankScore; }
            set { _addMaxRankScore = value; }
        }
        private int _addMaxRank;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"addMaxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int addMaxRank
        {
            get { return _addMaxRank; }
            set { _addMaxRank = value; }
        }
        /// <summary>
        /// Only true is transmitted: a sender that never sets it and one that sets false produce
        /// identical bytes.
        /// </summary>
        private bool _show;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool show
        {
            get { return _show; }
            set { _show = value; }
        }
        /// <summary>
        /// Key is (11 &lt;&lt; 3) | 0 = 88, still one byte; the battleId sits at tag 11 here but at
        /// tag 1 in MatchBattleInfoResponse, since tag numbers are scoped to each message.
        /// </summary>
        private long _battleId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a hero id with the item type to pay with; SkinBuyRequest uses the identical byte
    /// layout with a skin id at tag 1, so the two can only be told apart by which contract the
    /// receiver decodes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"HeroBuyRequest")]
    public  class HeroBuyRequest : global::ProtoBuf.IExtensible
    {
        private int _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// The attribute names ITEM_TYPE.NONE as the default, so a value equal to it is skipped
        /// when encoding and the receiver falls back to its own field's initial value.
        /// </summary>
        private ITEM_TYPE _costItemType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"costItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(ITEM_TYPE.NONE)]
        public ITEM_TYPE costItemType
        {
            get { return _costItemType; }
            set { _costItemType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns a list of CommonHero entries at tag 1 and an optional CommonUpdate at tag 2; the
    /// list may arrive empty and the update may be null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"HeroBuyResponse")]
    public  class HeroBuyResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each CommonHero is length-prefixed under tag 1; the list is empty, not null, when none
        /// were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CommonHero> _heroListUpdate = new global::System.Collections.Generic.List<CommonHero>();
        [global::ProtoBuf.ProtoMember(1, Name = @"heroListUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonHero> heroListUpdate
        {
            get { return _heroListUpdate; }
        }

        /// <summary>
        /// Null until set; when null it is not written and stays null after decoding.
        /// </summary>
        private CommonUpdate _commonUpdate;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as HeroBuyRequest: an int id at tag 1 and the ITEM_TYPE to pay with at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"SkinBuyRequest")]
    public  class SkinBuyRequest : global::ProtoBuf.IExtensible
    {
        private int _skinId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }
        private ITEM_TYPE _costItemType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"costItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(ITEM_TYPE.NONE)]
        public ITEM_TYPE costItemType
        {
            get { return _costItemType; }
            set { _costItemType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only the optional CommonUpdate; while it is null the encoded message is empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"SkinBuyResponse")]
    public  class SkinBuyResponse : global::ProtoBuf.IExtensible
    {
        private CommonUpdate _commonUpdate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute((string)null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single int value at tag 1; 0 is not encoded, so an empty payload decodes to onlineDuration
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"OnlineDurationResponse")]
    public  class OnlineDurationResponse : global::ProtoBuf.IExtensible
    {
        private int _onlineDuration;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"onlineDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int onlineDuration
        {
            get { return _onlineDuration; }
            set { _onlineDuration = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// FriendListResponse, FriendAddListResponse, FriendAddSearchResponse and
    /// FriendApplyListResponse share one layout, a CommonFriend list at tag 1, so their bytes are
    /// interchangeable and the receiver has to know from elsewhere which of them it is decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendListResponse")]
    public  class FriendListResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CommonFriend> _list = new global::System.Collections.Generic.List<CommonFriend>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonFriend> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same single-list layout as FriendListResponse.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendAddListResponse")]
    public  class FriendAddListResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CommonFriend> _list = new global::System.Collections.Generic.List<CommonFriend>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonFriend> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single search string at tag 1; an empty keyword equals the default and is omitted, so the
    /// receiver always gets a string and never null from decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendAddSearchRequest")]
    public  class FriendAddSearchRequest : global::ProtoBuf.IExtensible
    {
        private string _keyword = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"keyword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Answer to FriendAddSearchRequest in the same list-of-CommonFriend layout as the other friend
    /// list responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendAddSearchResponse")]
    public  class FriendAddSearchResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CommonFriend> _list = new global::System.Collections.Generic.List<CommonFriend>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonFriend> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Names the other user by a string uid at tag 1; FriendReplyRequest and FriendDeleteRequest
    /// place their uid at the same tag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendApplyRequest")]
    public  class FriendApplyRequest : global::ProtoBuf.IExtensible
    {
        private string _friendUid = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string friendUid
        {
            get { return _friendUid; }
            set { _friendUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same list layout as FriendListResponse; an empty list decodes to an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendApplyListResponse")]
    public  class FriendApplyListResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CommonFriend> _list = new global::System.Collections.Generic.List<CommonFriend>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonFriend> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply to a friend request: the uid at tag 1 and the decision at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendReplyRequest")]
    public  class FriendReplyRequest : global::ProtoBuf.IExtensible
    {
        private string _friendUid = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string friendUid
        {
            get { return _friendUid; }
            set { _friendUid = value; }
        }
        /// <summary>
        /// When isAgree is false the message carries only friendUid, because false equals the
        /// default and is omitted.
        /// </summary>
        private bool _isAgree;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isAgree
        {
            get { return _isAgree; }
            set { _isAgree = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Byte-for-byte the same layout as FriendApplyRequest; only the contract the receiver chooses
    /// distinguishes the two.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendDeleteRequest")]
    public  class FriendDeleteRequest : global::ProtoBuf.IExtensible
    {
        private string _friendUid = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string friendUid
        {
            get { return _friendUid; }
            set { _friendUid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Query parameters for a rank list: a rank type, a numeric sub type, a flag and a start and
    /// end pair, at tags 1 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"ArenaSubRankListRequest")]
    public  class ArenaSubRankListRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to RANK_TYPE.NONE_ in the attribute, so a value equal to that member is not
        /// written.
        /// </summary>
        private RANK_TYPE _rankType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(RANK_TYPE.NONE_)]
        public RANK_TYPE rankType
        {
            get { return _rankType; }
            set { _rankType = value; }
        }
        private int _subType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        /// <summary>
        /// As with the other bools, only true is sent; false and unset look the same to the
        /// receiver.
        /// </summary>
        private bool _isShowMyNear;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isShowMyNear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isShowMyNear
        {
            get { return _isShowMyNear; }
            set { _isShowMyNear = value; }
        }
        /// <summary>
        /// Both bounds default to 0 and are omitted at 0; for example startRank 1 and endRank 50
        /// encode as key 32 then 0x01 and key 40 then 0x32, four bytes in all.
        /// </summary>
        private int _startRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"startRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int startRank
        {
            get { return _startRank; }
            set { _startRank = value; }
        }
        private int _endRank;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int endRank
        {
            get { return _endRank; }
            set { _endRank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns CommonArenaRank entries in the order they were written, and decoding keeps that
    /// order in rankList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"ArenaSubRankListResponse")]
    public  class ArenaSubRankListResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<CommonArenaRank> _rankList = new global::System.Collections.Generic.List<CommonArenaRank>();
        [global::ProtoBuf.ProtoMember(1, Name = @"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CommonArenaRank> rankList
        {
            get { return _rankList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS0618, CS3021, IDE1006
