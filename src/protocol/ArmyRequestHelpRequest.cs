/*
 * Request message holding one integer id, written as protobuf field 1 in varint form; an id of 0
 * matches the declared default and is left off the wire.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ArmyRequestHelpRequest")]
	public class ArmyRequestHelpRequest : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
