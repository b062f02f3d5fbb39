/*
 * Reports through IsAllowedOperation whether an operation is permitted.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IUserOperationValidator
    {
        bool IsAllowedOperation();
    }
}
