namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// This enum has no Guid attribute, unlike its twin ELinkDiscoveryState, which uses the same
    /// member names and the values 0, 1 and 2.
    /// </summary>
    public enum ELinkDiscovery
    {
        /// <summary>
        /// Linkdiscovery state is still evaluating
        /// </summary>
        LinkDiscoveryEvaluating = 0,

        /// <summary>
        /// Linkdiscovery state is stable
        /// </summary>
        LinkDiscoveryStable = 1,

        /// <summary>
        /// Linkdiscovery state is unsatisfied
        /// </summary>
        LinkDiscoveryUnsatisfied = 2
    };
}
