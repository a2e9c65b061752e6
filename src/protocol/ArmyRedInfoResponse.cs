/*
 * Reply message carrying the red packet's open log as repeated CommonArmyRedLog field 1, with no
 * update or outcome field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to ArmyRedInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyRedInfoResponse")]
    public class ArmyRedInfoResponse : IExtensible
    {
        /// <summary>
        /// Read-only and pre-created, so callers can iterate without a null check; a log with no
        /// entries arrives as an empty list.
        /// </summary>
        private readonly List<CommonArmyRedLog> _list = new List<CommonArmyRedLog>();

        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonArmyRedLog> list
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
