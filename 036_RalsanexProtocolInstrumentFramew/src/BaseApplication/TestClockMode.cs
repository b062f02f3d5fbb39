/*
 * Clock modes written through ITestOperationCtrl.ClockMode; implicit values run Internal 0 to
 * Backplane 3.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum TestClockMode
    {
        Internal,
        External,
        LoopTimed,
        Backplane

    }
}
