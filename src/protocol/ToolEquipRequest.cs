/*
 * Request message with a toolBarIndex at tag 1 and a toolId at tag 2, both integers in varint
 * form.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ToolEquipRequest")]
	public class ToolEquipRequest : IExtensible
	{
		/// <summary>
		/// An index of 0 equals the default and is not written, but the receiver still reads 0, so
		/// index 0 round-trips correctly despite sending no bytes.
		/// </summary>
		private int _toolBarIndex;
		[ProtoMember(1, IsRequired = false, Name = @"toolBarIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolBarIndex
		{
			get { return _toolBarIndex; }
			set { _toolBarIndex = value; }
		}
		private int _toolId;
		[ProtoMember(2, IsRequired = false, Name = @"toolId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolId
		{
			get { return _toolId; }
			set { _toolId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
