/*
 * Groups the permission checks for creating, deleting and commenting on tests, all built from one
 * authentication service, job user list and author. Each of the three validators allows its
 * operation unconditionally, so these checks never refuse.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class TestOperationsValidator : ITestOperationsValidator
    {
        public TestOperationsValidator(IUserAuthentication userAuthentication, IList<IUser> jobUsers, IUser jobAuthor)
        {
            CreateTestValidator = new CreateTestValidator(userAuthentication, jobUsers, jobAuthor);
            DeleteTestValidator = new DeleteTestValidator(userAuthentication, jobUsers, jobAuthor);
            TestCommentValidator = new TestCommentValidator(userAuthentication, jobUsers, jobAuthor);
        }

        public ICreateTestValidator CreateTestValidator { get; private set; }

        public IDeleteTestValidator DeleteTestValidator { get; private set; }

        public ITestCommentValidator TestCommentValidator { get; private set; }
    }
}
