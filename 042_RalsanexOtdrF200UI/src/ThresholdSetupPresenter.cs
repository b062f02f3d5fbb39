/*
 * Lets the threshold setup page edit a working copy of the stored threshold configuration and
 * tracks whether it has unsaved changes. Edits go to the clone taken in the constructor. Only
 * ApplyConfiguration writes them back, saves them, refreshes threshold status and the view, and
 * clears the dirty state. SetDirty reports the first change to the dirty observer and through the
 * Dirty event; later calls stay silent until ClearDirty.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    public class ThresholdSetupPresenter : IThresholdSetupPresenter
    {
        #region Fields

        private object syncRoot = new object();

        private IDirtyObserver dirtyObserver;
        private EventHandler dirty;
        private bool isDirty;
        private Configuration.Threshold thresholdConfiguration;
        private TraceManager traceManager;
        private IThresholdSetupView view;
        private IWorkContext workContext;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public ThresholdSetupPresenter(
            IWorkContext workContext,
            IThresholdSetupView view,
            TraceManager traceManager)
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
            // The clone keeps edits out of the stored configuration until ApplyConfiguration runs.
            thresholdConfiguration = workContext.Services.GetService<ConfigurationStorage>(Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage)
                .MainConfiguration.Threshold.Clone() as Ralsanex.Otdr.F200.UI.Configuration.Threshold;
            this.view = view;
            this.traceManager = traceManager;
        }

        #endregion

        #region Public events

        /// <summary>
        /// Add and remove lock syncRoot, so subscription changes do not overlap with OnDirty taking
        /// its copy of the delegate.
        /// </summary>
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

        #endregion

        #region Public properties

        public Configuration.Threshold ThresholdConfiguration
        {
            get
            {
                // Returns the working copy itself rather than a clone, so changes made through it
                // are edits to be applied.
                return thresholdConfiguration;
            }
        }

        #endregion

        #region Public methods

        public void ApplyConfiguration()
        {
            ConfigurationStorage configurationStorage = workContext.Services.GetService<ConfigurationStorage>(Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage);
            // Storing a clone keeps later edits to the working copy out of the stored
            // configuration until the next apply.
            configurationStorage.MainConfiguration.Threshold = thresholdConfiguration.Clone() as Configuration.Threshold;
            configurationStorage.SaveConfiguration();

            // Trace file threshold status is recomputed after saving, so it reflects the new
            // thresholds.
            traceManager.UpdateTraceFileThresholdStatus();
            view.SetConfiguration();
            view.RefreshPage();

            // Clearing the flag does not notify the dirty observer or raise Dirty.
            ClearDirty();
        }

        public void ClearDirty()
        {
            isDirty = false;
        }

        public void ReturnToFactorySettings()
        {
            // The defaults replace only the working copy and are not saved. The page is marked
            // dirty because they still need to be applied.
            thresholdConfiguration = DefaultValue.RevertThreshold();
            view.SetConfiguration();
            view.RefreshPage();

            SetDirty();
        }

        public void SetDirty()
        {
            // Only the change from clean to dirty is reported.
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

        #region Protected methods

        protected void OnDirty(EventArgs e)
        {
            EventHandler handler;

            lock (syncRoot)
            {
                // The delegate is copied under the lock and invoked outside it, so handlers run
                // without syncRoot held.
                handler = dirty;
            }

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

    }
}
