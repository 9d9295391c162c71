/*
 * Returns an error code and an account id as varint fields 1 and 2, each dropped when 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SLogin; errCode above 0 is an error.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CLogin")]
    public class S2CLogin : IExtensible
    {

        /// <summary>
        /// Absent reads as 0, which is not an error. A negative code is still written and takes ten
        /// bytes.
        /// </summary>
        private int _errCode = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"errCode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int errCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }

        /// <summary>
        /// Only a non-zero id is sent, so a reply of just 08 03 has errCode 3 and accountId 0.
        /// </summary>
        private int _accountId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"accountId", DataFormat = DataFormat.TwosComplement)]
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
