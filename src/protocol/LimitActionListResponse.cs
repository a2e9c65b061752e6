/*
 * Returns the event list, a separate list of action conditions and the actId to show first. The
 * two lists are independent repeated fields, and the message itself links no event to a condition.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"LimitActionListResponse")]
    public class LimitActionListResponse : IExtensible
    {
        /// <summary>
        /// Both lists are readonly and filled by appending, so each received entry adds one element
        /// and an empty list sends nothing.
        /// </summary>
        private readonly List<CommonLimitAction> _limitActionList = new List<CommonLimitAction>();

        [ProtoMember(1, Name = @"limitActionList", DataFormat = DataFormat.Default)]
        public List<CommonLimitAction> limitActionList
        {
            get { return _limitActionList; }
        }

        private readonly List<CommonActionCondition> _actionConditionList = new List<CommonActionCondition>();

        [ProtoMember(2, Name = @"actionConditionList", DataFormat = DataFormat.Default)]
        public List<CommonActionCondition> actionConditionList
        {
            get { return _actionConditionList; }
        }

        /// <summary>
        /// Zero is the default, so when selectedId is 0 the field is absent. A reader cannot tell
        /// that case from an event whose actId is 0.
        /// </summary>
        private int _selectedId;

        /// <summary>
        /// actId of the event shown first.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"selectedId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int selectedId
        {
            get { return _selectedId; }
            set { _selectedId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
