/*
 * Copyable persistency options holding a string per server, keyed by ServerNames.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ITFSCommunicationOptions : IPersistencyOptions, ICopy<ITFSCommunicationOptions>
    {
        Dictionary<ServerNames, string> ServerList { get; set; }
    }
}
