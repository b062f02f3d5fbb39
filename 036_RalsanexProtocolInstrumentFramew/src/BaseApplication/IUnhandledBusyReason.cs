/*
 * A busy reason that also wraps another IBusyReason, exposed as UnhandledReason.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface IUnhandledBusyReason : IBusyReason
    {
        #region properties

        IBusyReason UnhandledReason { get; }

        #endregion properties
    }
}
