namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Describes a OlmTestParametersServiceTestFlow.
    /// </summary>
    internal class OlmTestParametersTestFlowService : OlmTestParametersService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OlmTestParametersTestFlowService"/> class.
        /// </summary>
        public OlmTestParametersTestFlowService()
            : base()
        {
        }

        /// <summary>
        /// Multi-fiber switching is never offered when tests run inside a guided workflow,
        /// regardless of base settings.
        /// </summary>
        public override bool IsUseMpoSwitchAllowed
        {
            get
            {
                return false;
            }
        }
    }
}
