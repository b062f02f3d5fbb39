/*
 * Adds a test identifier to a user comment; a copy for synchronization is a new TestUserComment
 * with that identifier plus the comment text, predefined comment, state, timestamp, version fields
 * and author.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class TestUserComment : UserComment, ITestUserCommentInternal
    {
        public Guid TestId { get; set; }

        protected override ISynchroObject OnCopyForSync()
        {
            return new TestUserComment()
            {
                TestId = TestId,
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                Comment = Comment,
                PredefinedComment = PredefinedComment,
                State = State,
                TimeStamp = TimeStamp,
                VersionInCompatibleFields = VersionInCompatibleFields,
                AddedBy = AddedBy
            };
        }
    }
}
