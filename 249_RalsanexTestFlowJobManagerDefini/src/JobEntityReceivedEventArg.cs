/*
 * Event arguments carrying a received entity as a raw Newtonsoft.Json JObject together with a
 * ReceivedObjectType value; both come from the constructor and stay publicly settable afterwards.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class JobEntityReceivedEventArg : EventArgs
    {
        /// <summary>
        /// JSON Object of the Job
        /// </summary>
        public JObject SyncJSonJobEntity { get; set; }

        public ReceivedObjectType ReceivedObjectType { get; set; }

        public JobEntityReceivedEventArg(JObject syncJSonJobEntity, ReceivedObjectType receivedObjectType)
        {
            SyncJSonJobEntity = syncJSonJobEntity;
            ReceivedObjectType = receivedObjectType;
        }
    }
}
