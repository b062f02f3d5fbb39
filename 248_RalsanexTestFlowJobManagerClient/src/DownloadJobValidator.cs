/*
 * Download permission check that refuses only when an authentication service exists but no user is
 * logged in. With no service at all, or with any logged-in user, download is allowed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class DownloadJobValidator : UserOperationValidator, IDownloadJobValidator
    {
        public DownloadJobValidator(IUserAuthentication userAuthentication, IEnumerable<IUser> jobUsers, IUser jobAuthor)
            : base(userAuthentication, jobUsers, jobAuthor)
        {
        }

        public override bool IsAllowedOperation()
        {
            if (UserAuthentication != null)
            {
                if (UserAuthentication.CurrentLoginUser == null)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
