/*
 * Declares paired begin and end calls, each taking an IBusyReason, to bracket busy periods.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    internal interface IBusyStateController
    {
        void BeginBusy(IBusyReason reason);
        void EndBusy(IBusyReason reason);
    }
}
