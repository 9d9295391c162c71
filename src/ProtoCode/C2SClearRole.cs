/*
 * A protobuf-net message with no fields, so it carries only its type; any unknown fields received
 * go into extensionObject.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Deletes the account's role (protobuf_ClearRole).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SClearRole")]
    public class C2SClearRole : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
