namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Otdr.F200.UI.Configuration;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;

    /// <summary>
    /// <see cref="GeneralSetupPresenter"/> implements <see cref="IGeneralSetupPresenter"/>.
    /// </summary>
    public class GeneralSetupPresenter : IGeneralSetupPresenter
    {
        #region Lock Field
        /// <summary>
        /// Guards only the Dirty event's handler list, so subscribing, unsubscribing and raising
        /// never see a half-updated delegate.
        /// </summary>
        private object syncRoot = new Object();
        #endregion Lock Field

        #region Field
        private IDirtyObserver dirtyObserver;

        private EventHandler dirty;
        private bool isDirty;
        /// <summary>
        /// Kept apart from isDirty because ApplyConfiguration picks its trace manager call by this
        /// flag alone.
        /// </summary>
        private bool isDistanceUnitDirty;

        /// <summary>
        /// Contains the configuration storage, in order to save configuration after an apply is performed.
        /// </summary>
        private ConfigurationStorage configurationStorage;

        private IWorkContext workContext;

        /// <summary>
        /// Contains the view associated with this <see cref="GeneralSetupPresenter"/>, in order to refresh its status.
        /// </summary>
        private IGeneralSetupView view;

        /// <summary>
        /// Contains the service in charge of sending changes on current general configuration to trace manager.
        /// </summary>
        private TraceManager traceManager;

        /// <summary>
        /// Contains the general configuration, to ease calls during function.
        /// </summary>
        private General generalConfig;
        #endregion Field

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralSetupPresenter"/> class.
        /// </summary>
        /// <param name="workContext">The application work context.</param>
        /// <param name="view">The general setup view.</param>
        /// <param name="traceManager">The trace manager.</param>
        [CLSCompliant(false)]
        public GeneralSetupPresenter(IWorkContext workContext, IGeneralSetupView view, TraceManager traceManager)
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

            // The storage is resolved once here; ApplyConfiguration writes to and saves through
            // this same instance.
            this.configurationStorage = this.workContext.Services.GetService<ConfigurationStorage>(Service.Name.ConfigurationStorage);

            // Edits go to a clone, so the stored configuration stays untouched until
            // ApplyConfiguration copies it back. Dropping the presenter without applying discards
            // the edits.
            this.generalConfig = this.configurationStorage.MainConfiguration.General.Clone() as General;

            // Sets the View
            this.view = view;
        }

        #region Property

        /// <summary>
        /// Gets the general configuration.
        /// </summary>
        /// <value>General configuration.</value>
        public General General
        {
            // This is the working copy, not the stored one. ReturnToFactorySettings replaces the
            // instance, so callers should read this again rather than keep the reference.
            get { return this.generalConfig; }
        }

        /// <summary>
        /// Gets or sets the dirty observer.
        /// </summary>
        /// <value>The dirty observer.</value>
        [CLSCompliant(false)]
        public IDirtyObserver DirtyObserver
        {
            get { return this.dirtyObserver; }
            set { this.dirtyObserver = value; }
        }
        #endregion Property

        #region Public Event
        /// <summary>
        /// The event triggered by the SetDirty method.
        /// </summary>
        public event EventHandler Dirty
        {
            add
            {
                lock (this.syncRoot)
                {
                    this.dirty += value;
                }
            }

            remove
            {
                lock (this.syncRoot)
                {
                    this.dirty -= value;
                }
            }
        }
        #endregion Public Event

        #region Method
        /// <summary>
        /// Applies the configuration.
        /// </summary>
        public void ApplyConfiguration()
        {
            // Stores the new values
            this.configurationStorage.MainConfiguration.General = this.generalConfig.Clone() as General;

            // Writes the configuration to storage
            this.configurationStorage.SaveConfiguration();

            //  The distance unit has changed
            if (this.isDistanceUnitDirty)
            {
                // Updates the current trace file.
                this.traceManager.SetDistanceUnit();
            }
            else
            {
                // If the distance unit is not dirty, the threshold can be dirty
                this.traceManager.UpdateTraceFileThresholdStatus();
            }

            // Refresh the configuration on the view
            this.view.SetConfiguration();
            // Both flags are reset after saving, so the next edit raises Dirty again.
            this.ClearDirty();

        }

        /// <summary>
        /// Clears the dirty flag on this view.
        /// </summary>
        public void ClearDirty()
        {
            // Only the local flags are reset; the observer and Dirty subscribers are not notified
            // here.
            this.isDirty = false;
            this.isDistanceUnitDirty = false;
        }

        /// <summary>
        /// Returns the general configuration of the current presenter to the factory settings.
        /// </summary>
        public void ReturnToFactorySettings()
        {
            //  Sets the factory settings
            this.generalConfig = DefaultValue.RevertGeneral();

            // Configures the view to display current config.
            this.view.SetConfiguration();
            // The view is refreshed before the flags are raised, so Dirty handlers see the factory
            // values already displayed.
            this.view.RefreshPage();

            // Sets the dirty flags
            this.SetDirty();
            // The distance unit is flagged as well, so the next apply calls SetDistanceUnit
            // instead of only refreshing thresholds.
            this.SetDistanceUnitDirty();
        }

        /// <summary>
        /// Sets the dirty flag.
        /// </summary>
        public void SetDirty()
        {
            // Dirty is raised once per clean-to-dirty transition. Further edits stay silent until
            // ClearDirty runs.
            if (this.isDirty)
            {
                // Already dirty; do nothing
                return;
            }

            // Indicate that something is dirty
            this.isDirty = true;
            // Apply dirty pattern
            if (this.dirtyObserver != null)
            {
                // The whole page is flagged. The observer cannot tell a general change from a
                // distance unit change.
                this.dirtyObserver.SetDirtyFlag(this.view.ViewIDPage, true);
            }

            // Raises the Dirty event.
            this.OnDirty(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the dirty flag for the distance unit.
        /// </summary>
        public void SetDistanceUnitDirty()
        {
            // This has its own guard, so after SetDirty this still raises Dirty a second time the
            // first time it is called.
            if (this.isDistanceUnitDirty)
            {
                // Already dirty; do nothing
                return;
            }

            // Indicate that something is dirty
            this.isDistanceUnitDirty = true;
            // Apply dirty pattern
            if (this.dirtyObserver != null)
            {
                this.dirtyObserver.SetDirtyFlag(this.view.ViewIDPage, true);
            }

            // Raises the Dirty event.
            this.OnDirty(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the Dirty event.
        /// </summary>
        /// <param name="e">Contains the event args.</param>
        protected void OnDirty(EventArgs e)
        {
            // The delegate is copied under the lock and invoked outside it. A handler can then add
            // or remove handlers without deadlocking, and a removal on another thread cannot null
            // the field between the check and the call.
            EventHandler eventHandler;
            lock (this.syncRoot)
            {
                eventHandler = this.dirty;
            }

            if (eventHandler != null)
            {
                // Raises the event.
                eventHandler(this, e);
            }
        }

        #endregion Method
    }
}
