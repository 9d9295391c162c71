/*
 * Server-to-client protobuf message with five required ints, namely room ID, position, person
 * count, random seed and robot count. These are followed by four optional counters that default to
 * zero and are left off the wire when zero. The required ones are written on every message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"S2CBattleBegin")]
    public class S2CBattleBegin : IExtensible
    {

        /// <summary>
        /// Tags 1 to 5 are required and always written, even when zero, unlike the optional tags 6
        /// to 9 further down.
        /// </summary>
        private int _roomID;
        [ProtoMember(1, IsRequired = true, Name = @"roomID", DataFormat = DataFormat.TwosComplement)]
        public int roomID
        {
            get { return _roomID; }
            set { _roomID = value; }
        }

        private int _pos;
        [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _roomPersonCount;
        [ProtoMember(3, IsRequired = true, Name = @"roomPersonCount", DataFormat = DataFormat.TwosComplement)]
        public int roomPersonCount
        {
            get { return _roomPersonCount; }
            set { _roomPersonCount = value; }
        }

        /// <summary>
        /// Sent as an ordinary int under tag 4. Any shared randomness depends on the receiver using
        /// this exact value; this class does nothing with it beyond carrying it.
        /// </summary>
        private int _randomSeed;
        [ProtoMember(4, IsRequired = true, Name = @"randomSeed", DataFormat = DataFormat.TwosComplement)]
        public int randomSeed
        {
            get { return _randomSeed; }
            set { _randomSeed = value; }
        }

        private int _robotCountNum;
        [ProtoMember(5, IsRequired = true, Name = @"robotCountNum", DataFormat = DataFormat.TwosComplement)]
        public int robotCountNum
        {
            get { return _robotCountNum; }
            set { _robotCountNum = value; }
        }

        /// <summary>
        /// Optional with DefaultValue 0, so the serializer skips the field when the value is 0. A
        /// message lacking tag 6 leaves the initializer's 0 in place, which means a reader cannot
        /// tell an explicit 0 from an absent field.
        /// </summary>
        private int _winNum = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"winNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int winNum
        {
            get { return _winNum; }
            set { _winNum = value; }
        }

        /// <summary>
        /// Follows the same optional rule as winNum: it is omitted when 0 and reads back as 0 when
        /// absent.
        /// </summary>
        private int _gameSumNum = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"gameSumNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gameSumNum
        {
            get { return _gameSumNum; }
            set { _gameSumNum = value; }
        }

        /// <summary>
        /// Same optional, zero-default handling as the other counters under tags 6 to 9.
        /// </summary>
        private int _nKillNum = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"nKillNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nKillNum
        {
            get { return _nKillNum; }
            set { _nKillNum = value; }
        }

        /// <summary>
        /// Same optional, zero-default handling as the other counters; a value of 0 is never put on
        /// the wire.
        /// </summary>
        private int _nDeadNum = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"nDeadNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nDeadNum
        {
            get { return _nDeadNum; }
            set { _nDeadNum = value; }
        }

        /// <summary>
        /// Keeps fields from tags this class does not declare, so newer senders' extra data
        /// survives a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
