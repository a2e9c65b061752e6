/*
 * Response message returning a repeated list of ints at tag 1; with no packed option set, each
 * element is written as its own tagged varint and appended in order on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ToolEquipResponse")]
	public class ToolEquipResponse : IExtensible
	{
		private readonly List<int> _grids = new List<int>();
		[ProtoMember(1, Name = @"grids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> grids
		{
			get { return _grids; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
