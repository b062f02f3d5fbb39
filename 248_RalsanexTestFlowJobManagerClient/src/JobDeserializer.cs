/*
 * Applies synchronization messages to one shared Job. ParseMessage reads the message's EntityType
 * and looks it up in m_persistencyHandlers, then sends the Entities token to that handler's merge
 * and the DeletedEntities token to its delete. The class is itself the handler for "Job" records:
 * it builds a temporary Job from the JSON, checks version compatibility and copies the values into
 * the shared Job through MergeJob. Handler results reach subscribers only through closures that
 * raise JobUpdated or JobEntityDeleted. Exceptions from a handler are caught and raised as
 * OnException, so the JObject overload of DeserializeAndMerge returns true whatever happens.
 */
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    using Definitions;
    using global::Ralsanex.TestFlow.PersistencyLocalDisk.SQLite.Job;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;

    internal class JobDeserializer : IJobDeserializer, IJobEntityDeserializer
    {
        /// <summary>
        /// Routes an EntityType string to its handler; "Job" maps to this instance, and "Assignee"
        /// and "User" map to two separate AssigneeDeserializer instances. Types not listed here are
        /// silently skipped by the ContainsKey checks.
        /// </summary>
        private readonly Dictionary<string, IJobEntityDeserializer> m_persistencyHandlers;
        private readonly object m_lockObject = new object();

        /// <summary>
        /// Every handler receives the same Job instance, so all of them merge into and look up
        /// entities on one object graph.
        /// </summary>
        public JobDeserializer(Job job)
        {
            Job = job;

            m_persistencyHandlers = new Dictionary<string, IJobEntityDeserializer>();
            m_persistencyHandlers.Add("Job", this);
            m_persistencyHandlers.Add("Test", new TestDeserializer(job));
            m_persistencyHandlers.Add("TestCategory", new TestCategoryDeserializer(job));
            m_persistencyHandlers.Add("TestIdentifier", new TestIdentifierDeserializer(job));
            m_persistencyHandlers.Add("GeneralProperty", new GeneralPropertyDeserializer(job));
            m_persistencyHandlers.Add("UserComment", new UserCommentDeserializer(job));
            m_persistencyHandlers.Add("PredefinedComment", new PredefinedCommentDeserializer(job));
            m_persistencyHandlers.Add("AttachmentFile", new AttachmentFileDeserializer(job));
            m_persistencyHandlers.Add("ConfigurationFile", new ConfigurationFileDeserializer(job));
            m_persistencyHandlers.Add("Assignee", new AssigneeDeserializer(job)); // For Backward Compatibility
            m_persistencyHandlers.Add("User", new AssigneeDeserializer(job));
            m_persistencyHandlers.Add("TestUserComment", new TestUserCommentDeserializer(job));
            m_persistencyHandlers.Add("TestConfigurationFile", new TestConfigurationFileDeserializer(job));
            m_persistencyHandlers.Add("TestAttachmentFile", new TestAttachmentFileDeserializer(job));
        }

        /// <summary>
        /// Raised only from the actionOnMerge closure built in InternalDeserializeAndMerge, so it
        /// fires when a handler chooses to report a merge.
        /// </summary>
        public event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;

        public event EventHandler<EventArgs<bool>> JobDeleted;

        /// <summary>
        /// Raised only from the actionOnDelete closure built in InternalDelete, with the list of
        /// objects the handler reports as removed.
        /// </summary>
        public event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;

        public event EventHandler<ExceptionEventArgs<Exception>> OnException;

        public event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;

        #region Properties

        protected internal Job Job { get; private set; }

        #endregion

        #region IJobEntityDeserializer
        public bool DeserializeAndMerge(JToken jobEntity, ReceivedObjectType receivedObjectType, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            // An array token is reduced to its first child; any further job records in the same
            // array are ignored.
            if (jobEntity.Type == JTokenType.Array)
            {
                jobEntity = jobEntity.Children().First();
            }

            string receivedVersion = (string)jobEntity["Version"];

            //Compare only Major Version, if Major Version is not equal then compare Minor version
            int receivedMajorVersion = int.Parse(receivedVersion.Split('.')[0]);
            int currentMajorVersion = int.Parse(Job.Version.Split('.')[0]);

            // Major Version is higher then current jobManager
            if (receivedMajorVersion > currentMajorVersion)
            {
                // raise error.
                if (OnException != null)
                {
                    var exception = new InCompatibleVersionException("Current JobManager can’t handle this job. Please upgrade to latest version.");
                    OnException(this, new ExceptionEventArgs<Exception>(exception));
                }
                // A newer major version is rejected before any field is read, and the shared Job
                // is left untouched. The exception object is only created when OnException has
                // subscribers.
                return false;
            }

            int receivedMinorVersion = int.Parse(receivedVersion.Split('.')[1]);
            int currentMinorVersion = int.Parse(Job.Version.Split('.')[1]);

            // Minor Version is higher then current JobManager.
            bool requireVersionCompatibility = false;
            // For example, received "2.7" against local "2.5" sets the flag, while "1.9" against
            // "2.0" does not.
            if (receivedMajorVersion == currentMajorVersion && receivedMinorVersion > currentMinorVersion)
            {
                requireVersionCompatibility = true;
            }

            // A temporary holder; MergeJob decides whether its values replace those of the shared
            // Job.
            Job job = new Job(string.Empty);

            string entityId = jobEntity["ObjectUniqueIdentifier"].Value<string>();
            job.ObjectUniqueIdentifier = new Guid(entityId);
            job.CreatorApp = jobEntity["CreatorApp"].Value<string>();
            job.Description = jobEntity["Description"].Value<string>();

            JToken jAuthor = jobEntity[(object)"Author"];
            // Only an Author token that has content produces a User. Otherwise job.Author stays as
            // the new Job left it, and MergeJob copies that value over the shared Job's author.
            if (jAuthor.HasValues)
            {
                User user = new User();
                // The author is given its own identifier, or the job's when the author object has none.
                user.ObjectUniqueIdentifier = new Guid((jAuthor["ObjectUniqueIdentifier"] ?? jobEntity["ObjectUniqueIdentifier"]).Value<string>());
                user.UserId = jAuthor["UserId"].Value<string>();
                user.FirstName = jAuthor["FirstName"].Value<string>();
                user.LastName = jAuthor["LastName"].Value<string>();
                user.State = (byte)SyncObjectState.Synced;
                if (requireVersionCompatibility)
                {
                    // The author's extra fields are captured before the job-level removal below,
                    // which also passes "Author" to RemoveFields.
                    jAuthor.RemoveFields(new string[] { "ObjectUniqueIdentifier", "State", "TimeStamp", "Version", "UserId", "FirstName", "LastName" });
                    user.VersionInCompatibleFields = jAuthor.ToString();
                }

                job.Author = user;
            }

            job.CreationDate = jobEntity["CreationDate"].Value<DateTime>();
            job.Version = (string)jobEntity["Version"];
            job.JobStatus = (JobStatus)Enum.Parse(typeof(JobStatus), jobEntity["JobStatus"].Value<string>(), true);

            // A locally offline job stays offline whatever JobType the incoming record carries.
            if (this.Job.JobType == JobType.Offline)
            {
                job.JobType = JobType.Offline;
            }
            else
            {
                job.JobType = (JobType)Enum.Parse(typeof(JobType), jobEntity["JobType"].Value<string>(), true);
            }
            job.JobCategory = (JobCategory)Enum.Parse(typeof(JobCategory), jobEntity["JobCategory"].Value<string>(), true);
            // TestExecutionOrder is optional. When it is absent, MergeJob still copies the
            // temporary Job's starting value over the shared Job's.
            if (jobEntity["TestExecutionOrder"] != null)
            {
                job.TestExecutionOrder = (TestExecutionOrder)Enum.Parse(typeof(TestExecutionOrder), jobEntity["TestExecutionOrder"].Value<string>(), true);
            }
            job.TimeStamp = jobEntity["TimeStamp"].Value<DateTime>();

            // Add Extend Field representation for Higher Version.
            if (requireVersionCompatibility)
            {
                // The known job fields are passed to RemoveFields, and the token's remaining text
                // is kept so a newer minor version's extra data survives a round trip.
                jobEntity.RemoveFields(new string[] {"ObjectUniqueIdentifier", "State", "TimeStamp", "Version", "CreatorApp", "Description", "Author",
                                                     "CreationDate", "Version", "JobStatus", "JobType", "JobCategory", "TestExecutionOrder",
                                                     "SourceJobObjectUniqueIdentifier", "SourceJobName"});
                job.VersionInCompatibleFields = jobEntity.ToString();
            }

            var generalProp = this.Job.GeneralProperties.Items.FirstOrDefault(p => p.DisplayName == "Job");

            // A local job marked with the "Job"/"WrapperForServerJob" general property and
            // carrying the same identifier loses that marker and is overwritten unconditionally.
            // All other cases merge only when the incoming record is newer.
            if (generalProp != null && generalProp.Value == "WrapperForServerJob")
            {
                if (this.Job.ObjectUniqueIdentifier.Equals(job.ObjectUniqueIdentifier))
                {
                    this.Job.GeneralProperties.Delete((p) => p.DisplayName == "Job");
                    MergeJob(job, true);                        
                }
                else
                {
                    MergeJob(job, false);
                }
            }
            else
            {
                MergeJob(job, false);
            }

            // The callback fires even when MergeJob copied nothing because the incoming timestamp
            // was not newer, and it always reports the shared Job as the single changed object.
            if(actionOnMerge != null)
            {
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(this.Job, new List<ISynchroObject>() { this.Job }, typeof(Job)));
            }                       

            return true;
        }

        /// <summary>
        /// The token and callback are not used. Clearing Job affects only this instance; the other
        /// handlers keep the Job reference they received in the constructor.
        /// </summary>
        public void DeserializeAndDelete(JToken jobEntity, Action<EventArgs<List<ISynchroObject>>> actionOnMerge)
        {
            this.Job = null;

            if (JobDeleted != null)
            {
                JobDeleted(this, new EventArgs<bool>(true));
            }
        }

        public bool DeserializeAndMerge(JObject syncEntity, ReceivedObjectType receivedObjectType)
        {
            ParseMessage(syncEntity, receivedObjectType);
            return true;
        }

        #endregion

        #region Private methods

        private void ParseMessage(JObject syncEntity, ReceivedObjectType receivedObjectType)
        {
            // Entities are merged before DeletedEntities are removed, and both use the same
            // EntityType, so one message can update and delete records of a single type.
            if (syncEntity["Entities"] != null)
            {
                InternalDeserializeAndMerge(syncEntity, receivedObjectType);
            }

            if (syncEntity["DeletedEntities"] != null)
            {
                InternalDelete(syncEntity);
            }
        }

        private void InternalDelete(JObject syncEntity)
        {
            try
            {
                string entityType = syncEntity["EntityType"].Value<string>();
                if (m_persistencyHandlers.ContainsKey(entityType))
                {
                    // The event is checked for subscribers when the handler invokes the callback,
                    // not when the closure is created.
                    Action<EventArgs<List<ISynchroObject>>> actionOnDelete = new Action<EventArgs<List<ISynchroObject>>>((eventArgs) =>
                    {
                        if (this.JobEntityDeleted != null)
                        {
                            this.JobEntityDeleted(this, eventArgs);
                        }
                    });

                    m_persistencyHandlers[entityType].DeserializeAndDelete(syncEntity["DeletedEntities"], actionOnDelete);
                }
            }
            catch (Exception exception)
            {
                if (OnException != null)
                {
                    OnException(this, new ExceptionEventArgs<Exception>(exception));
                }
            }
        }

        private void InternalDeserializeAndMerge(JObject syncEntity, ReceivedObjectType receivedObjectType)
        {
            try
            {
                string entityType = syncEntity["EntityType"].Value<string>();
                if (m_persistencyHandlers.ContainsKey(entityType))
                {
                    Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge = new Action<JobEntityChangeEventArg<ISynchroObject>>((eventArgs) =>
                    {
                        if (this.JobUpdated != null)
                        {
                            this.JobUpdated(this, eventArgs);
                        }
                    });

                    // The handler's boolean result is discarded; subscribers learn of changes only
                    // through the callback.
                    m_persistencyHandlers[entityType].DeserializeAndMerge(syncEntity["Entities"], receivedObjectType, actionOnMerge);
                }
            }
            catch (Exception exception)
            {
                if (OnException != null)
                {
                    OnException(this, new ExceptionEventArgs<Exception>(exception));
                }
            }
        }
        private void MergeJob(Job comingJob, bool isNewJob)
        {
            // The non-short-circuit | evaluates both operands. Equal timestamps do not merge
            // unless the merge is forced.
            if (comingJob.TimeStamp > this.Job.TimeStamp | isNewJob)
            {
                // The identifier is copied first, so the JobCategoryChanged arguments below carry
                // the incoming identifier.
                this.Job.ObjectUniqueIdentifier = comingJob.ObjectUniqueIdentifier;
                this.Job.CreatorApp = comingJob.CreatorApp;
                this.Job.Description = comingJob.Description;
                this.Job.Author = comingJob.Author;
                this.Job.CreationDate = comingJob.CreationDate;
                this.Job.Version = comingJob.Version;
                this.Job.JobStatus = comingJob.JobStatus;
                this.Job.JobType = comingJob.JobType;

                if (this.Job.JobCategory != comingJob.JobCategory)
                {
                    this.Job.JobCategory = comingJob.JobCategory;

                    // The event is raised after the category is set but before TimeStamp,
                    // VersionInCompatibleFields, TestExecutionOrder and State are copied, so
                    // handlers reading the Job at that point still see the older values.
                    if (this.JobCategoryChanged != null)
                    {
                        this.JobCategoryChanged(this, new JobCategoryChangeEventArgs(this.Job.ObjectUniqueIdentifier, this.Job.JobCategory));
                    }
                }

                this.Job.TimeStamp = comingJob.TimeStamp;
                this.Job.VersionInCompatibleFields = comingJob.VersionInCompatibleFields;
                this.Job.TestExecutionOrder = comingJob.TestExecutionOrder;
                this.Job.State = (byte)SyncObjectState.Synced;
            }
        }
        #endregion
    }
}
