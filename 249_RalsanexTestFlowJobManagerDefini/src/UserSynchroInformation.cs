/*
 * Settable pair of user id and account that implements IUserSynchroInformation.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class UserSynchroInformation : IUserSynchroInformation
    {
        public string UserId { get; set; }
        public string Account { get; set; }
    }
}
