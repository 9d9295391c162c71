/*
 * Server-to-client protobuf message returning a room ID and a key string, both required, under
 * tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CGetRoom")]
    public class S2CGetRoom : IExtensible
    {

        private int _roomID;
        [ProtoMember(1, IsRequired = true, Name = @"roomID", DataFormat = DataFormat.TwosComplement)]
        public int roomID
        {
            get { return _roomID; }
            set { _roomID = value; }
        }

        /// <summary>
        /// Protobuf strings go on the wire as length-prefixed UTF-8 bytes. Because the field is
        /// required, the serializer writes it whenever a value is set.
        /// </summary>
        private string _key;
        [ProtoMember(2, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
