namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Dsitribution frame sizes
    /// </summary>
    public enum Rfc2544FrameSizeDistribution
    {
        /// <summary>
        /// Rfc2544 framesize rfc2544 standard.
        /// </summary>
        RFC2544FrameSizeDistributionRfc2544Value,

        /// <summary>
        /// Rfc2544 frame size userdefined.
        /// </summary>
        RFC2544FrameSizeDistributionUserDefinedValue
    }
}
