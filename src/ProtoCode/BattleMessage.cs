/*
 * Defines the protobuf-net message contracts for battle traffic: classes prefixed C2S and S2C,
 * most of them in pairs whose members share tag numbers, CLR types and wire formats, so one can be
 * filled from the other property by property. Each property only wraps a private backing field and
 * does no validation, so negative numbers, empty text or null references reach the serializer
 * unchanged. Each class also holds its own IExtension slot, which protobuf-net uses to keep fields
 * with unrecognised tags. The classes share no state and need no call order; the serializer reads
 * and writes them through the attributes alone.
 */
using ProtoBuf;
using System;
namespace ProtoCode {
    /// <summary>
    /// The Name given to ProtoContract and ProtoMember only affects schema output and diagnostics,
    /// because protobuf encodes fields by tag number. Renaming a property is therefore wire-safe,
    /// but changing or reusing a tag number breaks compatibility with peers built against the old
    /// numbers.
    /// </summary>
    [ProtoContract(Name = @"C2SShowCurWeaponModel")]
    [Serializable]
    public class C2SShowCurWeaponModel : IExtensible {
        /// <summary>
        /// Backing fields hold the values the serializer reads and writes through the public
        /// properties; the setters run no checks, so range rules for indexes or ids are not
        /// enforced here.
        /// </summary>
        private int _playerIndex;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this member even when it holds the default 0,
        /// so the receiver always sees the tag. TwosComplement is a plain varint: playerIndex 3
        /// becomes key byte 0x08 (tag 1, wire type 0) then 0x03, two bytes in all. A negative index
        /// such as -1 is sign-extended to ten varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        /// <summary>
        /// Strings go out length-delimited as UTF-8: tag 2 gives key byte 0x12, then a varint byte
        /// count, then the bytes, so an itemId of "ab" costs four bytes.
        /// </summary>
        private string _itemId;
        [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// Carried as a plain int with no enum behind it, so any value the sender sets is written
        /// and read back unchanged.
        /// </summary>
        private int _sex;
        [ProtoMember(3, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Per-instance storage for extension data. It stays null until protobuf-net asks for it
        /// with createIfMissing set, which happens when a read meets a tag this class does not
        /// declare.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through an
        /// IExtensible reference. The static helper creates the store lazily through the ref
        /// argument, and the unknown fields kept there are written back out when the same instance
        /// is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mirrors C2SShowCurWeaponModel tag for tag (1 playerIndex, 2 itemId, 3 sex) with the same
    /// formats, so the bytes of one message decode into the other.
    /// </summary>
    [ProtoContract(Name = @"S2CShowCurWeaponModel")]
    [Serializable]
    public class S2CShowCurWeaponModel : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private string _itemId;
        [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _sex;
        [ProtoMember(3, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex {
            get { return _sex; }
            set { _sex = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Pairs a player index with a skill id. Both are varint ints, so small non-negative ids encode
    /// in one or two bytes after each key byte.
    /// </summary>
    [ProtoContract(Name = @"C2SOpenMuzzleEffect")]
    [Serializable]
    public class C2SOpenMuzzleEffect : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        /// <summary>
        /// The same skillID tag and format appear in the other skill-related messages here, so one
        /// id value can travel across all of them.
        /// </summary>
        private int _skillID;
        [ProtoMember(2, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same two tags and formats as C2SOpenMuzzleEffect, so the two are wire-compatible in both
    /// directions.
    /// </summary>
    [ProtoContract(Name = @"S2COpenMuzzleEffect")]
    [Serializable]
    public class S2COpenMuzzleEffect : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _skillID;
        [ProtoMember(2, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The largest client message in this set: two varint ints, two Vector3New members and a
    /// fixed-width float. Its field layout matches S2CShootBullet exactly.
    /// </summary>
    [ProtoContract(Name = @"C2SShootBullet")]
    [Serializable]
    public class C2SShootBullet : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _bulletID;
        [ProtoMember(2, IsRequired = true, Name = @"bulletID", DataFormat = DataFormat.TwosComplement)]
        public int bulletID {
            get { return _bulletID; }
            set { _bulletID = value; }
        }
        /// <summary>
        /// Vector3New is written with DataFormat.Default, so protobuf-net encodes it according to
        /// how that type is declared. Both vector members here are marked required in the same way
        /// as the scalars.
        /// </summary>
        private Vector3New _bulletDir;
        [ProtoMember(3, IsRequired = true, Name = @"bulletDir", DataFormat = DataFormat.Default)]
        public Vector3New bulletDir {
            get { return _bulletDir; }
            set { _bulletDir = value; }
        }
        private Vector3New _scopePos;
        [ProtoMember(4, IsRequired = true, Name = @"scopePos", DataFormat = DataFormat.Default)]
        public Vector3New scopePos {
            get { return _scopePos; }
            set { _scopePos = value; }
        }
        /// <summary>
        /// FixedSize is the only protobuf encoding for a float: tag 5 with wire type 5 gives key
        /// byte 0x2D, followed by exactly four little-endian bytes, whatever the value.
        /// </summary>
        private float _sniperRange;
        [ProtoMember(5, IsRequired = true, Name = @"sniperRange", DataFormat = DataFormat.FixedSize)]
        public float sniperRange {
            get { return _sniperRange; }
            set { _sniperRange = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mirror of C2SShootBullet with tags 1 to 5 in the same order and formats. Adding a field to
    /// one without the other makes them stop matching.
    /// </summary>
    [ProtoContract(Name = @"S2CShootBullet")]
    [Serializable]
    public class S2CShootBullet : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _bulletID;
        [ProtoMember(2, IsRequired = true, Name = @"bulletID", DataFormat = DataFormat.TwosComplement)]
        public int bulletID {
            get { return _bulletID; }
            set { _bulletID = value; }
        }
        private Vector3New _bulletDir;
        [ProtoMember(3, IsRequired = true, Name = @"bulletDir", DataFormat = DataFormat.Default)]
        public Vector3New bulletDir {
            get { return _bulletDir; }
            set { _bulletDir = value; }
        }
        private Vector3New _scopePos;
        [ProtoMember(4, IsRequired = true, Name = @"scopePos", DataFormat = DataFormat.Default)]
        public Vector3New scopePos {
            get { return _scopePos; }
            set { _scopePos = value; }
        }
        private float _sniperRange;
        [ProtoMember(5, IsRequired = true, Name = @"sniperRange", DataFormat = DataFormat.FixedSize)]
        public float sniperRange {
            get { return _sniperRange; }
            set { _sniperRange = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries an item id and a whole-number durability for one player index. Fractional durability
    /// cannot be represented and must be rounded before sending.
    /// </summary>
    [ProtoContract(Name = @"C2SRefreshDurability")]
    [Serializable]
    public class C2SRefreshDurability : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private string _itemId;
        [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// Varint-encoded: a durability of 100 fits in one byte after key byte 0x18, while 300
        /// needs two (0xAC 0x02).
        /// </summary>
        private int _durability;
        [ProtoMember(3, IsRequired = true, Name = @"durability", DataFormat = DataFormat.TwosComplement)]
        public int durability {
            get { return _durability; }
            set { _durability = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same three tags and formats as C2SRefreshDurability.
    /// </summary>
    [ProtoContract(Name = @"S2CRefreshDurability")]
    [Serializable]
    public class S2CRefreshDurability : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private string _itemId;
        [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _durability;
        [ProtoMember(3, IsRequired = true, Name = @"durability", DataFormat = DataFormat.TwosComplement)]
        public int durability {
            get { return _durability; }
            set { _durability = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Groups a player index, a skill id, an integer hp, a text field and a flag. All five are
    /// required, so even hp = 0 and isHit = false appear on the wire.
    /// </summary>
    [ProtoContract(Name = @"C2SRefreshHp")]
    [Serializable]
    public class C2SRefreshHp : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _skillID;
        [ProtoMember(2, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _hp;
        [ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// Plain length-delimited text. Its content is not parsed anywhere in these classes, so any
        /// format convention rests with the code that fills it.
        /// </summary>
        private string _hitSTR;
        [ProtoMember(4, IsRequired = true, Name = @"hitSTR", DataFormat = DataFormat.Default)]
        public string hitSTR {
            get { return _hitSTR; }
            set { _hitSTR = value; }
        }
        /// <summary>
        /// A bool uses DataFormat.Default, which protobuf encodes as a varint: tag 5 gives key byte
        /// 0x28, then 0x01 for true or 0x00 for false.
        /// </summary>
        private bool _isHit;
        [ProtoMember(5, IsRequired = true, Name = @"isHit", DataFormat = DataFormat.Default)]
        public bool isHit {
            get { return _isHit; }
            set { _isHit = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mirrors C2SRefreshHp tag for tag, including the string at tag 4 and the bool at tag 5.
    /// </summary>
    [ProtoContract(Name = @"S2CRefreshHp")]
    [Serializable]
    public class S2CRefreshHp : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _skillID;
        [ProtoMember(2, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private int _hp;
        [ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp {
            get { return _hp; }
            set { _hp = value; }
        }
        private string _hitSTR;
        [ProtoMember(4, IsRequired = true, Name = @"hitSTR", DataFormat = DataFormat.Default)]
        public string hitSTR {
            get { return _hitSTR; }
            set { _hitSTR = value; }
        }
        private bool _isHit;
        [ProtoMember(5, IsRequired = true, Name = @"isHit", DataFormat = DataFormat.Default)]
        public bool isHit {
            get { return _isHit; }
            set { _isHit = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Five required members: three varint ints and two strings. The field set matches
    /// S2CPlayerDead exactly.
    /// </summary>
    [ProtoContract(Name = @"C2SPlayerDead")]
    [Serializable]
    public class C2SPlayerDead : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        /// <summary>
        /// Shares the playerIndex encoding but sits at tag 2. Both ints are unconstrained, so
        /// nothing here stops killerID from equalling playerIndex.
        /// </summary>
        private int _killerID;
        [ProtoMember(2, IsRequired = true, Name = @"killerID", DataFormat = DataFormat.TwosComplement)]
        public int killerID {
            get { return _killerID; }
            set { _killerID = value; }
        }
        private int _skillID;
        [ProtoMember(3, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private string _hitSTR;
        [ProtoMember(4, IsRequired = true, Name = @"hitSTR", DataFormat = DataFormat.Default)]
        public string hitSTR {
            get { return _hitSTR; }
            set { _hitSTR = value; }
        }
        /// <summary>
        /// Another length-delimited UTF-8 string at tag 5 (key byte 0x2A); an empty string still
        /// writes its key and a zero length because the member is required.
        /// </summary>
        private string _killName;
        [ProtoMember(5, IsRequired = true, Name = @"killName", DataFormat = DataFormat.Default)]
        public string killName {
            get { return _killName; }
            set { _killName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Wire-identical to C2SPlayerDead; tags 1 to 5 hold the same names, types and formats.
    /// </summary>
    [ProtoContract(Name = @"S2CPlayerDead")]
    [Serializable]
    public class S2CPlayerDead : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _killerID;
        [ProtoMember(2, IsRequired = true, Name = @"killerID", DataFormat = DataFormat.TwosComplement)]
        public int killerID {
            get { return _killerID; }
            set { _killerID = value; }
        }
        private int _skillID;
        [ProtoMember(3, IsRequired = true, Name = @"skillID", DataFormat = DataFormat.TwosComplement)]
        public int skillID {
            get { return _skillID; }
            set { _skillID = value; }
        }
        private string _hitSTR;
        [ProtoMember(4, IsRequired = true, Name = @"hitSTR", DataFormat = DataFormat.Default)]
        public string hitSTR {
            get { return _hitSTR; }
            set { _hitSTR = value; }
        }
        private string _killName;
        [ProtoMember(5, IsRequired = true, Name = @"killName", DataFormat = DataFormat.Default)]
        public string killName {
            get { return _killName; }
            set { _killName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mixes an integer range, a fixed-width float time and two Vector3New members. rollRange is an
    /// int, so a fractional range is truncated or rounded by the sender before it is set.
    /// </summary>
    [ProtoContract(Name = @"C2SPlayerRoll")]
    [Serializable]
    public class C2SPlayerRoll : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        /// <summary>
        /// Varint int at tag 2 (key 0x10); a value of 5 is a single byte, while a negative value
        /// takes ten.
        /// </summary>
        private int _rollRange;
        [ProtoMember(2, IsRequired = true, Name = @"rollRange", DataFormat = DataFormat.TwosComplement)]
        public int rollRange {
            get { return _rollRange; }
            set { _rollRange = value; }
        }
        /// <summary>
        /// Four-byte float at tag 3 (key 0x1D), so precision is that of a single-precision float,
        /// about seven significant digits.
        /// </summary>
        private float _rollTime;
        [ProtoMember(3, IsRequired = true, Name = @"rollTime", DataFormat = DataFormat.FixedSize)]
        public float rollTime {
            get { return _rollTime; }
            set { _rollTime = value; }
        }
        private Vector3New _startPos;
        [ProtoMember(4, IsRequired = true, Name = @"startPos", DataFormat = DataFormat.Default)]
        public Vector3New startPos {
            get { return _startPos; }
            set { _startPos = value; }
        }
        private Vector3New _dir;
        [ProtoMember(5, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
        public Vector3New dir {
            get { return _dir; }
            set { _dir = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mirror of C2SPlayerRoll with the same five tags and formats, so the fields can be copied
    /// straight across.
    /// </summary>
    [ProtoContract(Name = @"S2CPlayerRoll")]
    [Serializable]
    public class S2CPlayerRoll : IExtensible {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name = @"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private int _rollRange;
        [ProtoMember(2, IsRequired = true, Name = @"rollRange", DataFormat = DataFormat.TwosComplement)]
        public int rollRange {
            get { return _rollRange; }
            set { _rollRange = value; }
        }
        private float _rollTime;
        [ProtoMember(3, IsRequired = true, Name = @"rollTime", DataFormat = DataFormat.FixedSize)]
        public float rollTime {
            get { return _rollTime; }
            set { _rollTime = value; }
        }
        private Vector3New _startPos;
        [ProtoMember(4, IsRequired = true, Name = @"startPos", DataFormat = DataFormat.Default)]
        public Vector3New startPos {
            get { return _startPos; }
            set { _startPos = value; }
        }
        private Vector3New _dir;
        [ProtoMember(5, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
        public Vector3New dir {
            get { return _dir; }
            set { _dir = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Declares no members, so a fresh instance serializes to zero bytes and the message type alone
    /// carries the meaning. The extension slot can still keep unknown fields sent by a newer peer.
    /// </summary>
    [ProtoContract(Name = @"C2SPlayerLoaded")]
    [Serializable]
    public class C2SPlayerLoaded : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Empty contract like C2SPlayerLoaded: it carries no data, so all its meaning lies in which
    /// type is sent.
    /// </summary>
    [ProtoContract(Name = @"S2CFightBegin")]
    [Serializable]
    public class S2CFightBegin : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Empty request contract. Any timing has to come from outside the message because the message
    /// holds no fields.
    /// </summary>
    [ProtoContract(Name = @"C2SPlayerPing")]
    [Serializable]
    public class C2SPlayerPing : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Empty counterpart of C2SPlayerPing. The two have identical, empty layouts.
    /// </summary>
    [ProtoContract(Name = @"S2CPlayerPing")]
    [Serializable]
    public class S2CPlayerPing : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A server-to-client contract with no C2S twin in this set. It has eight required varint ints,
    /// so every tag from 1 to 8 appears on the wire even when the value is zero.
    /// </summary>
    [ProtoContract(Name=@"S2CPoisonRing")]
    [Serializable]
    public class S2CPoisonRing : IExtensible
    {
        /// <summary>
        /// Like every member of this class, a plain int; no relationship between total and id (for
        /// example id below total) is checked here.
        /// </summary>
        private int _total;
        [ProtoMember(1, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
        /// <summary>
        /// Tag 2 varint with key byte 0x10, so an id of 1 encodes as 0x10 0x01.
        /// </summary>
        private int _id;
        [ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The durations at tags 3 to 5 are whole numbers with no unit fixed by this code, so both
        /// ends must agree on one scale.
        /// </summary>
        private int _motionlessTime;
        [ProtoMember(3, IsRequired = true, Name=@"motionlessTime", DataFormat = DataFormat.TwosComplement)]
        public int motionlessTime
        {
            get { return _motionlessTime; }
            set { _motionlessTime = value; }
        }
        private int _mobileTime;
        [ProtoMember(4, IsRequired = true, Name=@"mobileTime", DataFormat = DataFormat.TwosComplement)]
        public int mobileTime
        {
            get { return _mobileTime; }
            set { _mobileTime = value; }
        }
        private int _hurtTime;
        [ProtoMember(5, IsRequired = true, Name=@"hurtTime", DataFormat = DataFormat.TwosComplement)]
        public int hurtTime
        {
            get { return _hurtTime; }
            set { _hurtTime = value; }
        }
        /// <summary>
        /// Varint int: a hurtValue of 10 costs two bytes with its key, and a negative value would
        /// grow to eleven.
        /// </summary>
        private int _hurtValue;
        [ProtoMember(6, IsRequired = true, Name=@"hurtValue", DataFormat = DataFormat.TwosComplement)]
        public int hurtValue
        {
            get { return _hurtValue; }
            set { _hurtValue = value; }
        }
        /// <summary>
        /// Radii are whole numbers, so sub-unit sizes have to be scaled by the sender and receiver
        /// using the same factor.
        /// </summary>
        private int _radius;
        [ProtoMember(7, IsRequired = true, Name=@"radius", DataFormat = DataFormat.TwosComplement)]
        public int radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        /// <summary>
        /// Tag 8 is the highest used here; tags up to 15 keep a one-byte key, so the next new
        /// member could still fit in one key byte.
        /// </summary>
        private int _nextRadius;
        [ProtoMember(8, IsRequired = true, Name=@"nextRadius", DataFormat = DataFormat.TwosComplement)]
        public int nextRadius
        {
            get { return _nextRadius; }
            set { _nextRadius = value; }
        }
  
        /// <summary>
        /// Same lazily created extension store as the other contracts, keeping unknown tags so a
        /// newer peer's extra ring fields survive a re-serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries a position vector, a rotation, an integer action id and a float speed factor for one
    /// player index. Its tags and formats match S2CPlayerStatus.
    /// </summary>
    [ProtoContract(Name=@"C2SPlayerStatus")]
    [Serializable]
    public class C2SPlayerStatus : IExtensible
    {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name=@"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        /// <summary>
        /// Vector3New at tag 2 with DataFormat.Default, encoded the same way as the other
        /// Vector3New members in this set.
        /// </summary>
        private Vector3New _playerPos;
        [ProtoMember(2, IsRequired = true, Name=@"playerPos", DataFormat = DataFormat.Default)]
        public Vector3New playerPos
        {
            get { return _playerPos; }
            set { _playerPos = value; }
        }
        /// <summary>
        /// QuaternionNew is also written with DataFormat.Default, so its encoding follows that
        /// type's own contract. It is required just like the position.
        /// </summary>
        private QuaternionNew _playerRot;
        [ProtoMember(3, IsRequired = true, Name=@"playerRot", DataFormat = DataFormat.Default)]
        public QuaternionNew playerRot
        {
            get { return _playerRot; }
            set { _playerRot = value; }
        }
        private int _actionID;
        [ProtoMember(4, IsRequired = true, Name=@"actionID", DataFormat = DataFormat.TwosComplement)]
        public int actionID
        {
            get { return _actionID; }
            set { _actionID = value; }
        }
        /// <summary>
        /// Tag 5 float with FixedSize, key byte 0x2D plus four bytes. No range is enforced, so
        /// values above 1 or below 0 pass through as set.
        /// </summary>
        private float _speedPercent;
        [ProtoMember(5, IsRequired = true, Name=@"speedPercent", DataFormat = DataFormat.FixedSize)]
        public float speedPercent
        {
            get { return _speedPercent; }
            set { _speedPercent = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Mirror of C2SPlayerStatus with the same tags 1 to 5, so the fields can be copied field by
    /// field.
    /// </summary>
    [ProtoContract(Name=@"S2CPlayerStatus")]
    [Serializable]
    public class S2CPlayerStatus : IExtensible
    {
        private int _playerIndex;
        [ProtoMember(1, IsRequired = true, Name=@"playerIndex", DataFormat = DataFormat.TwosComplement)]
        public int playerIndex
        {
            get { return _playerIndex; }
            set { _playerIndex = value; }
        }
        private Vector3New _playerPos;
        [ProtoMember(2, IsRequired = true, Name=@"playerPos", DataFormat = DataFormat.Default)]
        public Vector3New playerPos
        {
            get { return _playerPos; }
            set { _playerPos = value; }
        }
        private QuaternionNew _playerRot;
        [ProtoMember(3, IsRequired = true, Name=@"playerRot", DataFormat = DataFormat.Default)]
        public QuaternionNew playerRot
        {
            get { return _playerRot; }
            set { _playerRot = value; }
        }
        private int _actionID;
        [ProtoMember(4, IsRequired = true, Name=@"actionID", DataFormat = DataFormat.TwosComplement)]
        public int actionID
        {
            get { return _actionID; }
            set { _actionID = value; }
        }
        private float _speedPercent;
        [ProtoMember(5, IsRequired = true, Name=@"speedPercent", DataFormat = DataFormat.FixedSize)]
        public float speedPercent
        {
            get { return _speedPercent; }
            set { _speedPercent = value; }
        }
        /// <summary>
        /// Last extension slot in the set; it behaves like the others, created only when unknown
        /// tags arrive and written back on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
