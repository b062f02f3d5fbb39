/*
 * String constants naming warning kinds: offset, temperature, warm-up and high power.
 */
namespace Com.Dorlerex.Models.Opm
{
    public class Warning
    {
        public const string OFFSET = "Offset";
        public const string TEMPERATURE = "Temperature";
        public const string WARMUP = "Warmup";
        public const string HIGH_POWER = "HighPower";
    }
}
