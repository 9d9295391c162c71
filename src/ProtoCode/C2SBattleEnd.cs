/*
 * Client-to-server protobuf-net message carrying a rank, a kill count and an optional task
 * parameter string. The serializer reads and writes it through the ProtoMember attributes, and any
 * unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SBattleEnd")]
    public class C2SBattleEnd : IExtensible
    {

        private int _rank;
        /// <summary>
        /// Required, so tag 1 is written even when zero. TwosComplement encodes it as a plain
        /// varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private int _killNum;
        [ProtoMember(2, IsRequired = true, Name = @"killNum", DataFormat = DataFormat.TwosComplement)]
        public int killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        /// <summary>
        /// Starts as an empty string to match DefaultValue, so the serializer leaves it off the
        /// wire while empty, and a message without tag 3 reads back as empty rather than null.
        /// </summary>
        private string _taskParams = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"taskParams", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string taskParams
        {
            get { return _taskParams; }
            set { _taskParams = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
