/*
 * Client-to-server protobuf message with no declared fields; only its type carries meaning, and
 * any unknown tags go to the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SCreateRoom")]
    public class C2SCreateRoom : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
