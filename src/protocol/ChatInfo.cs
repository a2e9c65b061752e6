/*
 * Describes one chat message as fifteen optional protobuf fields: the sender's identity and looks
 * (uid, name, headImage, headBoxId, vipLevel, level, maxRankId), the text and send time, and type
 * tags that select which optional payload is present. Scalars equal to their DefaultValue are left
 * off the wire, and the two nested objects default to null. As a result, a plain player message
 * carries only what differs from the defaults. Fields this class does not declare survive a
 * read-write round trip through the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One chat message. red is set on RED_BAG messages and armyRequest on ARMY_REQUEST ones; both
    /// are null otherwise.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ChatInfo")]
    public class ChatInfo : IExtensible
    {
        /// <summary>
        /// Written only when non-zero, so a receiver cannot tell an id of 0 from an absent one.
        /// </summary>
        private int _id;

        /// <summary>
        /// Message id; for a red packet or help request also the id its requests name.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as an empty string, so reading a message without field 2 leaves it empty rather
        /// than null.
        /// </summary>
        private string _uid = string.Empty;

        /// <summary>
        /// The sender.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _name = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Sent as length-prefixed UTF-8; an empty text is not written.
        /// </summary>
        private string _text = string.Empty;

        [ProtoMember(4, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        private CHAT_INFO_TYPE _infoType;

        /// <summary>
        /// NORMAL_ (a player's message) is the default and is not written.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"infoType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(CHAT_INFO_TYPE.NORMAL_)]
        public CHAT_INFO_TYPE infoType
        {
            get { return _infoType; }
            set { _infoType = value; }
        }

        /// <summary>
        /// A long, so send times beyond the 32-bit range still fit; 0 means unset and is not
        /// written.
        /// </summary>
        private long _dateline;

        /// <summary>
        /// Unix time the message was sent.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"dateline", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long dateline
        {
            get { return _dateline; }
            set { _dateline = value; }
        }

        /// <summary>
        /// Kept as a long, like dateline, and read back as 0 when absent.
        /// </summary>
        private long _headImage;

        [ProtoMember(7, IsRequired = false, Name = @"headImage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        private int _headBoxId;

        [ProtoMember(8, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        private int _vipLevel;

        [ProtoMember(9, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private int _level;

        [ProtoMember(10, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Uses the same int varint form as level; 0 is omitted.
        /// </summary>
        private int _maxRankId;

        [ProtoMember(11, IsRequired = false, Name = @"maxRankId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxRankId
        {
            get { return _maxRankId; }
            set { _maxRankId = value; }
        }

        /// <summary>
        /// Written only when it differs from HORN_Type.NORMAL, and then as a varint of the enum's
        /// number.
        /// </summary>
        private HORN_Type _hornType;

        [ProtoMember(12, IsRequired = false, Name = @"hornType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(HORN_Type.NORMAL)]
        public HORN_Type hornType
        {
            get { return _hornType; }
            set { _hornType = value; }
        }

        /// <summary>
        /// As with hornType, a value equal to CHAT_ARMY_TYPE.JOIN is not sent, so a JOIN report
        /// carries no field 13.
        /// </summary>
        private CHAT_ARMY_TYPE _armyType;

        /// <summary>
        /// What a guild system message reports.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"armyType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(CHAT_ARMY_TYPE.JOIN)]
        public CHAT_ARMY_TYPE armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }

        /// <summary>
        /// A nested message under field 14 that is left out entirely while null. Readers should
        /// test it for null before use.
        /// </summary>
        private CommonArmyRed _red;

        [ProtoMember(14, IsRequired = false, Name = @"red", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonArmyRed red
        {
            get { return _red; }
            set { _red = value; }
        }

        /// <summary>
        /// Field 15 follows the same rule as red: null means absent.
        /// </summary>
        private CommonArmyRequest _armyRequest;

        [ProtoMember(15, IsRequired = false, Name = @"armyRequest", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonArmyRequest armyRequest
        {
            get { return _armyRequest; }
            set { _armyRequest = value; }
        }

        /// <summary>
        /// Holds fields with other numbers from the wire, so forwarding a ChatInfo does not drop
        /// them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
