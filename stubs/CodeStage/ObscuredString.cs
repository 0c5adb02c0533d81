// Replacement of the anti-cheat kit's ObscuredString: a string holder that converts both ways with
// string (a null holder reads as a null string).
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public sealed class ObscuredString
    {
        private readonly string value;

        private ObscuredString(string value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString obscured)
        {
            return obscured == null ? null : obscured.value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
