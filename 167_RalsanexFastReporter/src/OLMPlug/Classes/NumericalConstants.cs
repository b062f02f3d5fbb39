namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Numbers the threshold operations scale by (a fiber attenuation shown in dB/km is kept in dB/m).
    /// </summary>
    internal static class NumericalConstants
    {
        public const double OneThousand = 1000d;
    }
}
