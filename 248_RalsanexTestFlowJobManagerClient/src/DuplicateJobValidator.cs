/*
 * Permission check for duplicating a job. It allows the operation for every caller and ignores the
 * authentication, job users and author it passes to its base.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class DuplicateJobValidator : UserOperationValidator, IDuplicateJobValidator
    {
        public DuplicateJobValidator(IUserAuthentication userAuthentication, IEnumerable<IUser> jobUsers, IUser jobAuthor)
            : base(userAuthentication, jobUsers, jobAuthor)
        {
        }

        /// <summary>
        /// Always true, whoever is logged in.
        /// </summary>
        public override bool IsAllowedOperation()
        {
            return true;
        }
    }
}
