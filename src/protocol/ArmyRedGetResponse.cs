using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ArmyRedGet: what was got, the packet's open log and the outcome.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyRedGetResponse")]
    public class ArmyRedGetResponse : IExtensible
    {
        private CommonUpdate _commonUpdate;

        /// <summary>
        /// Null when nothing was granted.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private readonly List<CommonArmyRedLog> _list = new List<CommonArmyRedLog>();

        /// <summary>
        /// The packet's open log.
        /// </summary>
        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonArmyRedLog> list
        {
            get { return _list; }
        }

        private ARMY_RED_GET_STATE _getState;

        /// <summary>
        /// ALEADY_GET (0, not written) means this open succeeded.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"getState", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ARMY_RED_GET_STATE.ALEADY_GET)]
        public ARMY_RED_GET_STATE getState
        {
            get { return _getState; }
            set { _getState = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
