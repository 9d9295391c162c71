/*
 * Server-to-client protobuf message with three required ints: rank, gold and kill count under tags
 * 1 to 3. All three are written on every message.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CFightEnd")]
    public class S2CFightEnd : IExtensible
    {

        private int _rank;
        [ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// A TwosComplement varint: small non-negative amounts take one or two bytes, while any
        /// negative amount takes ten.
        /// </summary>
        private int _gold;
        [ProtoMember(2, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private int _killCount;
        [ProtoMember(3, IsRequired = true, Name = @"killCount", DataFormat = DataFormat.TwosComplement)]
        public int killCount
        {
            get { return _killCount; }
            set { _killCount = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
