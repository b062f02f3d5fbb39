namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Linq;

    using Ralsanex.TestFlow.JobManager.Definitions;

    using Newtonsoft.Json.Linq;

    /// <summary>
    ///     Implements <see cref="JobEntityDeserializer" /> to deserialize Assignee.
    /// </summary>
    internal class AssigneeDeserializer : JobEntityDeserializer
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AssigneeDeserializer" /> class.
        /// </summary>
        /// <param name="job">Job contain Assignees.</param>
        public AssigneeDeserializer(Job job)
            : base(job)
        {
        }

        /// <summary>
        /// Called when deserializing JSON.
        /// </summary>
        /// <param name="jobEntity">The job entity.</param>
        /// <param name="requireVersionCompatibility">if set to <c>true</c> [require version compatibility].</param>
        /// <returns>
        /// The synchronize object.
        /// </returns>
        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            IAssigneeInternal assignee = new Assignee();
            // ObjectUniqueIdentifier, UserId, FirstName and LastName are required; a missing key
            // gives a null token here and throws.
            assignee.ObjectUniqueIdentifier = new Guid(jobEntity["ObjectUniqueIdentifier"].Value<string>());
            assignee.UserId = jobEntity["UserId"].Value<string>();
            assignee.FirstName = jobEntity["FirstName"].Value<string>();
            assignee.LastName = jobEntity["LastName"].Value<string>();

            // used for serialization from bigdata store
            if (jobEntity["Operator"] != null)
            {
                // Operator is optional, and its absence leaves Guid.Empty; a present but non-Guid
                // value throws FormatException.
                assignee.Operator = new Guid(jobEntity["Operator"].Value<string>());
            }

            // Fields already read are removed so they are not stored again as version-incompatible
            // data; "Account" is removed even though it is never read.
            if (requireVersionCompatibility)
            {
                // Remove version incompatible fields from job entity parse result
                jobEntity.RemoveFields("UserId", "Account", "FirstName", "LastName", "Operator");
            }

            return assignee;
        }

        /// <summary>
        /// Called when delete JSON.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <returns>
        /// The synchronize object.
        /// </returns>
        protected override ISynchroObject OnDelete(Guid entityId)
        {
            // The lookup runs outside AssigneeLock and only the removal is locked, so another
            // thread can change the list between the two steps.
            var assignee = this.Job.Assignees.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            if (assignee != null)
            {
                lock (this.Job.AssigneeLock)
                {
                    this.Job.Assignees.Remove(assignee);
                }
            }

            // Null when nothing matched, so callers must handle a delete for an unknown id.
            return assignee;
        }

        /// <summary>
        /// Searches this instance.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <returns>
        /// The synchronize object.
        /// </returns>
        protected override ISynchroObject Find(Guid entityId)
        {
            return this.Job.Assignees.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
        }

        /// <summary>
        /// Called when merge data.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="receivedObjectType">Type of the received object.</param>
        /// <returns>
        /// The synchronize object.
        /// </returns>
        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            bool isUpdated = false;
            var assignee = entity as Assignee;
            if (this.Job != null && assignee != null)
            {
                IAssignee fetchedAssignee = null;
                // Only server updates look for an existing entry; any other source is always
                // appended, even if the id is already present.
                if (receivedObjectType == ReceivedObjectType.JobSync)
                {
                    fetchedAssignee =
                        this.Job.Assignees.FirstOrDefault(a => a.ObjectUniqueIdentifier == assignee.ObjectUniqueIdentifier);
                }

                if (fetchedAssignee != null)
                {
                    // Newer timestamps win; an equal or older incoming copy leaves the list as it
                    // is and reports no update.
                    if (assignee.TimeStamp > fetchedAssignee.TimeStamp)
                    {
                        lock (this.Job.AssigneeLock)
                        {
                            this.Job.Assignees.Remove(fetchedAssignee);
                            this.Job.Assignees.Add(assignee);
                        }

                        isUpdated = true;
                    }
                }
                else
                {
                    isUpdated = true;

                    lock (this.Job.AssigneeLock)
                    {
                        this.Job.Assignees.Add(assignee);
                    }
                }
            }

            return isUpdated;
        }

        /// <summary>
        /// Called when notify merge.
        /// </summary>
        /// <param name="syncObjects">The synchronize objects.</param>
        /// <param name="actionOnMerge">The action on merge.</param>
        protected override void NotifyMerge(System.Collections.Generic.List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            // The change event is raised with typeof(Assignee) as the entity type.
            actionOnMerge?.Invoke(new JobEntityChangeEventArg<ISynchroObject>(this.Job, syncObjects, typeof(Assignee)));
        }
    }
}
