/*
 * Carries four flags, todayEat, todaykill, weekEat and weekKill, as varint fields 1 to 4. A 0 is
 * not written, so only set flags travel: all four at 1 make eight bytes, and none make an empty
 * message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Ranking red dots (protobuf_RedDot); 1 means the category has something to claim.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGetRankRedPoint")]
    public class S2CGetRankRedPoint : IExtensible
    {

        /// <summary>
        /// Field 1. Absent on the wire reads as 0, the same as nothing to claim.
        /// </summary>
        private int _todayEat = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"todayEat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int todayEat
        {
            get { return _todayEat; }
            set { _todayEat = value; }
        }

        private int _todaykill = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"todaykill", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int todaykill
        {
            get { return _todaykill; }
            set { _todaykill = value; }
        }

        private int _weekEat = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"weekEat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weekEat
        {
            get { return _weekEat; }
            set { _weekEat = value; }
        }

        /// <summary>
        /// Field 4 uses tag byte 0x20 followed by the flag.
        /// </summary>
        private int _weekKill = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"weekKill", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weekKill
        {
            get { return _weekKill; }
            set { _weekKill = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
