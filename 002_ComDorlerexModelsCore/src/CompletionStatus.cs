/*
 * Completion states stored as fixed integers 0 to 4, with NotDone (zero) as the default value.
 */
namespace Com.Dorlerex.Models.Core
{
    public enum CompletionStatus
    {
        NotDone = 0,
        Completed = 1,
        Aborted = 2,
        LiveFiber = 3,
        HardwareError = 4
    }
}
