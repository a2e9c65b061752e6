/*
 * Response message holding only a repeated CommonArmyRequestHelpInfo list at tag 3; no tags 1 or 2
 * are declared, so such fields arriving on the wire land in the extension object rather than in a
 * property.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ArmyRequestInfoResponse")]
	public class ArmyRequestInfoResponse : IExtensible
	{
		private readonly List<CommonArmyRequestHelpInfo> _helpInfoList = new List<CommonArmyRequestHelpInfo>();
		[ProtoMember(3, Name = @"helpInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CommonArmyRequestHelpInfo> helpInfoList
		{
			get { return _helpInfoList; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
