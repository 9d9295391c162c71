/*
 * Returns a photonStr string in field 1 and a list of ItemInfo messages in field 2, each item
 * written as its own length-delimited entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SEnterGame: the Photon app id and the items the role owns.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CEnterGame")]
    public class S2CEnterGame : IExtensible
    {

        private string _photonStr = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"photonStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string photonStr
        {
            get { return _photonStr; }
            set { _photonStr = value; }
        }

        /// <summary>
        /// Getter only: deserializing adds items to this list. An empty list puts nothing on the
        /// wire, so no items and a missing field look the same.
        /// </summary>
        private readonly List<ItemInfo> _item = new List<ItemInfo>();
        [ProtoMember(2, Name = @"item", DataFormat = DataFormat.Default)]
        public List<ItemInfo> item
        {
            get { return _item; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
