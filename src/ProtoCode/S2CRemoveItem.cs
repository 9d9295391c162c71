using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Server-to-client counterpart of C2SRemoveItem with the same tags: player index under tag 1
    /// and int item id under tag 2. This matches the id field at tag 2 in S2CPutItem.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CRemoveItem")]
    public class S2CRemoveItem : IExtensible
    {

        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private int _id;
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Preserves any fields under tags not declared here, so they are written back out if the
        /// message is re-serialized.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
