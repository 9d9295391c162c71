using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SGetRoles; an empty list means the account has no role yet.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGetRoles")]
    public class S2CGetRoles : IExtensible
    {

        private readonly List<RoleInfo> _roleInfo = new List<RoleInfo>();
        [ProtoMember(1, Name = @"roleInfo", DataFormat = DataFormat.Default)]
        public List<RoleInfo> roleInfo
        {
            get { return _roleInfo; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
