/*
 * Response message holding one optional CommonUpdate at tag 1, left null when absent; it has the
 * same shape as DecorSkinBuyForFriendResponse and ToolBuyResponse.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinBuyResponse")]
	public class DecorSkinBuyResponse : IExtensible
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
