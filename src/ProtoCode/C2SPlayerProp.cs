/*
 * Client-to-server protobuf message pairing a player index with one integer key/value pair, so
 * each message carries a single property entry.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SPlayerProp")]
    public class C2SPlayerProp : IExtensible
    {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private int _propKey;
        /// <summary>
        /// Key and value are plain ints with TwosComplement, so negative numbers go out as ten-byte
        /// varints. Because both are required, zero is still written for each.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"propKey", DataFormat = DataFormat.TwosComplement)]
        public int propKey
        {
            get { return _propKey; }
            set { _propKey = value; }
        }

        private int _propValue;
        [ProtoMember(3, IsRequired = true, Name = @"propValue", DataFormat = DataFormat.TwosComplement)]
        public int propValue
        {
            get { return _propValue; }
            set { _propValue = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
