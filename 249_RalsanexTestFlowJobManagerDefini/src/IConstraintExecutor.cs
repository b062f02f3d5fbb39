/*
 * Runs one constraint check and reports the outcome as a bool.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IConstraintExecutor
    {
        bool Execute();
    }
}
