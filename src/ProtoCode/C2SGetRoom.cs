/*
 * Client-to-server protobuf message with no declared fields; the message type alone is the
 * content, and unknown tags go to the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SGetRoom")]
    public class C2SGetRoom : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
