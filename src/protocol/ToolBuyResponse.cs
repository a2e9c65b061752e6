/*
 * Response message with one optional CommonUpdate at tag 1, null when absent; unknown fields from
 * the peer are kept through extensionObject and written back if the message is reserialized.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ToolBuyResponse")]
	public class ToolBuyResponse : IExtensible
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
