/*
 * Response message with three fields: an optional CommonArmyRequest at tag 1, an optional
 * CommonUpdate at tag 2 and a repeated list of CommonArmyRequestHelpInfo at tag 3. Either object
 * property is null when its tag is absent from the payload.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"ArmyRequestHelpResponse")]
	public class ArmyRequestHelpResponse : IExtensible
	{	
		private CommonArmyRequest _armyRequest;
		[ProtoMember(1, IsRequired = false, Name = @"armyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public CommonArmyRequest armyRequest
		{
			get { return _armyRequest; }
			set { _armyRequest = value; }
		}
		private CommonUpdate _commonUpdate;
		[ProtoMember(2, IsRequired = false, Name = @"commonUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public CommonUpdate commonUpdate
		{
			get { return _commonUpdate; }
			set { _commonUpdate = value; }
		}
		/// <summary>
		/// Read-only and created up front, so callers never see null; deserialization appends
		/// entries into this same list, and an empty list writes nothing.
		/// </summary>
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
