using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Server-to-client counterpart of C2SPlayerPos with identical tags: a player index under tag 1
    /// and a Vector3New position under tag 2, both required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CPlayerPos")]
    public class S2CPlayerPos : IExtensible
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
        /// Written as a length-prefixed Vector3New sub-message on every message, because the field
        /// is required.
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
