/*
 * Request message with an integer tId at tag 1 and an integer pos at tag 2, the same wire layout
 * as TeamPosChangeRequest.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"TeamRobotRemoveRequest")]
	public class TeamRobotRemoveRequest : IExtensible
	{
		/// <summary>
		/// Written as a varint of the two's complement value: 7 takes one byte of payload, while -1
		/// takes ten.
		/// </summary>
		private int _tId;
		[ProtoMember(1, IsRequired = false, Name = @"tId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int tId
		{
			get { return _tId; }
			set { _tId = value; }
		}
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
