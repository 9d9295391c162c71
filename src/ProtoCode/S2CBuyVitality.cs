/*
 * Carries the stamina purchase result: vitality, hasBuyCount, nextCostSc and nextGotVit as varint
 * fields 1 to 4. With every field at 0 nothing is written, which is why the empty request
 * serializes to zero bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Stamina purchase (protobuf_GetVitality): the client sends it empty as the request, the
    /// server answers with it filled.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CBuyVitality")]
    public class S2CBuyVitality : IExtensible
    {

        /// <summary>
        /// This is field 1 here, while S2CQueryVitality puts maxCanBuyCount at 1 and vitality at
        /// 10. Reading one message as the other would therefore move values into the wrong fields.
        /// </summary>
        private int _vitality = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"vitality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vitality
        {
            get { return _vitality; }
            set { _vitality = value; }
        }

        /// <summary>
        /// Fields 2 to 4 use the same numbers as hasBuyCount, nextCostSc and nextGotVit in
        /// S2CQueryVitality.
        /// </summary>
        private int _hasBuyCount = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"hasBuyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hasBuyCount
        {
            get { return _hasBuyCount; }
            set { _hasBuyCount = value; }
        }

        private int _nextCostSc = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"nextCostSc", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nextCostSc
        {
            get { return _nextCostSc; }
            set { _nextCostSc = value; }
        }

        private int _nextGotVit = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"nextGotVit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nextGotVit
        {
            get { return _nextGotVit; }
            set { _nextGotVit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
