/*
 * Server-to-client protobuf message holding a single required int, sc, under tag 1. It is written
 * as a varint even when zero, and unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CBattleEnd")]
    public class S2CBattleEnd : IExtensible
    {

        private int _sc;
        [ProtoMember(1, IsRequired = true, Name = @"sc", DataFormat = DataFormat.TwosComplement)]
        public int sc
        {
            get { return _sc; }
            set { _sc = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
