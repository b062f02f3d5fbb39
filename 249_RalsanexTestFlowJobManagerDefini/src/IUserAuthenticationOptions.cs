/*
 * Holds the IAM and TestFlow server addresses and a path used for user authentication.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IUserAuthenticationOptions
    {
        string IAMServerAddress { get; set; }

        string TestFlowServerAddress { get; set; }
        
        string Path { get; set; }
    }
}
