/*
 * Decides whether synchronization may run by combining token cancellation, a caller-set Active
 * flag, the service's Online state and a chosen SynchroLevel. Each input change (setters, the
 * token callback, or the service's online-property notification) calls Refresh. Refresh recomputes
 * CanSync and CanSyncForever and raises Changed at most once per call.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using Ralsanex.Mvvm;
    using Ralsanex.TestFlow.JobManager.Definitions;
    using Ralsanex.TestFlow.Utility.Network;
    using System;
    using System.ComponentModel;
    using System.Threading;

    internal partial class SyncControl : ISyncControl, IDisposable
    {
        #region Fields

        private readonly SynchronizationService _synchronizationService;
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private bool _disposed;
        private bool _cancelled;
        private bool _active;
        private SynchroLevel _syncLevel;

        #endregion(Fields)

        #region Ctor

        public SyncControl(
            SynchronizationService synchronizationService,
            CancellationToken cancellationToken)
        {
            _synchronizationService = synchronizationService;
            _cancellationToken = cancellationToken;
            // The fields are assigned first because Register runs the callback at once on an
            // already-cancelled token, and Refresh then reads the service.
            _cancellationTokenRegistration = _cancellationToken.Register(CancellationCallback);
            ((NotifierObject)_synchronizationService).PropertyChanged += _synchronizationService_PropertyChanged;
        }

        #endregion(Ctor)

        #region ISyncControl

        public SynchroLevel SynchroLevel
        {
            get => _syncLevel;
            set
            {
                _syncLevel = value;
                Refresh();
            }
        }

        public bool CanSync { get; private set; }

        public bool CanSyncForever { get; private set; }

        public bool IsCancelled
        {
            get => _cancelled;
            private set
            {
                // The value is ignored and true is stored, so once the token fires the control
                // stays cancelled.
                _cancelled = true;
                Refresh();
            }
        }

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                Refresh();
            }
        }

        #endregion(ISyncControl)

        #region Events

        public event Action Changed;

        private void _synchronizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SynchronizationService.PropertyOnline)
            {
                Refresh();
            }
        }

        #endregion(Events)

        #region Methods

        private void CancellationCallback()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// Evaluate our outputs
        /// </summary>
        private void Refresh()
        {
            // With SyncForever, Active true, Online true and not cancelled, canSync is true, so
            // both flags flip from false to true. If Online later drops, both flip back.
            var canSync = !_cancelled && _active && _synchronizationService.Online;
            var raiseEvent = false;
            // The flags differ from canSync here, so toggling gives canSync. While the level is
            // DoNotSync, CanSync keeps its last value.
            if (CanSync != canSync && _syncLevel != SynchroLevel.DoNotSync)
            {
                CanSync = !CanSync;
                raiseEvent = true;
            }

            if (CanSyncForever != canSync && _syncLevel == SynchroLevel.SyncForever)
            {
                CanSyncForever = !CanSyncForever;
                raiseEvent = true;
            }

            // A single Changed event covers one or both flags changing.
            if (raiseEvent)
            {
                RaiseChangedEvent();
            }
        }

        private void RaiseChangedEvent()
        {
            Changed?.Invoke();
        }
        #endregion(Methods)
    }
}
