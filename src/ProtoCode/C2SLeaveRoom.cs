/*
 * Client-to-server protobuf message with no declared fields; its presence is the whole payload,
 * and unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SLeaveRoom")]
    public class C2SLeaveRoom : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
