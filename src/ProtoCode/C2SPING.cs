using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Heartbeat sent every 60 seconds (protobuf_Ping); no reply is observed.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SPING")]
    public class C2SPING : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
