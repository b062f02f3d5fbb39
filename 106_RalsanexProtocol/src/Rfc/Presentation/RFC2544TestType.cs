namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Types of Rfc 2544 tests.
    /// </summary>
    public enum RFC2544TestType
    {
        /// <summary>
        /// Rfc2544 test none.
        /// </summary>
        None,

        /// <summary>
        /// Rfc2544 throughput test.
        /// </summary>
        Throughput,

        /// <summary>
        /// Rfc2544 back to back test.
        /// </summary>
        BackToBack,

        /// <summary>
        /// Rfc2544 frame loss test.
        /// </summary>
        FrameLoss,

        /// <summary>
        /// Rfc2544 latency test
        /// </summary>
        Latency
    }
}
