/*
 * Binds an IJob instance through a single BindJob call.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobBinder
    {
        void BindJob(IJob job);
    }
}
