/*
 * Four warning names held as string constants rather than enum members.
 */
namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public static class Warning
    {
        public const string OFFSET = "Offset";
        public const string TEMPERATURE = "Temperature";
        public const string WARMUP = "Warmup";
        public const string HIGH_POWER = "HighPower";
    }
}
