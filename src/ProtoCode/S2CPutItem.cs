using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Server-to-client counterpart of C2SPutItem with the same six required tags. These are player
    /// index, int id, string item id, Vector3New position, count and drop flag, so either message
    /// can be filled from the other field by field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CPutItem")]
    public class S2CPutItem : IExtensible
    {

        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private int _id;
        /// <summary>
        /// The int id under tag 2 and the string itemId under tag 3 are independent fields; this
        /// class keeps no link between them.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _itemId;
        [ProtoMember(3, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private Vector3New _itemPos;
        /// <summary>
        /// Written as a length-prefixed Vector3New sub-message whose inner layout comes from that
        /// type's contract.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"itemPos", DataFormat = DataFormat.Default)]
        public Vector3New itemPos
        {
            get { return _itemPos; }
            set { _itemPos = value; }
        }

        private int _num;
        [ProtoMember(5, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private bool _isDropItem;
        /// <summary>
        /// Encoded as a 0 or 1 varint and written even when false, because the field is required.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"isDropItem", DataFormat = DataFormat.Default)]
        public bool isDropItem
        {
            get { return _isDropItem; }
            set { _isDropItem = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
