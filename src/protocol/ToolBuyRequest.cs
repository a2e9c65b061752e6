/*
 * Request message with an integer toolId at tag 1 and an integer toolNum at tag 2, both encoded as
 * varints.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ToolBuyRequest")]
	public class ToolBuyRequest : IExtensible
	{
		private int _toolId;
		[ProtoMember(1, IsRequired = false, Name = @"toolId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolId
		{
			get { return _toolId; }
			set { _toolId = value; }
		}
		/// <summary>
		/// Zero matches the default and is omitted, so a toolNum of 0 and a missing toolNum read
		/// back identically as 0.
		/// </summary>
		private int _toolNum;
		[ProtoMember(2, IsRequired = false, Name = @"toolNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolNum
		{
			get { return _toolNum; }
			set { _toolNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
