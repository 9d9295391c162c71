/*
 * Returns one string, photonStr, as length-delimited field 1; unknown fields are kept by the
 * extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SChangeServerID with the Photon app id to use.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CChangeServerID")]
    public class S2CChangeServerID : IExtensible
    {

        /// <summary>
        /// An empty string is not written, so a reply with no app id is zero bytes and reads back
        /// as string.Empty.
        /// </summary>
        private string _photonStr = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"photonStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string photonStr
        {
            get { return _photonStr; }
            set { _photonStr = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
