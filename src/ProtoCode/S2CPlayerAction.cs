using System;
using ProtoBuf;

namespace ProtoCode
{
    /// <summary>
    /// Server-to-client counterpart of C2SPlayerAction with the same tags and types: player index
    /// under tag 1 and action ID under tag 2. Because the layouts match, either message can be
    /// filled from the other field by field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CPlayerAction")]
    public class S2CPlayerAction : IExtensible
    {

        /// <summary>
        /// Required, so an index of 0 is still written. The tag number must stay in step with the
        /// peer's schema.
        /// </summary>
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }

        private int _actionID;
        [ProtoMember(2, IsRequired = true, Name = @"actionID", DataFormat = DataFormat.TwosComplement)]
        public int actionID
        {
            get { return _actionID; }
            set { _actionID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
