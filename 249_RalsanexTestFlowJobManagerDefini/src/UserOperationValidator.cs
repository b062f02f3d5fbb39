/*
 * Base for validators that answer whether an operation is allowed, holding the user
 * authentication, the job's users and its author for subclasses.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public abstract class UserOperationValidator : IUserOperationValidator
    {
        protected UserOperationValidator(IUserAuthentication userAuthentication, IEnumerable<IUser> jobUsers,
            IUser jobAuthor)
        {
            UserAuthentication = userAuthentication;
            JobUsers = jobUsers;
            JobAuthor = jobAuthor;
        }
        protected IUserAuthentication UserAuthentication { get; private set; }
        protected IEnumerable<IUser> JobUsers { get; private set; }
        protected IUser JobAuthor { get; private set; }
        /// <summary>
        /// Allows every operation by default; subclasses can override this to decide using the
        /// stored users and author.
        /// </summary>
        public virtual bool IsAllowedOperation()
        {
            return true;
        }

    }
}
