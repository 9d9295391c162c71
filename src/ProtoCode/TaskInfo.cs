/*
 * A protobuf-net message describing one task as three optional int32 fields: id (1), state (2) and
 * curCount (3). Each field defaults to 0, so a zero value is not written and a missing field
 * deserializes as 0. A task with state 0 and curCount 0 therefore arrives carrying only its id.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// A task's state: 0 in progress, 1 claimable, 2 claimed. Written ProtoCode.TaskInfo, as the
    /// global TaskInfo MonoBehaviour wins the simple name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TaskInfo")]
    public class TaskInfo : IExtensible
    {

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _state = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private int _curCount = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"curCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curCount
        {
            get { return _curCount; }
            set { _curCount = value; }
        }

        /// <summary>
        /// Keeps fields with unknown tags, so a sender's extra data survives when the object is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
