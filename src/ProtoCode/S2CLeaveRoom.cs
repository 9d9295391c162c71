/*
 * Server-to-client protobuf message with no fields of its own, serializing to an empty body apart
 * from any preserved unknown tags.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CLeaveRoom")]
    public class S2CLeaveRoom : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
