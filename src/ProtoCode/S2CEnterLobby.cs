/*
 * Holds a single int, matchWillTime, as varint field 1 of the reply.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SEnterLobby with the expected wait in seconds.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CEnterLobby")]
    public class S2CEnterLobby : IExtensible
    {

        /// <summary>
        /// A wait of 0 is not written, so the reply is then empty; a wait of 30 encodes as 08 1E.
        /// </summary>
        private int _matchWillTime = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"matchWillTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int matchWillTime
        {
            get { return _matchWillTime; }
            set { _matchWillTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
