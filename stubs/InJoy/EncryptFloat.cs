// Stand-in for InJoy.RuntimeDataProtection: a protected float, kept here as the plain number (its EncryptInt is EvroLio's, see Game.csproj).
namespace InJoy.RuntimeDataProtection
{
    public struct EncryptFloat
    {
        float value;

        public EncryptFloat(float value)
        {
            this.value = value;
        }

        public static implicit operator float(EncryptFloat e) => e.value;
        public static implicit operator EncryptFloat(float v) => new EncryptFloat(v);

        public override string ToString() => value.ToString();
    }
}
