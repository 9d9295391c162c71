/*
 * Server-to-client protobuf message carrying a single required int error code under tag 1. The
 * code is written as a varint even when it is zero, and unknown tags are kept in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CMapErrorCode")]
    public class S2CMapErrorCode : IExtensible
    {

        private int _errorCode;
        [ProtoMember(1, IsRequired = true, Name = @"errorCode", DataFormat = DataFormat.TwosComplement)]
        public int errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
