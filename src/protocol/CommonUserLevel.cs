/*
 * Reports a new level and experience pair as two optional ints tagged 1 and 2. A zero value is
 * omitted and reads back as zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Level and experience after a change; both replace the values in CommonUser.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CommonUserLevel")]
    public class CommonUserLevel : IExtensible
    {
        private int _level;

        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Sent together with level so a reader can set both at once; one without the other could
        /// leave them out of step.
        /// </summary>
        private int _exp;

        [ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
