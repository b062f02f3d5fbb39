namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Holds the public interface for the Olm option service.
    /// </summary>
    public interface IOlmOptionService
    {
        /// <summary>
        /// Gets a boolean value which says OLM option is activated or not.
        /// this method also check for the TRIAL mode olm activation.
        /// </summary>
        bool IsOlmOptionActivated { get; }

        /// <summary>
        /// Gets a boolean value which says OLM option is activated or not
        /// this method will not check for the TRIAL mode olm activation.
        /// </summary>
        bool IsOlmOptionActivatedNoTrial { get; }
    }
}
