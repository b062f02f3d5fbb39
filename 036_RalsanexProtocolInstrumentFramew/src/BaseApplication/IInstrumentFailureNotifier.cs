/*
 * Registration point for IInstrumentFailureListener objects; the listener interface has matching
 * confirmation callbacks for both calls.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface IInstrumentFailureNotifier
    {
        #region methods
        void Register(IInstrumentFailureListener listener);
        void Unregister(IInstrumentFailureListener listener);
        #endregion methods
    }
}
