/*
 * Registration point for ITestReadyListener objects. It adds IsTestChanging, a flag that can be
 * queried, and ConfirmNotUsingTestComplete, which names the confirming listener.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ITestReadyNotifier
    {
        #region methods
        void Register(ITestReadyListener listener);
        void Unregister(ITestReadyListener listener);
        void ConfirmNotUsingTestComplete(ITestReadyListener listener);
        #endregion methods

        #region members
        bool IsTestChanging { get; }
        #endregion members
    }
}
