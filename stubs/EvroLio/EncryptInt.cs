// Stand-in for the maker's EvroLio.RuntimeDataProtection.EncryptInt: a protected int, kept here as the plain number.
// InJoy.RuntimeDataProtection's EncryptInt is this same type (Game.csproj names it EncryptInt for every file).
namespace EvroLio.RuntimeDataProtection
{
    public struct EncryptInt
    {
        int value;

        public EncryptInt(int value)
        {
            this.value = value;
        }

        // Arithmetic and comparison go through int.
        public static implicit operator int(EncryptInt e) => e.value;
        public static implicit operator EncryptInt(int v) => new EncryptInt(v);

        public override string ToString() => value.ToString();
    }
}
