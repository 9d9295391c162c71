/*
 * Carries one error code as varint field 1; unknown fields are kept by the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Error pushed by the server (protobuf_ErrorCode).
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CErrorCode")]
    public class S2CErrorCode : IExtensible
    {

        /// <summary>
        /// A code of 0 matches the DefaultValue and is dropped, so it arrives as an empty message.
        /// A negative code takes ten bytes as a varint.
        /// </summary>
        private int _errorCode = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"errorCode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
