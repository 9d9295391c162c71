/*
 * Server-to-client protobuf message carrying a repeated list of PlayerInfo messages under tag 1
 * and a required random seed under tag 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CLoadBegin")]
    public class S2CLoadBegin : IExtensible
    {

        /// <summary>
        /// Repeated field with no setter, so the serializer adds decoded elements to this existing
        /// list. Merging into an instance that already has entries appends to them rather than
        /// replacing them. An empty list writes nothing.
        /// </summary>
        private readonly List<PlayerInfo> _playerInfo = new List<PlayerInfo>();
        [ProtoMember(1, Name = @"playerInfo", DataFormat = DataFormat.Default)]
        public List<PlayerInfo> playerInfo
        {
            get { return _playerInfo; }
        }

        private int _randomSeed;
        [ProtoMember(2, IsRequired = true, Name = @"randomSeed", DataFormat = DataFormat.TwosComplement)]
        public int randomSeed
        {
            get { return _randomSeed; }
            set { _randomSeed = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
