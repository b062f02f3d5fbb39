/*
 * Registration point for ISuspendResumeListener objects, with the same Register/Unregister shape
 * as the instrument failure notifier.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface ISuspendResumeNotifier
    {
        #region methods
        void Register(ISuspendResumeListener listener);
        void Unregister(ISuspendResumeListener listener);
        #endregion methods
    }
}
