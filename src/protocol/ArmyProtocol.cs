/*
 * Declares the message contracts that protobuf-net serializes for army features: listing and
 * inspecting armies, renaming, setting rank, commander and notice, transferring, devotion, army
 * chat, red sends and rank lists. A caller fills a request object and protobuf-net writes each
 * member under its ProtoMember field number; reply bytes are read back into the matching response
 * class by the same numbers. Several small element types (rank rows, devote counters, reward
 * states, red entries) are nested inside the responses' repeated fields. Each instance holds only
 * its own fields, and repeated members are filled through their getters, because none of them has
 * a setter.
 */
using System.Collections.Generic;

namespace protocol
{
    /// <summary>
    /// Serializable also allows .NET's own serializers to handle the type. ProtoContract Name sets
    /// the message name protobuf-net uses, for example when it emits a schema; the bytes on the
    /// wire carry only field numbers, never names.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyInfoResponse")]
    public class ArmyInfoResponse : ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs a parameterless constructor so it can create an empty instance before
        /// it assigns the decoded fields.
        /// </summary>
        public ArmyInfoResponse() { }

        /// <summary>
        /// Zero is both the CLR default and the declared DefaultValue, so a reader cannot tell an
        /// armyId that was never sent from one sent as 0.
        /// </summary>
        private int _armyId;
        /// <summary>
        /// TwosComplement is plain varint encoding. An armyId of 300 is written as tag 0x08 (field
        /// 1, wire type 0) followed by 0xAC 0x02, three bytes in all, while -1 takes ten bytes.
        /// Because DefaultValue is 0, protobuf-net skips the field entirely when the value is 0.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "armyId", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int armyId
        {
            get { return _armyId; }
            set { _armyId = value; }
        }

        /// <summary>
        /// The nested message is written as a length-delimited block under field 2. While the field
        /// is null, which is its declared default, nothing is written, and readers get null back.
        /// </summary>
        private CommonArmy _army;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "army", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(null)]
        public CommonArmy army
        {
            get { return _army; }
            set { _army = value; }
        }

        private int _myCommander;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "myCommander", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int myCommander
        {
            get { return _myCommander; }
            set { _myCommander = value; }
        }

        /// <summary>
        /// The list is readonly and exposed without a setter, so it is never null. protobuf-net
        /// adds decoded items into this existing instance, and callers fill it with Add.
        /// Deserializing into an object that already holds items appends to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<CommonArmy> _armyList = new List<CommonArmy>();
        /// <summary>
        /// The repeated field uses number 5, and no field 4 is declared. Each element goes out as
        /// its own length-delimited entry with tag 0x2A ((5 &lt;&lt; 3) | 2). An empty list writes
        /// nothing, which is why no DefaultValue is needed.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, Name = "armyList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonArmy> armyList
        {
            get { return _armyList; }
        }

        /// <summary>
        /// Like the other int fields, freeCount is omitted from the bytes when it is 0.
        /// </summary>
        private int _freeCount;
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "freeCount", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int freeCount
        {
            get { return _freeCount; }
            set { _freeCount = value; }
        }

        /// <summary>
        /// Holds any fields read from the wire whose numbers this class does not declare. Those
        /// bytes are kept so that serializing the object again writes them back out.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit IExtensible implementation, so it is only reachable through the
        /// interface. The Extensible helper creates the backing object lazily when createIfMissing
        /// is true; when it is false and no unknown fields were read, the result can be null.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both range fields default to 0 and are skipped at 0. A request left at start = 0 and end = 0
    /// therefore serializes to zero bytes, and the receiver decodes it as 0 and 0.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyListRequest")]
    public class ArmyListRequest : ProtoBuf.IExtensible
    {
        public ArmyListRequest() { }

        private int _start;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "start", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }

        private int _end;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "end", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int end
        {
            get { return _end; }
            set { _end = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// armyList here uses field number 5, the same number and element type as
    /// ArmyInfoResponse.armyList. Bytes written from one class can therefore be read as the other:
    /// the list carries over, and the other fields land in the extension object.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyListResponse")]
    public class ArmyListResponse : ProtoBuf.IExtensible
    {
        public ArmyListResponse() { }

        /// <summary>
        /// The getter-only list follows the same rules as the other repeated fields: it is filled
        /// in place, it is never null, and it is appended to on a second deserialization.
        /// </summary>
        private readonly List<CommonArmy> _armyList = new List<CommonArmy>();
        [ProtoBuf.ProtoMemberAttribute(5, Name = "armyList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonArmy> armyList
        {
            get { return _armyList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A single repeated field, numbered 5, with no other declared members. A response carrying no
    /// users encodes to an empty payload.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyUserListResponse")]
    public class ArmyUserListResponse : ProtoBuf.IExtensible
    {
        public ArmyUserListResponse() { }

        private readonly List<CommonArmyUser> _armyUserList = new List<CommonArmyUser>();
        [ProtoBuf.ProtoMemberAttribute(5, Name = "armyUserList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonArmyUser> armyUserList
        {
            get { return _armyUserList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRenameRequest")]
    public class ArmyRenameRequest : ProtoBuf.IExtensible
    {
        public ArmyRenameRequest() { }

        /// <summary>
        /// The field starts as string.Empty, matching DefaultValue(""), so an empty name is not
        /// written. A non-empty name is written as a length-delimited UTF-8 string under tag 0x0A.
        /// </summary>
        private string _name = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "name", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRenameResponse")]
    public class ArmyRenameResponse : ProtoBuf.IExtensible
    {
        public ArmyRenameResponse() { }

        /// <summary>
        /// commonUpdate takes field number 3, and numbers 1 and 2 are not declared here. If a peer
        /// sends fields with those numbers, they end up in the extension object rather than being
        /// lost.
        /// </summary>
        private CommonUpdate _commonUpdate;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "commonUpdate", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRankIdSetRequest")]
    public class ArmyRankIdSetRequest : ProtoBuf.IExtensible
    {
        public ArmyRankIdSetRequest() { }

        /// <summary>
        /// Only a non-zero randId reaches the wire. Sending 0 is indistinguishable from leaving the
        /// field unset.
        /// </summary>
        private int _randId;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "randId", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int randId
        {
            get { return _randId; }
            set { _randId = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyCommanderSetRequest")]
    public class ArmyCommanderSetRequest : ProtoBuf.IExtensible
    {
        public ArmyCommanderSetRequest() { }

        /// <summary>
        /// setUid and commander are encoded independently. A request with setUid "u1" and commander
        /// 0 carries only field 1, and the reader sees commander as 0 by default.
        /// </summary>
        private string _setUid = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "setUid", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string setUid
        {
            get { return _setUid; }
            set { _setUid = value; }
        }

        private int _commander;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "commander", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int commander
        {
            get { return _commander; }
            set { _commander = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyTransferRequest")]
    public class ArmyTransferRequest : ProtoBuf.IExtensible
    {
        public ArmyTransferRequest() { }

        /// <summary>
        /// An empty transferUid is omitted, so such a request decodes on the other side with the
        /// field equal to string.Empty.
        /// </summary>
        private string _transferUid = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "transferUid", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string transferUid
        {
            get { return _transferUid; }
            set { _transferUid = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyNoticeSetRequest")]
    public class ArmyNoticeSetRequest : ProtoBuf.IExtensible
    {
        public ArmyNoticeSetRequest() { }

        /// <summary>
        /// The notice is written as length-delimited UTF-8, so its byte length, not its character
        /// count, decides the payload size. A string of three characters needing three bytes each
        /// takes nine bytes plus a one-byte tag and a one-byte length.
        /// </summary>
        private string _notice = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "notice", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// These entries travel as elements of ArmyDevoteInfoResponse.rewardStateList, each one as its
    /// own nested message.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "CommonDevoteRewardState")]
    public class CommonDevoteRewardState : ProtoBuf.IExtensible
    {
        public CommonDevoteRewardState() { }

        private int _id;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A bool is a varint of 0 or 1. false equals the DefaultValue and is skipped, so only
        /// entries with rewardState true carry field 2 (tag 0x10 then 0x01, two bytes).
        /// </summary>
        private bool _rewardState;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "rewardState", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(false)]
        public bool rewardState
        {
            get { return _rewardState; }
            set { _rewardState = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An id/num pair used as an element of ArmyDevoteInfoResponse.numList. The list imposes no
    /// uniqueness, so the same id can appear more than once.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "CommonDevoteNum")]
    public class CommonDevoteNum : ProtoBuf.IExtensible
    {
        public CommonDevoteNum() { }

        private int _id;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _num;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "num", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries two separate weekly totals, weekDevoteValue in field 1 and armyWeekDevoteValue in
    /// field 4, with the repeated lists in fields 2 and 3 between them.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyDevoteInfoResponse")]
    public class ArmyDevoteInfoResponse : ProtoBuf.IExtensible
    {
        public ArmyDevoteInfoResponse() { }

        private int _weekDevoteValue;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "weekDevoteValue", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int weekDevoteValue
        {
            get { return _weekDevoteValue; }
            set { _weekDevoteValue = value; }
        }

        /// <summary>
        /// Elements are decoded in the order they appear on the wire and appended to this list in
        /// that order.
        /// </summary>
        private readonly List<CommonDevoteRewardState> _rewardStateList = new List<CommonDevoteRewardState>();
        [ProtoBuf.ProtoMemberAttribute(2, Name = "rewardStateList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonDevoteRewardState> rewardStateList
        {
            get { return _rewardStateList; }
        }

        /// <summary>
        /// Like rewardStateList, this list is exposed getter-only and filled in place during
        /// deserialization.
        /// </summary>
        private readonly List<CommonDevoteNum> _numList = new List<CommonDevoteNum>();
        [ProtoBuf.ProtoMemberAttribute(3, Name = "numList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonDevoteNum> numList
        {
            get { return _numList; }
        }

        private int _armyWeekDevoteValue;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "armyWeekDevoteValue", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int armyWeekDevoteValue
        {
            get { return _armyWeekDevoteValue; }
            set { _armyWeekDevoteValue = value; }
        }

        /// <summary>
        /// armyRank is omitted at 0, so a reader cannot tell a rank of 0 from a missing value.
        /// </summary>
        private int _armyRank;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "armyRank", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int armyRank
        {
            get { return _armyRank; }
            set { _armyRank = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The three fields are independent. If isChatTypeNormal is false and both ints are 0, the
    /// request serializes to zero bytes.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyChatInfoListRequest")]
    public class ArmyChatInfoListRequest : ProtoBuf.IExtensible
    {
        public ArmyChatInfoListRequest() { }

        private int _startId;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "startId", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int startId
        {
            get { return _startId; }
            set { _startId = value; }
        }

        private int _num;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "num", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private bool _isChatTypeNormal;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "isChatTypeNormal", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(false)]
        public bool isChatTypeNormal
        {
            get { return _isChatTypeNormal; }
            set { _isChatTypeNormal = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyChatInfoListResponse")]
    public class ArmyChatInfoListResponse : ProtoBuf.IExtensible
    {
        public ArmyChatInfoListResponse() { }

        /// <summary>
        /// The repeated chat entries use field 1 here, unlike the army lists in this file, which
        /// use field 5.
        /// </summary>
        private readonly List<ChatInfo> _chatInfoList = new List<ChatInfo>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = "chatInfoList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<ChatInfo> chatInfoList
        {
            get { return _chatInfoList; }
        }

        private int _freeCount;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "freeCount", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int freeCount
        {
            get { return _freeCount; }
            set { _freeCount = value; }
        }

        /// <summary>
        /// The field is a 64-bit integer encoded as a varint, so larger values take more bytes. A
        /// value of 2^32 needs five bytes after the tag.
        /// </summary>
        private long _requestUnix;
        /// <summary>
        /// The default is written as 0L so that its type matches the long property. Zero is then
        /// recognized as the default, and the field is skipped.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "requestUnix", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0L)]
        public long requestUnix
        {
            get { return _requestUnix; }
            set { _requestUnix = value; }
        }

        private int _requestHelpNum;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "requestHelpNum", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int requestHelpNum
        {
            get { return _requestHelpNum; }
            set { _requestHelpNum = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRedSendRequest")]
    public class ArmyRedSendRequest : ProtoBuf.IExtensible
    {
        public ArmyRedSendRequest() { }

        /// <summary>
        /// index is sent only when non-zero; an index of 0 produces an empty request body.
        /// </summary>
        private int _index;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "index", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRedSendResponse")]
    public class ArmyRedSendResponse : ProtoBuf.IExtensible
    {
        public ArmyRedSendResponse() { }

        private CommonUpdate _commonUpdate;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "commonUpdate", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        /// <summary>
        /// The property keeps its capitalized name, and the contract Name matches it. Only field
        /// number 2 reaches the wire, so renaming the property would not change the encoding.
        /// </summary>
        private int _AllSendRedCoin;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "AllSendRedCoin", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int AllSendRedCoin
        {
            get { return _AllSendRedCoin; }
            set { _AllSendRedCoin = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRankListRequest")]
    public class ArmyRankListRequest : ProtoBuf.IExtensible
    {
        public ArmyRankListRequest() { }

        /// <summary>
        /// The range fields are numbered 4 and 5 with nothing declared at 1–3. The peer must use
        /// these same numbers, or the values will be read into the extension object instead.
        /// </summary>
        private int _startRank;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "startRank", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int startRank
        {
            get { return _startRank; }
            set { _startRank = value; }
        }

        private int _endRank;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "endRank", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int endRank
        {
            get { return _endRank; }
            set { _endRank = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyRankListResponse")]
    public class ArmyRankListResponse : ProtoBuf.IExtensible
    {
        public ArmyRankListResponse() { }

        /// <summary>
        /// Holds the caller's own rank entry separately from rankList. It stays null when the
        /// responder omits field 1.
        /// </summary>
        private CommonArmyRank _myRankInfo;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "myRankInfo", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(null)]
        public CommonArmyRank myRankInfo
        {
            get { return _myRankInfo; }
            set { _myRankInfo = value; }
        }

        /// <summary>
        /// Rows are appended in wire order, so any ordering by rank depends on how the sender built
        /// the list.
        /// </summary>
        private readonly List<CommonArmyRank> _rankList = new List<CommonArmyRank>();
        [ProtoBuf.ProtoMemberAttribute(2, Name = "rankList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<CommonArmyRank> rankList
        {
            get { return _rankList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Rank row shared by ArmyRankListResponse's myRankInfo and rankList. Its fields run 1–7 and
    /// then jump to 11 and 12.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "CommonArmyRank")]
    public class CommonArmyRank : ProtoBuf.IExtensible
    {
        public CommonArmyRank() { }

        private int _rank;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "rank", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private string _name = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "name", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _commanderName = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "commanderName", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string commanderName
        {
            get { return _commanderName; }
            set { _commanderName = value; }
        }

        /// <summary>
        /// value1 and value2 are plain ints with no further meaning fixed by this class, and each
        /// is omitted at 0.
        /// </summary>
        private int _value1;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "value1", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        private int _value2;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "value2", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        private int _icon;
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "icon", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// iconText, like the other strings here, starts as string.Empty and is omitted while
        /// empty.
        /// </summary>
        private string _iconText = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "iconText", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string iconText
        {
            get { return _iconText; }
            set { _iconText = value; }
        }

        /// <summary>
        /// Field numbers up to 15 still fit a one-byte tag. vipLevel's tag is 0x58 ((11 &lt;&lt; 3)
        /// | 0), so skipping numbers 8–10 costs nothing on the wire.
        /// </summary>
        private int _vipLevel;
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = "vipLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// commanderUid is field 12, written as a length-delimited string under the one-byte tag
        /// 0x62.
        /// </summary>
        private string _commanderUid = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = "commanderUid", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute("")]
        public string commanderUid
        {
            get { return _commanderUid; }
            set { _commanderUid = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Groups money, redNum and a list of uids into one message. The class itself sets no relation
    /// between redNum and the length of uidList.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "CommonArmyRed")]
    public class CommonArmyRed : ProtoBuf.IExtensible
    {
        public CommonArmyRed() { }

        private int _money;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "money", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        private int _redNum;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "redNum", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int redNum
        {
            get { return _redNum; }
            set { _redNum = value; }
        }

        /// <summary>
        /// Each uid is written as its own field-3 string entry. Duplicates and empty strings are
        /// kept as separate elements, and an empty list writes nothing.
        /// </summary>
        private readonly List<string> _uidList = new List<string>();
        [ProtoBuf.ProtoMemberAttribute(3, Name = "uidList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> uidList
        {
            get { return _uidList; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyDevoteSendRequest")]
    public class ArmyDevoteSendRequest : ProtoBuf.IExtensible
    {
        public ArmyDevoteSendRequest() { }

        /// <summary>
        /// id is omitted when 0, so a request for id 0 decodes the same as an empty one.
        /// </summary>
        private int _id;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [System.Serializable]
    [ProtoBuf.ProtoContractAttribute(Name = "ArmyDevoteSendResponse")]
    public class ArmyDevoteSendResponse : ProtoBuf.IExtensible
    {
        public ArmyDevoteSendResponse() { }

        /// <summary>
        /// commonUpdate is field 1 here, while ArmyRenameResponse uses 3 for the same type. The
        /// numbers are fixed per message, so the two responses cannot be read as each other.
        /// </summary>
        private CommonUpdate _commonUpdate;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "commonUpdate", DataFormat = ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValueAttribute(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        /// <summary>
        /// This response returns both weekly totals, in fields 2 and 3, each skipped when it is 0.
        /// </summary>
        private int _weekDevoteValue;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "weekDevoteValue", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int weekDevoteValue
        {
            get { return _weekDevoteValue; }
            set { _weekDevoteValue = value; }
        }

        /// <summary>
        /// armyWeekDevoteValue uses field 3 here but field 4 in ArmyDevoteInfoResponse, so the
        /// numbers cannot be copied from one class to the other.
        /// </summary>
        private int _armyWeekDevoteValue;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "armyWeekDevoteValue", DataFormat = ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValueAttribute(0)]
        public int armyWeekDevoteValue
        {
            get { return _armyWeekDevoteValue; }
            set { _armyWeekDevoteValue = value; }
        }

        /// <summary>
        /// Unknown fields from the reply are held here and written back out if this object is
        /// serialized again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
