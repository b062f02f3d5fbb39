namespace Ralsanex.Kernos.Math
{
    // Written from its callers (OltsAnalysis imports Ralsanex.Kernos.Math for it); no part declares it.

    /// <summary>
    /// Mathematical constants of the signal analysis.
    /// </summary>
    internal static class MathConstants
    {
        /// <summary>2π, the angle of a full cycle in radians.</summary>
        public const double TwoPi = 2 * System.Math.PI;
    }
}
