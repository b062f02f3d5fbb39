using Newtonsoft.Json;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface contains all the user information.
    /// </summary>
    public interface IUser : IUserBasicInformation, ISynchroObject
    {
        /// <summary>
        /// This is used to get the tenant.
        /// </summary>
        [JsonIgnore]
        ITenant Tenant { get; }

        /// <summary>
        /// This is used to get the server session token.
        /// </summary>
        [JsonIgnore]
        string ServerSessionToken { get; }

        /// <summary>
        /// This is used to get the token.
        /// </summary>
        [JsonIgnore]
        string IAMToken { get; }
    }
}
