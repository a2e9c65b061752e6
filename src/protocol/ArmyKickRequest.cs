/*
 * A request holding one string, kickUid, at tag 1. The empty-string initializer matches the
 * DefaultValue, so an empty kickUid is not written and reads back as empty rather than null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    [Serializable, ProtoContract(Name = @"ArmyKickRequest")]
    public class ArmyKickRequest : IExtensible
    {
        private string _kickUid = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"kickUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string kickUid
        {
            get { return _kickUid; }
            set { _kickUid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
