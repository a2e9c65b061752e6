/*
 * Message describing one decor skin entry: an integer DecorSkinId at tag 1 and a bool IsEquip at
 * tag 2, used as the element type of DecorSkinEquipResponse.commonDecorSkinList.
 */
using System;
using ProtoBuf;

namespace protocol
{
	[Serializable]
	[ProtoContract(Name = @"CommonDecorSkin")]
	public class CommonDecorSkin : IExtensible
	{
		private int _DecorSkinId;
		[ProtoMember(1, IsRequired = false, Name = @"DecorSkinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int DecorSkinId
		{
			get { return _DecorSkinId; }
			set { _DecorSkinId = value; }
		}
		/// <summary>
		/// False equals the default and is skipped, so only entries with IsEquip set to true carry
		/// this field on the wire.
		/// </summary>
		private bool _IsEquip;
		[ProtoMember(2, IsRequired = false, Name = @"IsEquip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(default(bool))]
		public bool IsEquip
		{
			get { return _IsEquip; }
			set { _IsEquip = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
