/*
 * A protobuf-net message with one optional int32, vit, at field 1. Because its default is 0, a
 * value of 0 is left off the wire, and a missing field reads back as 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Pushed stamina value (protobuf_UpdateVitality).
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CUpVit")]
    public class S2CUpVit : IExtensible
    {

        private int _vit = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"vit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vit
        {
            get { return _vit; }
            set { _vit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
