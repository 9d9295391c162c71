/*
 * Wraps one nested role in field 1. Inside namespace ProtoCode the name RoleInfo binds to
 * ProtoCode.RoleInfo, not to the global type.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SCreatRole with the new role.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CCreatRole")]
    public class S2CCreatRole : IExtensible
    {

        /// <summary>
        /// Stays null when the server omits the field, so check it before reading the role.
        /// </summary>
        private RoleInfo _roleInfo = null;
        [ProtoMember(1, IsRequired = false, Name = @"roleInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RoleInfo roleInfo
        {
            get { return _roleInfo; }
            set { _roleInfo = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
