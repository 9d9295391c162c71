/*
 * Returns activityCount in field 1, the list boxIDs in field 2 and the list taskInfos of nested
 * TaskInfo messages in field 3. Scalars at 0 and empty lists are not written.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2STaskInfo: activity points, opened chest ids (1-based) and task states.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CTaskInfo")]
    public class S2CTaskInfo : IExtensible
    {

        private int _activityCount = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"activityCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activityCount
        {
            get { return _activityCount; }
            set { _activityCount = value; }
        }

        /// <summary>
        /// Unpacked, so boxIDs [1, 3] encode as 10 01 10 03. With no setter the list is filled by
        /// adding, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _boxIDs = new List<int>();
        [ProtoMember(2, Name = @"boxIDs", DataFormat = DataFormat.TwosComplement)]
        public List<int> boxIDs
        {
            get { return _boxIDs; }
        }

        /// <summary>
        /// Each TaskInfo is its own length-delimited entry under tag byte 0x1A.
        /// </summary>
        private readonly List<TaskInfo> _taskInfos = new List<TaskInfo>();
        [ProtoMember(3, Name = @"taskInfos", DataFormat = DataFormat.Default)]
        public List<TaskInfo> taskInfos
        {
            get { return _taskInfos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
