/*
 * Client-to-server protobuf message pairing a player index with an action ID. Both are required
 * ints, written as varints under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SPlayerAction")]
    public class C2SPlayerAction : IExtensible
    {

        private int _playerIndex;
        /// <summary>
        /// Tag numbers identify fields on the wire and must match the peer's schema; renumbering a
        /// member would stop existing messages from decoding into it.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private int _actionID;
        [ProtoMember(2, IsRequired = true, Name = @"actionID", DataFormat = DataFormat.TwosComplement)]
        public int actionID
        {
            get { return _actionID; }
            set { _actionID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
