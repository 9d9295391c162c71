/*
 * Pairs an index with a value as varint fields 1 and 2, each omitted when 0. Index 3 with value 0
 * therefore encodes as just 08 03.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// One changed prop of S2CUpProps.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PropInfo")]
    public class PropInfo : IExtensible
    {

        /// <summary>
        /// Field 1. Because 0 is not written, an index of 0 and a missing index read back the same.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _value = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            // Inside the setter, value names the implicit setter argument rather than this
            // property, so the line stores the incoming number.
            set { _value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
