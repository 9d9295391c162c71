/*
 * Client-to-server protobuf message describing one item with six required fields under tags 1
 * through 6: a player index, an int id, a string item id, a Vector3New position, a count and a
 * drop flag. Every field is written on each message, even when it holds its default.
 */
using System;
using ProtoBuf;

namespace ProtoCode
{
    [Serializable, ProtoContract(Name = @"C2SPutItem")]
    public class C2SPutItem : IExtensible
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
        /// An int id under tag 2 and a string itemId under tag 3 travel side by side as separate
        /// fields; this class does not derive either one from the other.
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
        /// Serialized as a length-prefixed Vector3New sub-message, whose inner layout comes from
        /// that type's contract.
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
        /// A bool with DataFormat.Default is written as a varint of 0 or 1. Because it is required,
        /// false is still written.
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
