/*
 * Server-to-client protobuf message carrying one required int, matchWillTime, under tag 1. It is
 * encoded as a varint and written even when zero, and unknown tags are kept in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CEnterRoom")]
    public class S2CEnterRoom : IExtensible
    {

        private int _matchWillTime;
        [ProtoMember(1, IsRequired = true, Name = @"matchWillTime", DataFormat = DataFormat.TwosComplement)]
        public int matchWillTime
        {
            get { return _matchWillTime; }
            set { _matchWillTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
