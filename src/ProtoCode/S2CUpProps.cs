/*
 * A protobuf-net message carrying a list of PropInfo entries at field 1. The list is created once
 * and has no setter, so deserialization fills it in place and callers add to or read it through
 * the getter.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoCode
{
    /// <summary>
    /// Pushed when role props change; each entry replaces role_mine.props[index].
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CUpProps")]
    public class S2CUpProps : IExtensible
    {

        private readonly List<PropInfo> _prop = new List<PropInfo>();
        [ProtoMember(1, Name = @"prop", DataFormat = DataFormat.Default)]
        public List<PropInfo> prop
        {
            get { return _prop; }
        }

        /// <summary>
        /// Holds fields with unknown tags read from the wire, so they are written back out when the
        /// object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
