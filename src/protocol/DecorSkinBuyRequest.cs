/*
 * Request message with a decor skin id at tag 1 and the ITEM_TYPE to pay with at tag 2, both
 * written as varints.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinBuyRequest")]
	public class DecorSkinBuyRequest : IExtensible
	{
		private int _decorSkinId;
		[ProtoMember(1, IsRequired = false, Name = @"decorSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int decorSkinId
		{
			get { return _decorSkinId; }
			set { _decorSkinId = value; }
		}
		/// <summary>
		/// ITEM_TYPE.NONE is both the initial value and the DefaultValue, so a request that never
		/// sets the cost type omits tag 2 and reads back as NONE.
		/// </summary>
		private ITEM_TYPE _costItemType = ITEM_TYPE.NONE;
		[ProtoMember(2, IsRequired = false, Name = @"costItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(ITEM_TYPE.NONE)]
		public ITEM_TYPE costItemType
		{
			get { return _costItemType; }
			set { _costItemType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
