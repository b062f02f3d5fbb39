namespace Ralsanex.Protocol.Instrument.TFTestTrafficGeneratorTypes
{
    /// <summary>
    /// The traffic stream generator of the instrument's test traffic feature, as the MAC resolution
    /// view items show it.
    /// </summary>
    public static class StreamGenerator
    {
        /// <summary>
        /// The resolution state of a stream's destination MAC address.
        /// </summary>
        public enum MacResolvedDestAddrState
        {
            Idle,
            Resolving,
            ResolvingSuspended,
            Resolved,
            Unresolved
        }
    }
}
