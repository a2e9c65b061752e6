using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol
{
    /// <summary>
    /// Reply to BattleFrameList: one page of missed frames.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleFrameListResponse")]
    public class BattleFrameListResponse : IExtensible
    {
        private readonly List<BattleSyncResponse> _frameList = new List<BattleSyncResponse>();

        /// <summary>
        /// The frames in FrameId order.
        /// </summary>
        [ProtoMember(1, Name = @"frameList", DataFormat = DataFormat.Default)]
        public List<BattleSyncResponse> frameList
        {
            get { return _frameList; }
        }

        private bool _isEnd;

        /// <summary>
        /// True on the last page; until then the client asks for the next.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isEnd", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isEnd
        {
            get { return _isEnd; }
            set { _isEnd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
