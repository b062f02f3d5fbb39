using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{

    /// <summary>
    /// An event args for job entity change event
    /// </summary>
    public class JobEntityChangeEventArg<T> : EventArgs where T : ISynchroObject
    {
        /// <summary>
        /// Instance of a Job.
        /// </summary>
        public IJob Job { get; private set; }

        /// <summary>
        /// List of changed entities.
        /// </summary>
        public List<T> ChangeEntity { get; private set; }

        /// <summary>
        /// Type of the changed entities.
        /// </summary>
        public Type ChangeEntityType { get; private set; }

        /// <summary>
        /// Job entity change event arg
        /// </summary>
        public JobEntityChangeEventArg(IJob job, List<T> changeEntity, Type changeEntityType)
        {
            // The list is kept by reference; handlers see later changes to it.
            Job = job;
            ChangeEntity = changeEntity;
            // Given separately because T may be an interface while the list holds one concrete
            // type.
            ChangeEntityType = changeEntityType;
        }
    }

}
