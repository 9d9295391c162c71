/*
 * Describes a role in fields 1 to 7: an id, a nickname, a vatality count, string ids for head
 * icon, head frame and model, and a list of props. Scalars and strings equal to 0 or empty are not
 * sent, and the receiver sees 0 or string.Empty for them.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// The player's role record (PlayerData.role_mine). Head icon, frame and model are item ids.
    /// The global RoleInfo MonoBehaviour wins the simple name, so write this one as
    /// ProtoCode.RoleInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RoleInfo")]
    public class RoleInfo : IExtensible
    {

        /// <summary>
        /// Varint field 1; a role id of 0 is indistinguishable from a missing one.
        /// </summary>
        private int _roleID = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"roleID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        private string _nickName = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        /// <summary>
        /// Field 3, a varint, omitted when 0.
        /// </summary>
        private int _vatality = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"vatality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vatality
        {
            get { return _vatality; }
            set { _vatality = value; }
        }

        private string _headIcon = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"headIcon", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string headIcon
        {
            get { return _headIcon; }
            set { _headIcon = value; }
        }

        private string _headFrame = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"headFrame", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string headFrame
        {
            get { return _headFrame; }
            set { _headFrame = value; }
        }

        private string _modelID = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"modelID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string modelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }

        /// <summary>
        /// No IsPacked is set, so each entry gets its own tag, and props [3, 5] become 38 03 38 05.
        /// The list has no setter: deserializing adds to it, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _props = new List<int>();
        [ProtoMember(7, Name = @"props", DataFormat = DataFormat.TwosComplement)]
        public List<int> props
        {
            get { return _props; }
        }

        /// <summary>
        /// Holds fields numbered outside 1 to 7 so that they survive a read and a later write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
