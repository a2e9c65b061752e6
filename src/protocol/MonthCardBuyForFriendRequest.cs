/*
 * Protobuf-net request carrying one friend uid string under field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"MonthCardBuyForFriendRequest")]
    public class MonthCardBuyForFriendRequest : IExtensible
    {
        /// <summary>
        /// The initial empty string matches the DefaultValue. An empty uid is therefore not
        /// written, and a reader with no field 1 gets an empty string rather than null.
        /// </summary>
        private string _friendUid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"friendUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string friendUid
        {
            get { return _friendUid; }
            set { _friendUid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
