/*
 * Response message with an optional CommonMonthCard at tag 1 and an optional CommonUpdate at tag
 * 2, each null when its tag is absent.
 */
using System;
using ProtoBuf;

namespace protocol
{
	[Serializable]
	[ProtoContract(Name = @"MonthCardBuyForFriendResponse")]
	public class MonthCardBuyForFriendResponse : IExtensible
	{
		private CommonMonthCard _card;
		[ProtoMember(1, IsRequired = false, Name = @"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public CommonMonthCard card
		{
			get { return _card; }
			set { _card = value; }
		}
		/// <summary>
		/// Tag numbers, not names, identify fields on the wire, so renumbering this from 2 breaks
		/// exchange with any peer still using 2.
		/// </summary>
		private CommonUpdate _commonUpdate;
		[ProtoMember(2, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
