/*
 * Event arguments with no data; raising the event is itself the signal.
 */
using System;

namespace  Ralsanex.TestFlow.JobManager.Definitions
{
    public class DeletedJobEntityReceivedEventArg : EventArgs
    {
        public DeletedJobEntityReceivedEventArg()
        {
            
        }
    }
}
