using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Login or register over HTTP (protobuf_Login); LoginInfo is the JSON of the login fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SLogin")]
    public class C2SLogin : IExtensible
    {

        private string _LoginInfo = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"LoginInfo", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string LoginInfo
        {
            get { return _LoginInfo; }
            set { _LoginInfo = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
