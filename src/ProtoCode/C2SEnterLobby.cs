/*
 * A protobuf-net message with an optional int serverID (tag 1) and string photonStr (tag 2), the
 * same layout as C2SChangeServerID.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Joins the match queue (protobuf_EnterLobby).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SEnterLobby")]
    public class C2SEnterLobby : IExtensible
    {

        private int _serverID = default(int);
        /// <summary>
        /// Varint-encoded; 0 matches DefaultValue and is not written, so 0 and absent read the
        /// same.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"serverID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }

        private string _photonStr = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"photonStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string photonStr
        {
            get { return _photonStr; }
            set { _photonStr = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Creates the store for unknown fields only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
