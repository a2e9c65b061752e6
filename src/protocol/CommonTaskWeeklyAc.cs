/*
 * Holds the weekly activity total together with the claim state of each activity chest, one
 * CommonTaskWeeklyAcReward per chest in list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"CommonTaskWeeklyAc")]
    public class CommonTaskWeeklyAc : IExtensible
    {
        private int _ac;

        /// <summary>
        /// Weekly activity points.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"ac", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ac
        {
            get { return _ac; }
            set { _ac = value; }
        }

        /// <summary>
        /// protobuf-net appends received entries to this readonly list, so reading a second message
        /// into the same object adds to the chests instead of replacing them.
        /// </summary>
        private readonly List<CommonTaskWeeklyAcReward> _list = new List<CommonTaskWeeklyAcReward>();

        /// <summary>
        /// One entry per weekly activity chest.
        /// </summary>
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonTaskWeeklyAcReward> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
