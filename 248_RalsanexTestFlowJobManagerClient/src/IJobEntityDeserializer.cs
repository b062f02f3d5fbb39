/*
 * Declares conversion of a JSON token into job entities. The entities are either merged, with
 * changes reported through a callback and a bool result, or deleted and reported as a list.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface IJobEntityDeserializer
    {
        bool DeserializeAndMerge(JToken jobEntity, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge);
        void DeserializeAndDelete(JToken jobEntity, Action<EventArgs<List<ISynchroObject>>> actionOnMerge);
    }
}
