namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface returns userid, first name and last name of the user.
    /// </summary>
    public interface IUserBasicInformation
    {
        /// <summary>
        /// Minimal user identity shared by users and comment authors.
        /// </summary>
        string UserId { get; }

        string FirstName { get; }

        string LastName { get; }
    }
}
