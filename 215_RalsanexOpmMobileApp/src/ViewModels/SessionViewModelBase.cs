/*
 * Base class for view models that depend on the connected device. Session reads the session
 * manager's current session on every access. Hub messages for a session opening and for one
 * closing both lead to OnSessionChanged, which raises a change notification for Session.
 */
using Easy.MessageHub;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;

namespace Ralsanex.Opm.MobileApp.ViewModels
{
    public abstract class SessionViewModelBase : ViewModelBase
    {
        private readonly ISessionManager _manager;
        public IDeviceSession Session => _manager.CurrentSession;

        protected SessionViewModelBase(ISessionManager manager, IMessageHub hub) : base(hub)
        {
            _manager = manager;

            Subscribe<DeviceSessionOpened>(OnDeviceSessionOpened);
            Subscribe<DeviceSessionClosed>(OnDeviceSessionClosed);
        }

        private void OnDeviceSessionOpened(DeviceSessionOpened e)
        {
            OnSessionChanged();
        }

        private void OnDeviceSessionClosed(DeviceSessionClosed e)
        {
            OnSessionChanged();
        }

        /// <summary>
        /// Overrides should call this base method so that bindings to Session still refresh.
        /// </summary>
        protected virtual void OnSessionChanged()
        {
            OnPropertyChanged(nameof(Session));
        }
    }
}
