/*
 * Releases the job through a single parameterless ReleaseJob call.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobRelease
    {
        void ReleaseJob();
    }
}
