/*
 * Response message wrapping one optional CommonUpdate at tag 1; the property is null when the
 * payload carries no tag 1, so readers must check it before use.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinBuyForFriendResponse")]
	public class DecorSkinBuyForFriendResponse : IExtensible
	{
		private CommonUpdate _commonUpdate;
		[ProtoMember(1, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public CommonUpdate commonUpdate
		{
			get { return _commonUpdate; }
			set { _commonUpdate = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
