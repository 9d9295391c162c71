using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Asks for the stamina settings and state (protobuf_QueryVitality).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SQueryVitality")]
    public class C2SQueryVitality : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
