/*
 * Request message with a single integer decorSkinId at protobuf tag 1, varint encoded; 0 is the
 * default and is not serialized, so 0 and unset cannot be told apart.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinEquipRequest")]
	public class DecorSkinEquipRequest : IExtensible
	{
		private int _decorSkinId;
		[ProtoMember(1, IsRequired = false, Name = @"decorSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int decorSkinId
		{
			get { return _decorSkinId; }
			set { _decorSkinId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
