/*
 * Returns a type in field 1 and a list of ints, rank, in field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoCode
{
    /// <summary>
    /// Reply to C2SGetCurrentRank.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2CGetCurrentRank")]
    public class S2CGetCurrentRank : IExtensible
    {

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Not packed, so each entry carries its own tag: rank [1, 2] is 10 01 10 02. The list has
        /// no setter and fills by adding, and an empty list sends nothing.
        /// </summary>
        private readonly List<int> _rank = new List<int>();
        [ProtoMember(2, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public List<int> rank
        {
            get { return _rank; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
