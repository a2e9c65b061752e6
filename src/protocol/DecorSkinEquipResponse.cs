/*
 * Response message returning a repeated list of CommonDecorSkin entries at tag 1; the list is
 * read-only, never null, and filled by appending during deserialization, so an empty payload
 * yields an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol{
  [Serializable]
	[ProtoContract(Name = @"DecorSkinEquipResponse")]
	public class DecorSkinEquipResponse : IExtensible
	{
		private readonly List<CommonDecorSkin> _commonDecorSkinList = new List<CommonDecorSkin>();
		[ProtoMember(1, Name = @"commonDecorSkinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CommonDecorSkin> commonDecorSkinList
		{
			get { return _commonDecorSkinList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
