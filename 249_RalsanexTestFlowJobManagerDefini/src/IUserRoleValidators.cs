/*
 * Groups the authentication source with validators for uploading and downloading jobs and for job
 * and test operations. SetJobUsers takes the job's users and its author.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains the users and user role.
    /// </summary>
    public interface IUserRoleValidators
    {
        IUserAuthentication  UserAuthentication { get; }
        IUploadJobValidator UploadJobValidator { get; }
        IDownloadJobValidator DownloadJobValidator { get; }
        IJobOperationsValidator JobOperationsValidator { get; }
        ITestOperationsValidator TestOperationsValidator { get; }
        void SetJobUsers(IEnumerable<IUser> jobUsers, IUser jobAuthor);
    }
}
