/*
 * A protobuf-net message with three optional floats, x, y and z, at fields 1 to 3. FixedSize
 * writes each one as a 4-byte 32-bit value rather than a varint. Since each default is 0, zero
 * components are omitted, so the zero vector encodes to an empty body.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// A Vector3 on the wire: three 32-bit floats.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Vector3New")]
    public class Vector3New : IExtensible
    {

        private float _x = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }

        private float _y = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }

        private float _z = default(float);
        [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }

        /// <summary>
        /// Unknown-tag storage required by protobuf-net's IExtensible.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
