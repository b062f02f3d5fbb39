/*
 * Turns a JSON token into a UserComment and merges it into the owning job's comment list under the
 * job's UserCommentLock, then reports merged comments in a single change event.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Definitions;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Defines the class for UserCommentDeserializer
    /// </summary>
    /// <seealso cref="Ralsanex.TestFlow.JobManager.Client.JobEntityDeserializer" />
    internal class UserCommentDeserializer : JobEntityDeserializer
    {
        public UserCommentDeserializer(Job job)
            : base(job)
        {
        }

        protected override ISynchroObject OnDeserialize(JToken jobEntity, bool requireVersionCompatibility)
        {
            // new Guid(string) throws when ObjectUniqueIdentifier is missing or is not a valid
            // GUID string.
            IUserCommentInternal userComment = new UserComment();
            ((ISynchroObjectInternal)userComment).ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            userComment.PredefinedComment = (string)jobEntity["PredefinedComment"];
            userComment.Comment = (string)jobEntity["Comment"];
            JToken jToken = jobEntity["AddedBy"];
            // AddedBy stays unset when the field is absent or has no child values, such as an
            // empty object.
            if (jToken != null && jToken.HasValues)
            {
                UserBasicInformation addedBy = new UserBasicInformation
                {
                    FirstName = (string)jToken["FirstName"],
                    LastName = (string)jToken["LastName"],
                    UserId = (string)jToken["UserId"]
                };
                userComment.AddedBy = addedBy;
            }

            if (requireVersionCompatibility)
            {
                // RemoveFields is called with the three fields read above, and only after they
                // have been read.
                jobEntity.RemoveFields("PredefinedComment", "Comment", "AddedBy");
            }

            return userComment;
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            // Looks the comment up by identifier, whereas OnMerge does not.
            return this.Job.Comments.FirstOrDefault(t => t.ObjectUniqueIdentifier == entityId);
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            bool hasMerged = false;
            UserComment syncObject = entity as UserComment;
            // Returns false when Job is null or the entity is not a UserComment.
            if (this.Job != null && syncObject != null)
            {
                // Compares only against the job's first comment, not by identifier. For example,
                // an existing 10:00 comment and an incoming 10:05 one give a replace and true,
                // while an equal or earlier timestamp leaves the list unchanged and gives false.
                IUserComment jobUserComment = this.Job.Comments.FirstOrDefault();

                if (jobUserComment != null)
                {
                    if (syncObject.TimeStamp > jobUserComment.TimeStamp)
                    {
                        lock (this.Job.UserCommentLock)
                        {
                            this.Job.Comments.Remove(jobUserComment);
                            this.Job.Comments.Add(syncObject);
                        }
                        hasMerged = true;
                    }   
                }
                else
                {
                    // With no comments yet, the incoming one is added whatever its timestamp.
                    hasMerged = true;
                    lock (this.Job.UserCommentLock)
                    {
                        this.Job.Comments.Add(syncObject);    
                    }
                    
                }
            }
            return hasMerged;
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // One event covers the whole list, tagged with UserComment as the entity type.
                actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(this.Job, syncObjects,typeof(UserComment)));
            }
        }
    }
}
