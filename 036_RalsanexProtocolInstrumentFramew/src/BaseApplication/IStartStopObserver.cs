/*
 * Observer with two callbacks, one for a confirmed start and one for a confirmed stop.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface IStartStopObserver
    {
        #region methods
        void StartConfirmed();
        void StopConfirmed();
        #endregion methods
    }
}
