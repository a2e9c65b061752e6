/*
 * Describes one reward row of an activity as thirteen optional scalar fields plus a repeated item
 * list. actId, conditionId and subId place the row, and conditionType says how conNum and conNum2
 * are read. costType, costId and costNum give a price for exchange rows. takeLimit, curTakeNum and
 * curConNum track what the player can still claim. Scalars equal to their DefaultValue are left
 * out when written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// One reward row of an activity: its condition, the player's progress and the reward.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonActionCondition")]
    public class CommonActionCondition : IExtensible
    {
        /// <summary>
        /// Identifies the activity; together with conditionId and subId it places the row. A value
        /// of 0 is omitted when written.
        /// </summary>
        private int _actId;

        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        private int _conditionId;

        [ProtoMember(2, IsRequired = false, Name = @"conditionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conditionId
        {
            get { return _conditionId; }
            set { _conditionId = value; }
        }

        private int _subId;

        [ProtoMember(3, IsRequired = false, Name = @"subId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int subId
        {
            get { return _subId; }
            set { _subId = value; }
        }

        /// <summary>
        /// A plain int, not an enum, so any type number passes through unchecked. For example, a
        /// row with conditionType 14, costId 5 and costNum 100 is an exchange costing 100 of that
        /// costType item.
        /// </summary>
        private int _conditionType;

        /// <summary>
        /// 14 is an exchange paid with costType/costId/costNum.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"conditionType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conditionType
        {
            get { return _conditionType; }
            set { _conditionType = value; }
        }

        /// <summary>
        /// Sent as a varint, so a goal of 0 cannot be told apart from an absent one.
        /// </summary>
        private int _conNum;

        /// <summary>
        /// The goal.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"conNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conNum
        {
            get { return _conNum; }
            set { _conNum = value; }
        }

        private int _conNum2;

        /// <summary>
        /// A mode or hero id, depending on conditionType.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"conNum2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conNum2
        {
            get { return _conNum2; }
            set { _conNum2 = value; }
        }

        /// <summary>
        /// A value equal to ITEM_TYPE.NONE is omitted. Read it together with costId and costNum,
        /// and only on exchange rows.
        /// </summary>
        private ITEM_TYPE _costType;

        [ProtoMember(7, IsRequired = false, Name = @"costType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ITEM_TYPE.NONE)]
        public ITEM_TYPE costType
        {
            get { return _costType; }
            set { _costType = value; }
        }

        private int _costId;

        [ProtoMember(8, IsRequired = false, Name = @"costId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costId
        {
            get { return _costId; }
            set { _costId = value; }
        }

        /// <summary>
        /// The amount paid in an exchange; 0 is not sent.
        /// </summary>
        private int _costNum;

        [ProtoMember(9, IsRequired = false, Name = @"costNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costNum
        {
            get { return _costNum; }
            set { _costNum = value; }
        }

        /// <summary>
        /// Together with curTakeNum it gives the claims left, e.g. a limit of 3 with 1 taken leaves
        /// 2.
        /// </summary>
        private int _takeLimit;

        /// <summary>
        /// How often the reward can be claimed.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"takeLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int takeLimit
        {
            get { return _takeLimit; }
            set { _takeLimit = value; }
        }

        /// <summary>
        /// Compared against conNum to tell whether the condition is met, e.g. 7 of 10 is not yet.
        /// </summary>
        private int _curConNum;

        /// <summary>
        /// The player's progress toward conNum.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"curConNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curConNum
        {
            get { return _curConNum; }
            set { _curConNum = value; }
        }

        private int _curTakeNum;

        /// <summary>
        /// How often the player has claimed it.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"curTakeNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curTakeNum
        {
            get { return _curTakeNum; }
            set { _curTakeNum = value; }
        }

        /// <summary>
        /// Free text sent as UTF-8; an empty string is not written.
        /// </summary>
        private string _tips = string.Empty;

        [ProtoMember(13, IsRequired = false, Name = @"tips", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string tips
        {
            get { return _tips; }
            set { _tips = value; }
        }

        /// <summary>
        /// Readonly and get-only. Deserialization adds CommonItem entries into this list, and a row
        /// with no reward items leaves it empty rather than null.
        /// </summary>
        private readonly List<CommonItem> _list = new List<CommonItem>();

        /// <summary>
        /// The reward items.
        /// </summary>
        [ProtoMember(14, Name = @"list", DataFormat = DataFormat.Default)]
        public List<CommonItem> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Fields not declared above survive a read-write round trip here.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
