/*
 * A protobuf-net message carrying accountId as tag 1 and nickName as tag 2, both optional, with
 * unknown fields kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Creates the account's role (protobuf_CreatRole).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SCreatRole")]
    public class C2SCreatRole : IExtensible
    {

        private int _accountId = default(int);
        /// <summary>
        /// A varint; a negative id takes ten bytes on the wire, and 0 is left off.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"accountId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int accountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        private string _nickName = string.Empty;
        /// <summary>
        /// An empty nickName equals its DefaultValue and isn't written; the reader then sees an
        /// empty string.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
