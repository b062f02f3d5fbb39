/*
 * Turns JSON job entities into predefined comments and keeps the job's PredefinedComments
 * collection in step with received sync data. OnDeserialize builds a comment from the token, Find
 * and OnDelete look entries up by unique identifier, OnMerge adds or replaces one entry, and
 * NotifyMerge reports merged objects through the callback. Each change to the collection is made
 * under Job.PredefinedCommentLock, but the FirstOrDefault lookups that come before those changes
 * run outside the lock.
 */
using System;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;
using Ralsanex.TestFlow.Utility;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class PredefinedCommentDeserializer : JobEntityDeserializer
    {
        public PredefinedCommentDeserializer(Job job)
            : base(job)
        {
        }

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            // Any failure while reading is swallowed and yields null instead of an exception, for
            // example a missing identifier (new Guid(null) throws) or an identifier string that is
            // not a Guid.
            try
            {
                IPredefinedCommentInternal comment = new PredefinedComment();
                comment.ObjectUniqueIdentifier = new Guid((string)jobEntity[Constants.ObjectUniqueIdentifierKey]);
                comment.Category = (string)jobEntity[Constants.CategoryKey];
                comment.Comment = (string)jobEntity[Constants.CommentKey];
                if (requireVersionCompatibility)
                {
                    // With version compatibility required, the category and comment keys are
                    // removed from the token once read; the identifier key stays in place here.
                    jobEntity.RemoveFields(Constants.CategoryKey, Constants.CommentKey);
                }
                return comment;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override ISynchroObject OnDelete(Guid entityId)
        {
            var deletedPreComment = Job.PredefinedComments.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            if (deletedPreComment != null)
            {
                lock (Job.PredefinedCommentLock)
                    Job.PredefinedComments.Remove(deletedPreComment);
            }
            // Returns the removed comment, or null when no entry has that identifier.
            return deletedPreComment;
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            var predefinedComment = Job.PredefinedComments.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
            return predefinedComment;
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            bool isAdded = false;
            var newSyncObject = entity as PredefinedComment;
            if (Job != null && newSyncObject != null)
            {
                IPredefinedComment existingComment = null;
                // Only a JobSync lookup can find an existing entry; for any other received type
                // existingComment stays null and the comment is added as new.
                if (receivedObjectType == ReceivedObjectType.JobSync)
                {
                    existingComment = Job.PredefinedComments.FirstOrDefault(t => t.ObjectUniqueIdentifier == newSyncObject.ObjectUniqueIdentifier);
                }
                // An existing entry is replaced only by a strictly newer TimeStamp; an equal or
                // older one leaves the collection untouched and the method returns false.
                if (existingComment != null)
                {
                    //compare the timestamp to see if we need to replace the existing
                    if (newSyncObject.TimeStamp > existingComment.TimeStamp)
                    {
                        //update
                        lock (Job.PredefinedCommentLock)
                        {
                            // Remove and Add share one locked block, so other code locking on
                            // PredefinedCommentLock never sees the comment absent between the two
                            // steps.
                            Job.PredefinedComments.Remove(existingComment);
                            Job.PredefinedComments.Add(newSyncObject);
                        }
                        isAdded = true;
                    }
                }
                //This is a new object.
                else
                {
                    isAdded = true;
                    //add it
                    lock (Job.PredefinedCommentLock)
                        Job.PredefinedComments.Add(newSyncObject);
                }
            }
            // True when the comment was added or replaced in the collection.
            return isAdded;
        }

        protected override void NotifyMerge(System.Collections.Generic.List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // The callback fires even when syncObjects is empty.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(Job, syncObjects, typeof(PredefinedComment)));
            }
        }
    }
}
