/*
 * Wraps one string, itemID, as length-delimited field 1, so an item travels as a nested message
 * inside lists such as S2CEnterGame.item.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// An owned item; PlayerData.itemDict is keyed by itemID.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ItemInfo")]
    public class ItemInfo : IExtensible
    {

        /// <summary>
        /// An empty id is not written, which makes the whole ItemInfo zero bytes, and it reads back
        /// as string.Empty.
        /// </summary>
        private string _itemID = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"itemID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
