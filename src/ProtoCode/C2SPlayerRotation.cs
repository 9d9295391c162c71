/*
 * Client-to-server protobuf message carrying a player index and a rotation. The rotation is a
 * nested QuaternionNew message under tag 2.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SPlayerRotation")]
    public class C2SPlayerRotation : IExtensible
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
        /// QuaternionNew travels as a length-prefixed nested message. Being required, it is written
        /// on every message and uses that type's own field layout.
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
