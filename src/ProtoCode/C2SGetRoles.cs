/*
 * Carries one account id to the server as varint field 1. Fields this type does not declare are
 * held by the extension object and written back out when the message is reserialized.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Asks for the roles of an account (protobuf_GetRoles).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SGetRoles")]
    public class C2SGetRoles : IExtensible
    {

        /// <summary>
        /// Zero matches the DefaultValue, so it is left off the wire and the whole message then
        /// serializes to zero bytes.
        /// </summary>
        private int _accountId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"accountId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int accountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
