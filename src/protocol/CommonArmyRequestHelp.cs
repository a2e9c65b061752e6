/*
 * Message with a string uid at tag 1 and a long unix at tag 2, used as the element type of
 * CommonArmyRequest.helpList.
 */
using System;
using ProtoBuf;

namespace protocol
{
  [Serializable]
	[ProtoContract(Name = @"CommonArmyRequestHelp")]
	public class CommonArmyRequestHelp : IExtensible
	{
		/// <summary>
		/// Starts as empty, which matches the DefaultValue, so an empty uid is not written and a
		/// missing one reads back as empty rather than null.
		/// </summary>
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
