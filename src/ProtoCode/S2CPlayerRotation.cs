using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Server-to-client counterpart of C2SPlayerRotation with identical tags: a player index under
    /// tag 1 and a QuaternionNew rotation under tag 2, both required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CPlayerRotation")]
    public class S2CPlayerRotation : IExtensible
    {

        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private QuaternionNew _playerRot;
        /// <summary>
        /// Serialized as a length-prefixed QuaternionNew sub-message and written on every message,
        /// because the field is required.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"playerRot", DataFormat = DataFormat.Default)]
        public QuaternionNew playerRot
        {
            get { return _playerRot; }
            set { _playerRot = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
