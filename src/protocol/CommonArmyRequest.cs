/*
 * Message pairing an integer goodId at tag 1 with a repeated list of CommonArmyRequestHelp entries
 * at tag 3; tag 2 is not declared here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"CommonArmyRequest")]
	public class CommonArmyRequest : IExtensible
	{
		private int _goodId;
		[ProtoMember(1, IsRequired = false, Name = @"goodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int goodId
		{
			get { return _goodId; }
			set { _goodId = value; }
		}
		/// <summary>
		/// Get-only list that is never null; on deserialization each incoming tag-3 entry is
		/// appended to it in wire order.
		/// </summary>
		private readonly List<CommonArmyRequestHelp> _helpList = new List<CommonArmyRequestHelp>();
		[ProtoMember(3, Name = @"helpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CommonArmyRequestHelp> helpList
		{
			get { return _helpList; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
