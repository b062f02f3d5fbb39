/*
 * Holds the working copy of the event configuration behind the event setup page and tracks whether
 * it has unsaved edits. The constructor clones the stored Event, and the view edits that clone
 * through the Event property. ApplyConfiguration stores a second clone, saves, and clears the
 * dirty flag. Dirty notification goes both to an optional observer and to Dirty event subscribers.
 */
namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Otdr.F200.UI.Configuration;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;

    public class EventSetupPresenter : IEventSetupPresenter
    {
        private IDirtyObserver dirtyObserver;
        private EventHandler dirty;
        private object syncRoot = new object();
        private bool isDirty;

        private ConfigurationStorage configurationStorage;
        private Event eventConfig;

        private IWorkContext workContext;
        private IEventSetupView view;
        private TraceManager traceManager;

        [CLSCompliant(false)]
        public EventSetupPresenter(IWorkContext workContext, IEventSetupView view, TraceManager traceManager)
        {
            if (workContext == null)
            {
                throw new ArgumentNullException("workContext");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (traceManager == null)
            {
                throw new ArgumentNullException("traceManager");
            }

            this.workContext = workContext;
            this.traceManager = traceManager;

            configurationStorage = workContext.Services.GetService<ConfigurationStorage>(Service.Name.ConfigurationStorage);
            // Cloned so that edits on the page leave the stored configuration untouched until
            // ApplyConfiguration.
            eventConfig          = configurationStorage.MainConfiguration.Event.Clone() as Event;
            this.view             = view;
        }

        public Event Event
        {
            get
            {
                return eventConfig;
            }
        }

        #region IEventSetupViewPresenter Members

        public event EventHandler Dirty
        {
            add
            {
                lock (syncRoot)
                {
                    dirty += value;
                }
            }

            remove
            {
                lock (syncRoot)
                {
                    dirty -= value;
                }
            }
        }

        public void ApplyConfiguration()
        {
            // Stores a fresh clone so later edits to the working copy do not reach the saved
            // configuration.
            configurationStorage.MainConfiguration.Event = eventConfig.Clone() as Event;
            configurationStorage.SaveConfiguration();

            traceManager.UpdateTraceFileThresholdStatus();

            // eventConfig is not replaced here, so the view re-reads the same reference it already
            // holds.
            view.SetConfiguration();

            ClearDirty();
        }

        /// <summary>
        /// Resets only the local flag; the observer and subscribers are not told, and the next
        /// SetDirty notifies again.
        /// </summary>
        public void ClearDirty()
        {
            isDirty = false;
        }

        public void ReturnToFactorySettings()
        {
            // Replaces the working object. The view still holds the old one until
            // SetConfiguration, which is why that call runs before RefreshPage.
            eventConfig = Otdr.F200.UI.Service.DefaultValue.RevertEvent();
            
            view.SetConfiguration();
            view.RefreshPage();

            SetDirty();
        }

        public void SetDirty()
        {
            // Notifies only on the clean-to-dirty transition; repeated edits return here until
            // ClearDirty.
            if (isDirty)
            {
                return;
            }

            isDirty = true;

            if (dirtyObserver != null)
            {
                dirtyObserver.SetDirtyFlag(view.ViewIDPage, true);
            }

            OnDirty(EventArgs.Empty);
        }

        [CLSCompliant(false)]
        public IDirtyObserver DirtyObserver
        {
            get
            {
                return dirtyObserver;
            }

            set
            {
                dirtyObserver = value;
            }
        }

        #endregion

        /// <summary>
        /// The handler list is copied under the lock and invoked outside it, so handlers run
        /// without holding syncRoot and can add or remove handlers themselves.
        /// </summary>
        protected void OnDirty(EventArgs e)
        {
            EventHandler handler;

            lock (syncRoot)
            {
                handler = dirty;
            }

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
