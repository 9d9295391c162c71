/*
 * Echoes one int, type, as varint field 1, the same layout as the single-int requests such as
 * C2STaskInfo.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SGetReward, echoing the type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGetReward")]
    public class S2CGetReward : IExtensible
    {

        /// <summary>
        /// A type of 0 is never sent, so that echo is an empty message.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
