/*
 * Reply message whose only field is a repeated list of CommonActionCondition entries, one element
 * per reward row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Reply to ActionConditionList: the reward rows of the asked activity.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActionConditionListResponse")]
    public class ActionConditionListResponse : IExtensible
    {
        /// <summary>
        /// The list is created up front and has no setter, so it is never null; deserialization
        /// appends to it, and a reply with no rows leaves it empty.
        /// </summary>
        private readonly List<CommonActionCondition> _actionConditionList = new List<CommonActionCondition>();

        [ProtoMember(1, Name = @"actionConditionList", DataFormat = DataFormat.Default)]
        public List<CommonActionCondition> actionConditionList
        {
            get { return _actionConditionList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
