/*
 * Records one player's opening of a guild red packet: who opened it (uid, name, head image and
 * frame, vip level), how many coins they got, and when. All seven fields are optional and left off
 * when at their default. Fields not declared here are held in the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One opening of a guild red packet.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonArmyRedLog")]
    public class CommonArmyRedLog : IExtensible
    {
        private string _name = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A long, unlike headBoxId, so image ids beyond the int range fit.
        /// </summary>
        private long _headImage;

        [ProtoMember(2, IsRequired = false, Name = @"headImage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        private int _headBoxId;

        [ProtoMember(3, IsRequired = false, Name = @"headBoxId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headBoxId
        {
            get { return _headBoxId; }
            set { _headBoxId = value; }
        }

        /// <summary>
        /// 0 is the default and is not sent.
        /// </summary>
        private int _vipLevel;

        [ProtoMember(4, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// An int varint; a coin of 0 is not written and reads back as 0.
        /// </summary>
        private int _coin;

        /// <summary>
        /// The coins this opener got.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"coin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        /// <summary>
        /// Comes after coin as field 6; an empty uid is left out.
        /// </summary>
        private string _uid = string.Empty;

        [ProtoMember(6, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// A long, so the time fits beyond the 32-bit range; 0 is not written.
        /// </summary>
        private long _getTimeUnix;

        /// <summary>
        /// Unix time of the opening.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"getTimeUnix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long getTimeUnix
        {
            get { return _getTimeUnix; }
            set { _getTimeUnix = value; }
        }

        /// <summary>
        /// Unknown fields read with the log are written back if it is re-serialized.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
