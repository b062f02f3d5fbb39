/*
 * Rebuilds a test's user comment from received JSON and merges it into the job's tests. It also
 * finds a comment by its id and reports the owning Test objects to listeners after a merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

using J = Newtonsoft.Json.Linq;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestUserCommentDeserializer : JobEntityDeserializer
    {
        public TestUserCommentDeserializer(Job job)
            : base(job)
        {
        }

        protected override ISynchroObject OnDeserialize(J.JToken jobEntity, bool requireVersionCompatibility)
        {
            ITestUserCommentInternal item = new TestUserComment();

            // new Guid throws when the token is missing or is not a GUID string, so
            // ObjectUniqueIdentifier and TestId must both be present.
            item.ObjectUniqueIdentifier = new Guid((string)jobEntity["ObjectUniqueIdentifier"]);
            item.PredefinedComment = (string)jobEntity["PredefinedComment"];
            item.Comment = (string)jobEntity["Comment"];
            
            item.TestId = new Guid((string)jobEntity["TestId"]);
            
            var addedByToken = jobEntity["AddedBy"];
            // AddedBy is set only when the token exists and has child values. An absent or empty
            // author leaves it unassigned.
            if (addedByToken != null && addedByToken.HasValues)
            {
                UserBasicInformation userBasicInformation = new UserBasicInformation
                {
                    FirstName = (string)addedByToken["FirstName"],
                    LastName = (string) addedByToken["LastName"],
                    UserId = (string) addedByToken["UserId"],
                }; 
                item.AddedBy = userBasicInformation;
            }

            if (requireVersionCompatibility)
            {
                // Removes the fields copied into item from the token; ObjectUniqueIdentifier is
                // left on it.
                jobEntity.RemoveFields(new[] { "PredefinedComment", "Comment", "AddedBy", "TestId" });
            }

            return item;
        }

        protected override bool OnMerge(ISynchroObject entity, ReceivedObjectType receivedObjectType)
        {
            var tests = this.Job.Tests as Tests;
            // Success means Tests.Merge returned a non-null result for this comment.
            return tests.Merge((ITestUserComment) entity) != null;
        }

        protected override ISynchroObject Find(Guid entityId)
        {
            // Reads i.Comment on every test, skipping tests whose Comment is null.
            var test = this.Job.Tests.FirstOrDefault(i => i.Comment != null && i.Comment.ObjectUniqueIdentifier== entityId);
            if (test != null)
            {
                return test.Comment;
            }

            return null;
        }

        protected override void NotifyMerge(List<ISynchroObject> syncObjects, Action<JobEntityChangeEventArg<ISynchroObject>> actionOnMerge)
        {
            if (actionOnMerge != null)
            {
                // Casting each sync object to ITestUserComment means any other type in the list
                // throws InvalidCastException. All matching tests are reported in one event.
                var workItems = this.Job.Tests.FindAll(i => syncObjects.Any(c => ((ITestUserComment)c).TestId == i.ObjectUniqueIdentifier)).ToList();
                if (workItems.Any())
                {
                    actionOnMerge(new JobEntityChangeEventArg<ISynchroObject>(this.Job, workItems.Cast<ISynchroObject>().ToList(), typeof(Test)));
                }
            }
        }
    }
}
