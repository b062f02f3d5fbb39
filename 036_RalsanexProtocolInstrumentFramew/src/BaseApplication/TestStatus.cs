/*
 * Status held in ITestActivation.TestStatus; Idle is 0, so default(TestStatus) is Idle.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum TestStatus
    {
        Idle,
        Completed,
        InProgress,
        Aborted
    }
}
