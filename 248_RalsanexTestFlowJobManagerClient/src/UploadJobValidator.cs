/*
 * Upload permission check that refuses only when an authentication service exists but nobody is
 * logged in, and allows it otherwise. When a service is given, the constructor subscribes to its
 * TokenRefreshed event, so the service keeps a reference to this validator while subscribed.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class UploadJobValidator : UserOperationValidator, IUploadJobValidator
    {
        public UploadJobValidator(IUserAuthentication userAuthentication, IEnumerable<IUser> jobUsers, IUser jobAuthor)
            : base(userAuthentication, jobUsers, jobAuthor)
        {
            // With no authentication service there is no event to subscribe to.
            if (UserAuthentication != null)
            {
                UserAuthentication.TokenRefreshed += UserAuthentication_TokenRefreshed;
            }
        }

        /// <summary>
        /// Example: a service with a null CurrentLoginUser gives false; no service, or any
        /// logged-in user, gives true.
        /// </summary>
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

        private void UserAuthentication_TokenRefreshed(object sender, EventArgs e)
        {
        }
    }
}
