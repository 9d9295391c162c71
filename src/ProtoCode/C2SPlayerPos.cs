/*
 * Client-to-server protobuf message carrying a player index and a position. The position is a
 * nested Vector3New message under tag 2.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SPlayerPos")]
    public class C2SPlayerPos : IExtensible
    {

        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private Vector3New _playerPos;
        /// <summary>
        /// A Vector3New reference is written as a length-prefixed sub-message. Because it is
        /// required, it is sent on every message, and its inner fields follow that type's own
        /// contract.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"playerPos", DataFormat = DataFormat.Default)]
        public Vector3New playerPos
        {
            get { return _playerPos; }
            set { _playerPos = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
