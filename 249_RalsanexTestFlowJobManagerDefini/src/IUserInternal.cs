/*
 * Internal user with a settable tenant and tokens, plus a server session id that the public
 * interface lacks.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IUserInternal : IUser, IUserBasicInformationInternal
    {
        new ITenant Tenant { get; set; }

        new string ServerSessionToken { set; }
 
        new string IAMToken { set; }

        string ServerSessionId { get; set; }

    }
}
