/*
 * Packs a role id, a gold amount, a shop id, an item id string and a useType into fields 1 to 5. A
 * field that matches its DefaultValue is left out, so the reader fills the gap with 0 or
 * string.Empty and cannot tell a zero from an unset value.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Uploads locally kept gold and shop item (protobuf_UploadData).
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2SUploadData")]
    public class C2SUploadData : IExtensible
    {

        private int _roleId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Varint encoded: gold 150 becomes tag byte 0x10 followed by 0x96 0x01, while a negative
        /// amount costs ten bytes.
        /// </summary>
        private int _gold = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private int _shopID = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"shopID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shopID
        {
            get { return _shopID; }
            set { _shopID = value; }
        }

        /// <summary>
        /// Sent as length-delimited field 4; a null or empty id is not written.
        /// </summary>
        private string _itemID = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"itemID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        /// <summary>
        /// Field 5; only a non-zero value reaches the wire.
        /// </summary>
        private int _useType = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"useType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int useType
        {
            get { return _useType; }
            set { _useType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
