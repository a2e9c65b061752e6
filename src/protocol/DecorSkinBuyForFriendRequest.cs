/*
 * Request message naming a decor skin id at tag 1, a friendUid at tag 2, a text string at tag 3
 * and the ITEM_TYPE to pay with at tag 4. It adds the friend and text fields to those of
 * DecorSkinBuyRequest, which is why costItemType sits at tag 4 here instead of 2.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinBuyForFriendRequest")]
	public class DecorSkinBuyForFriendRequest : IExtensible
	{		
		private int _decorSkinId;
		[ProtoMember(1, IsRequired = false, Name = @"decorSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int decorSkinId
		{
			get { return _decorSkinId; }
			set { _decorSkinId = value; }
		}
		private string _friendUid = string.Empty;
		[ProtoMember(2, IsRequired = false, Name = @"friendUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string friendUid
		{
			get { return _friendUid; }
			set { _friendUid = value; }
		}
		private string _text = string.Empty;
		[ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		/// <summary>
		/// Starts at ITEM_TYPE.NONE, the declared default, so leaving it unset sends nothing for
		/// tag 4; the enum is written as its underlying integer in varint form.
		/// </summary>
		private ITEM_TYPE _costItemType = ITEM_TYPE.NONE;
		[ProtoMember(4, IsRequired = false, Name = @"costItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
