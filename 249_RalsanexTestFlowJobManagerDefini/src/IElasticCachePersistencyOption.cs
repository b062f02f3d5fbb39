/*
 * Holds only the server name for an elastic cache persistency option.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IElasticCachePersistencyOption
    {
         string ServerName { get; set; }
    }
}
