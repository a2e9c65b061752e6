/*
 * Request message with two integers, tId at tag 1 and pos at tag 2, both varint encoded.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"TeamPosChangeRequest")]
	public class TeamPosChangeRequest : IExtensible
	{
		private int _tId;
		[ProtoMember(1, IsRequired = false, Name = @"tId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int tId
		{
			get { return _tId; }
			set { _tId = value; }
		}
		/// <summary>
		/// 0 is the default for both fields and is omitted, so a pos of 0 is sent as no field and
		/// read back as 0; TeamRobotRemoveRequest uses the same two tags.
		/// </summary>
		private int _pos;
		[ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
