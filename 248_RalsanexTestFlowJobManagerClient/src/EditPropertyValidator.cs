/*
 * Allows editing job properties only to the job's author, comparing user IDs without regard to
 * case. When there is no authentication service, no logged-in user or no known author, editing is
 * allowed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class EditPropertyValidator : UserOperationValidator, IEditPropertyValidator
    {
        public EditPropertyValidator(IUserAuthentication userAuthentication, IEnumerable<IUser> jobUsers, IUser jobAuthor)
            : base(userAuthentication, jobUsers, jobAuthor)
        {
        }

        public override bool IsAllowedOperation()
        {
            if (UserAuthentication == null)
            {
                return true;
            }
            if (UserAuthentication.CurrentLoginUser == null)
            {
                return true;
            }
            if (JobAuthor == null)
            {
                return true;
            }

            // Example: a current user ID of "Abc" and an author ID of "ABC" match, so editing is
            // allowed.
            return UserAuthentication.CurrentLoginUser.UserId.Equals(JobAuthor.UserId, System.StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
