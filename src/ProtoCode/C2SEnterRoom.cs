/*
 * Client-to-server protobuf-net message with a room ID, a player ID, a nested PlayerInfo and a key
 * string. All four are required, so each is written even at its default value.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SEnterRoom")]
    public class C2SEnterRoom : IExtensible
    {

        private int _roomID;
        [ProtoMember(1, IsRequired = true, Name = @"roomID", DataFormat = DataFormat.TwosComplement)]
        public int roomID
        {
            get { return _roomID; }
            set { _roomID = value; }
        }

        private int _playerID;
        [ProtoMember(2, IsRequired = true, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        private PlayerInfo _playerInfo;
        /// <summary>
        /// With DataFormat.Default on a class-typed member, PlayerInfo is serialized as a
        /// length-prefixed nested message under tag 3, following that type's own contract.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"playerInfo", DataFormat = DataFormat.Default)]
        public PlayerInfo playerInfo
        {
            get { return _playerInfo; }
            set { _playerInfo = value; }
        }

        private string _key;
        [ProtoMember(4, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they survive
        /// re-serialization. It is created lazily, only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
