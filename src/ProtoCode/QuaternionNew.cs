/*
 * Carries a rotation as four floats, x, y, z and w, in fields 1 to 4. FixedSize writes each as a
 * 32-bit value, five bytes with its tag, and any component equal to 0 is skipped. The identity (0,
 * 0, 0, 1) therefore takes only the five bytes of w, while four non-zero parts take twenty.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// A Quaternion on the wire: four 32-bit floats.
    /// </summary>
    [Serializable, ProtoContract(Name = @"QuaternionNew")]
    public class QuaternionNew : IExtensible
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
        /// w is field 4 with tag byte 0x25; a missing w reads back as 0.
        /// </summary>
        private float _w = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"w", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float w
        {
            get { return _w; }
            set { _w = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
