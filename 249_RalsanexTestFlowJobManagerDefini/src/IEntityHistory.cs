/*
 * Marks an entity as a history copy with its own history Guid; both members carry JsonIgnore.
 */
using Newtonsoft.Json;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IEntityHistory
    {
        [JsonIgnore]
        bool IsHistory { get; set; }
        [JsonIgnore]
        Guid HistoryId { get; set; }
    }
}
