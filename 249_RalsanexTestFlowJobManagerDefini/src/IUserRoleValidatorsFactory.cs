using System.Collections.Generic;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface  creates a user role validator.
    /// </summary>
    public interface IUserRoleValidatorsFactory
    {
        /// <summary>
        /// Builds validators for one job from its users and the logged-in session.
        /// </summary>
        IUserRoleValidators CreateUserRoleValidator(
            IUserAuthentication userAuthentication,
            IList<IUser> jobUsers);
    }
}
