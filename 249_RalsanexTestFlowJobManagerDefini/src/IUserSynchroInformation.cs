namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface gets the user ID and Account of the user
    /// </summary>
    public interface IUserSynchroInformation
    {
        /// <summary>
        /// This method returns the UserId of the user.
        /// </summary>
        string UserId { get; set; }
        /// <summary>
        /// This Method returns the account of the user.
        /// </summary>
        string Account { get; set; }
    }
}
