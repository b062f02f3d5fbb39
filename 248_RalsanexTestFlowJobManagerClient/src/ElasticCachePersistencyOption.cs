/*
 * Holds the server name setting for the elastic cache persistency option as a single settable
 * property with no checks.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using Definitions;

    #endregion // Namespace Imports
    
    public sealed class ElasticCachePersistencyOption : IElasticCachePersistencyOption
    {
        #region Implementation of IElasticCachePersistencyOption

        public string ServerName { get; set; }

        #endregion
    }
}
