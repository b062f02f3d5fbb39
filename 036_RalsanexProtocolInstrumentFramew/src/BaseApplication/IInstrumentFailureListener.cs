/*
 * Callback contract a listener implements to learn of its registration, its unregistration and
 * each reported instrument failure reason.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface IInstrumentFailureListener
    {
        #region methods
        void RegistrationConfirmation();
        void UnregistrationConfirmation();
        void Notify(InstrumentFailureReason failureReason);
        #endregion methods
    }
}
