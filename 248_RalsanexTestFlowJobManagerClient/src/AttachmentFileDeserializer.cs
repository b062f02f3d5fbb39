/*
 * Builds attachment file objects from JSON job entities and applies deletions, lookups and merges
 * of them to the owning Job's Attachments list. OnDelete and OnMerge hold Job.AttachmentFilesLock
 * while they read and change that list, while Find reads it without the lock. A merged file
 * replaces a stored one with the same identifier only when its TimeStamp is larger, and a stored
 * one is looked for only when the object came from a job sync. NotifyMerge reports a batch tagged
 * with the AttachmentFile type.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Represent an AttachmentFile Deserializer
    /// </summary>
    internal class AttachmentFileDeserializer : JobEntityDeserializer
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="AttachmentFileDeserializer"/>
        /// </summary>
        /// <param name="job">Job that's used to find information</param>
        public AttachmentFileDeserializer(Job job) :
            base(job)
        {

        }

        #endregion

        #region Protected Methods

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            IAttachmentFileInternal attachmentFile = new AttachmentFile();
            // ObjectUniqueIdentifier must be in a form the Guid constructor accepts, and FileSize
            // must hold a number because it is cast to a non-nullable long.
            attachmentFile.ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            attachmentFile.FileLogicalName = (string)jobEntity["FileLogicalName"];
            attachmentFile.FileName = (string)jobEntity["FileName"];
            attachmentFile.FileSize = (long)jobEntity["FileSize"];
            // When version compatibility is required, the three file fields read above are
            // stripped from the token; ObjectUniqueIdentifier stays on it.
            if (requireVersionCompatibility == true)
            {
                jobEntity.RemoveFields(new[] { "FileLogicalName", 
                                               "FileName", 
                                               "FileSize" });
            }

            return attachmentFile;
        }


        protected override ISynchroObject OnDelete(Guid entityId)
        {
            IAttachmentFile file;
            lock (Job.AttachmentFilesLock)
            {
                file = Job.Attachments.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);

                if (file != null)
                {
                    // The lookup and the removal share one lock, so the list cannot change between
                    // finding the file and removing it.
                    Job.Attachments.Remove(file);
                }
            }
            // Null when no attachment carries the identifier, otherwise the instance that was
            // removed.
            return file;
        }


        protected override ISynchroObject Find(Guid entityId)
        {
            return Job.Attachments.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
        }


        protected override Boolean OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            Boolean hasChanged = false;

            // A null Job or an entity of another type skips the merge, and the method returns
            // false.
            AttachmentFile file = entity as AttachmentFile;
            if ((Job) != null && file != null)
            {
                lock (Job.AttachmentFilesLock)
                {
                IAttachmentFile current = null;

                // We must look for the same file only for a file received from another client
                if (receivedObjectType == ReceivedObjectType.JobSync)
                {
                    // For any other received type current stays null, so the file is appended even
                    // if an entry with the same identifier exists.
                    current = Job.Attachments.FirstOrDefault(t => t.ObjectUniqueIdentifier == file.ObjectUniqueIdentifier);
                }

                if (current != null)
                {
                    // Only a strictly larger TimeStamp replaces the stored copy; with equal stamps
                    // the current entry stays and hasChanged remains false.
                    if (file.TimeStamp > current.TimeStamp)
                    {
                        // Monitor locks are re-entrant, so this lock on the object already held by
                        // the outer block succeeds on the same thread.
                        lock (Job.AttachmentFilesLock)
                        {
                            Job.Attachments.Remove(current);
                            Job.Attachments.Add(file);
                        }
                        hasChanged = true;
                    }
                }
                else
                {
                    hasChanged = true;
                    lock (Job.AttachmentFilesLock)
                    {
                        Job.Attachments.Add(file);
                    }
                }
                }
            }

            return hasChanged;
        }

        protected override void NotifyMerge(System.Collections.Generic.List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // The callback gets the whole batch with the AttachmentFile type, so the receiver
                // can tell which collection changed; a null callback means nothing is reported.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(AttachmentFile)));
            }
        }

        #endregion
    }
}
