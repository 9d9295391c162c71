using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// One player of a room (C2SEnterRoom, S2CLoadBegin). No code reads its fields, so it
    /// declares none.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PlayerInfo")]
    public class PlayerInfo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
