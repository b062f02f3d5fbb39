/*
 * Declares registration and unregistration of IStartStopObserver instances for start and stop
 * notification.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal interface IStartStopNotificationRegistrer
    {
        void RegisterForNotification(IStartStopObserver observer);
        void UnregisterForNotification(IStartStopObserver observer);
    }
}
