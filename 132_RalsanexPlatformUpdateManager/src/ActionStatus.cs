/*
 * Three outcomes an operation can report: succeeded, aborted or failed.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum ActionStatus
    {
        OperationSuccessfull,
        OperationAborted,
        OperationFailed
    }

}
