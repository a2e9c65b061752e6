/*
 * Request message with toolId and toolNum as integers at tags 1 and 2, followed by friendUid and
 * text strings at tags 3 and 4. Its first two tags match ToolBuyRequest, so the friend variant
 * only adds tags 3 and 4.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ToolBuyForFriendRequest")]
	public class ToolBuyForFriendRequest : IExtensible
	{
		private int _toolId;
		[ProtoMember(1, IsRequired = false, Name = @"toolId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolId
		{
			get { return _toolId; }
			set { _toolId = value; }
		}
		private int _toolNum;
		[ProtoMember(2, IsRequired = false, Name = @"toolNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int toolNum
		{
			get { return _toolNum; }
			set { _toolNum = value; }
		}
		/// <summary>
		/// Initialized to empty to match the DefaultValue; an empty string is omitted on the wire,
		/// and a message without tag 3 reads back as empty rather than null.
		/// </summary>
		private string _friendUid = string.Empty;
		[ProtoMember(3, IsRequired = false, Name = @"friendUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string friendUid
		{
			get { return _friendUid; }
			set { _friendUid = value; }
		}
		private string _text = string.Empty;
		[ProtoMember(4, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
