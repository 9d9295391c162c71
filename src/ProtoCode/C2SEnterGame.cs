/*
 * A protobuf-net message with three optional fields, roleId, serverID and version, as tags 1 to 3;
 * fields a reader doesn't know are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Enters the game with the chosen role (protobuf_EnterGame).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SEnterGame")]
    public class C2SEnterGame : IExtensible
    {

        private int _roleId = default(int);
        /// <summary>
        /// The tags fix the wire layout: renumbering a field breaks messages already agreed with
        /// the server.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private int _serverID = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"serverID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }

        private string _version = string.Empty;
        /// <summary>
        /// Left off the wire while empty, as its DefaultValue is an empty string; the reader gets
        /// an empty string back.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
