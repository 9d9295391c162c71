/*
 * Server-to-client protobuf message returning one required int room ID under tag 1. Because the
 * field is required, the ID is written even when it is zero, and unknown tags are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CCreateRoom")]
    public class S2CCreateRoom : IExtensible
    {

        private int _roomID;
        [ProtoMember(1, IsRequired = true, Name = @"roomID", DataFormat = DataFormat.TwosComplement)]
        public int roomID
        {
            get { return _roomID; }
            set { _roomID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
