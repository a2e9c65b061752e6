/*
 * Reply message holding one optional embedded CommonUpdate as field 1; when that field is absent
 * from the bytes, deserialization leaves commonUpdate null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to ActionConditionAward.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActionConditionAwardResponse")]
    public class ActionConditionAwardResponse : IExtensible
    {
        private CommonUpdate _commonUpdate;

        /// <summary>
        /// The granted items; null when the reply carries none.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CommonUpdate commonUpdate
        {
            get { return _commonUpdate; }
            set { _commonUpdate = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Returns the store for unknown fields, kept so they survive a read and rewrite; it is
        /// created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
