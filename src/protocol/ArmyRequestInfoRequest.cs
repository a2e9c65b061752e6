/*
 * Request message with one integer id at protobuf tag 1, encoded as a varint; since 0 is the
 * declared default, an id of 0 is omitted and reads back as 0.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ArmyRequestInfoRequest")]
	public class ArmyRequestInfoRequest : IExtensible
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
