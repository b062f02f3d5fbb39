/*
 * Opens the synchro object's timestamp, state, identifier and version to internal writes. It also
 * adds an IsDeleted flag that is excluded from JSON serialization.
 */
using System;
using Newtonsoft.Json;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ISynchroObjectInternal : ISynchroObject
    {
        new DateTime TimeStamp { set; }

        new byte State { get; set; }

        new Guid ObjectUniqueIdentifier { get; set; }

        new string Version { set; }

        [JsonIgnore]
        bool IsDeleted { get; set; }
    }
}
