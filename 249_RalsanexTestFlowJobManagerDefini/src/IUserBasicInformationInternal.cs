/*
 * Lets internal code set the user id and the first and last names.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IUserBasicInformationInternal : IUserBasicInformation
    {
        new string UserId { set; }

        new string FirstName { set; }

        new string LastName { set; }
    }
}
