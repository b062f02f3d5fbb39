using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// This object would exist for the current login session.
    /// </summary>
    internal sealed class UserManagement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="user">User object</param>
        public UserManagement(IUser user)
        {
            this.CurrentUser = user;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userRoleValidators">UserRoleValidators instance</param>
        public UserManagement(IUserRoleValidators userRoleValidators)
        {
            // Reads the current login user now; a later login or logout does not update it.
            this.CurrentUser = userRoleValidators.UserAuthentication.CurrentLoginUser;
            this.UserRoleValidators = userRoleValidators;
        }

        public IUser CurrentUser { get; private set; }

        public IUserRoleValidators UserRoleValidators { get; private set; }
    }
}
