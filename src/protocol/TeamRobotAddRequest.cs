/*
 * Request message with one integer tId at protobuf tag 1, varint encoded; it matches tag 1 of
 * TeamPosChangeRequest and TeamRobotRemoveRequest but carries no pos.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"TeamRobotAddRequest")]
	public class TeamRobotAddRequest : IExtensible
	{
		private int _tId;
		[ProtoMember(1, IsRequired = false, Name = @"tId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int tId
		{
			get { return _tId; }
			set { _tId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
