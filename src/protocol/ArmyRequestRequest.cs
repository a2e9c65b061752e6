/*
 * Request message carrying one integer, armyGoodId, at protobuf tag 1 as a varint; a value of 0
 * equals the default and is not serialized, so 0 and unset look the same.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ArmyRequestRequest")]
	public class ArmyRequestRequest : IExtensible
	{
		private int _armyGoodId;
		[ProtoMember(1, IsRequired = false, Name = @"armyGoodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int armyGoodId
		{
			get { return _armyGoodId; }
			set { _armyGoodId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
