/*
 * Builds the role validators for a job from the login service and the job's users; the factory
 * just wraps the constructor. The download validator is made once, with the given users and no
 * author. The upload, job and test operation validators come from SetJobUsers, which the
 * constructor calls only for a non-null list.
 */
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{

  public class UserRoleValidatorsFactory : IUserRoleValidatorsFactory
  {
    public IUserRoleValidators CreateUserRoleValidator(IUserAuthentication userAuthentication, IList<IUser> jobUsers)
    {
      return new UserRoleValidators(userAuthentication, jobUsers);
    }
  }

  internal class UserRoleValidators : IUserRoleValidators
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="userAuthentication"></param>
    public UserRoleValidators(IUserAuthentication userAuthentication, IList<IUser> jobUsers)
    {
      this.UserAuthentication = userAuthentication;
      DownloadJobValidator = new DownloadJobValidator(UserAuthentication, jobUsers, null);
      if (jobUsers != null)
      {
        SetJobUsers(jobUsers, null);
      }

    }

    public IUserAuthentication UserAuthentication { get; private set; }

    public IUploadJobValidator UploadJobValidator { get; private set; }

    public IDownloadJobValidator DownloadJobValidator { get; private set; }

    public IJobOperationsValidator JobOperationsValidator { get; private set; }

    public ITestOperationsValidator TestOperationsValidator { get; private set; }

    /// <summary>
    /// Copies the users into one new list shared by the three validators and replaces them; the
    /// download validator is not rebuilt, and a null sequence makes ToList throw.
    /// </summary>
    public void SetJobUsers(IEnumerable<IUser> jobUsers, IUser jobAuthor)
    {
      var jobusersList = jobUsers.ToList();
      UploadJobValidator = new UploadJobValidator(UserAuthentication, jobusersList, jobAuthor);
      JobOperationsValidator = new JobOperationsValidator(UserAuthentication, jobusersList, jobAuthor);
      TestOperationsValidator = new TestOperationsValidator(UserAuthentication, jobusersList, jobAuthor);
    }
  }
}
