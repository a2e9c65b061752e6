/*
 * Response message carrying an optional CommonMonthCard at tag 1 and an optional CommonUpdate at
 * tag 2, matching MonthCardBuyForFriendResponse field for field.
 */
using System;
using ProtoBuf;

namespace protocol
{
	[Serializable]
	[ProtoContract(Name = @"MonthCardTakeRewardResponse")]
	public class MonthCardTakeRewardResponse : IExtensible
	{
		/// <summary>
		/// Null by default; DefaultValue(null) together with IsRequired = false means a null card
		/// is simply not written rather than causing an error.
		/// </summary>
		private CommonMonthCard _card;
		[ProtoMember(1, IsRequired = false, Name = @"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public CommonMonthCard card
		{
			get { return _card; }
			set { _card = value; }
		}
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
