namespace Ralsanex.Olm.ApplicationLayer
{
    /// <summary>
    /// Service used for globals services in the OLM Optical Link Mapper application.
    /// </summary>
    internal static class OlmApplicationServices
    {
        #region NAME constant
        /// <summary> 
        /// Builder Service
        /// </summary>
        private const string APPLICATION_BUILDER_SERVICE = "ApplicationBuilderService";
        #endregion
    }
}
