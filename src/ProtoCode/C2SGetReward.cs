/*
 * A protobuf-net message with two optional ints, type as tag 1 and id as tag 2; unknown fields are
 * kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Claims a reward (protobuf_GetReward): type 1 a chest, 2 a task.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGetReward")]
    public class C2SGetReward : IExtensible
    {

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _id = default(int);
        /// <summary>
        /// Each int field is written only when it differs from 0, so a message with type 1 and id 0
        /// carries just tag 1.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
