/*
 * Reports stamina settings and state in eleven varint fields, from maxCanBuyCount at 1 to
 * remVitRocTime at 11, including the cap, the cost per game, an ad count and the current vitality.
 * A field equal to 0 is skipped, so the reader cannot tell a real 0 from a field the server never
 * set. Fields outside 1 to 11 are kept by the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SQueryVitality.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CQueryVitality")]
    public class S2CQueryVitality : IExtensible
    {

        /// <summary>
        /// This is field 1 here, where S2CBuyVitality keeps vitality. Fields 2 to 4 match that
        /// message, so only field 1 and fields 5 onward differ.
        /// </summary>
        private int _maxCanBuyCount = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"maxCanBuyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxCanBuyCount
        {
            get { return _maxCanBuyCount; }
            set { _maxCanBuyCount = value; }
        }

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

        /// <summary>
        /// Fields 5 to 11 all have one-byte tags, since a field number up to 15 fits in one tag
        /// byte.
        /// </summary>
        private int _vitRecoveryTime = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"vitRecoveryTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vitRecoveryTime
        {
            get { return _vitRecoveryTime; }
            set { _vitRecoveryTime = value; }
        }

        private int _vitRecoveryPoint = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"vitRecoveryPoint", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vitRecoveryPoint
        {
            get { return _vitRecoveryPoint; }
            set { _vitRecoveryPoint = value; }
        }

        private int _vitMaxValue = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"vitMaxValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vitMaxValue
        {
            get { return _vitMaxValue; }
            set { _vitMaxValue = value; }
        }

        /// <summary>
        /// Field 8 is written as tag byte 0x40 and then the value, so a value of 5 becomes 40 05.
        /// </summary>
        private int _gameConsumeVit = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"gameConsumeVit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gameConsumeVit
        {
            get { return _gameConsumeVit; }
            set { _gameConsumeVit = value; }
        }

        private int _adSeeCount = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"adSeeCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int adSeeCount
        {
            get { return _adSeeCount; }
            set { _adSeeCount = value; }
        }

        /// <summary>
        /// The current value sits at field 10, tag 0x50, not at field 1 as in S2CBuyVitality.
        /// </summary>
        private int _vitality = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"vitality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vitality
        {
            get { return _vitality; }
            set { _vitality = value; }
        }

        private int _remVitRocTime = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"remVitRocTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remVitRocTime
        {
            get { return _remVitRocTime; }
            set { _remVitRocTime = value; }
        }

        /// <summary>
        /// Holds any field numbers beyond 11 so that they are written back when the message is
        /// reserialized.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
