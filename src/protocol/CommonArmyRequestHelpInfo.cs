/*
 * Message with six optional fields at tags 1 to 6: uid and name as strings, unix and headImage as
 * longs, headBoxId and vipLevel as ints. It repeats uid and unix of CommonArmyRequestHelp at the
 * same tags, adds four more, and is the element type of both army-request responses' helpInfoList.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"CommonArmyRequestHelpInfo")]
	public class CommonArmyRequestHelpInfo : IExtensible
	{
		private string _uid = string.Empty;
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private long _unix;
		[ProtoMember(2, IsRequired = false, Name = @"unix", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long unix
		{
			get { return _unix; }
			set { _unix = value; }
		}
		private string _name = string.Empty;
		[ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Longs go out as varints of their two's complement form, so a negative value costs ten
		/// bytes of payload while a small positive one such as 5 costs one.
		/// </summary>
		private long _headImage;
		[ProtoMember(4, IsRequired = false, Name = @"headImage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long headImage
		{
			get { return _headImage; }
			set { _headImage = value; }
		}
		private int _headBoxId;
		[ProtoMember(5, IsRequired = false, Name = @"headBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int headBoxId
		{
			get { return _headBoxId; }
			set { _headBoxId = value; }
		}
		/// <summary>
		/// Zero is the default for this and the other numeric fields, so a vipLevel of 0 is not
		/// written at all and reads back as 0.
		/// </summary>
		private int _vipLevel;
		[ProtoMember(6, IsRequired = false, Name = @"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int vipLevel
		{
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
