/*
 * Keeps one MvpManager per workspace view and switches between them as MainApplication's current
 * view changes. LoadModel must run before Attach and Detach, because it creates the
 * ContentProcessor and the per-view dictionary they use. A view change is vetoed when the current
 * manager fails validation. Otherwise the old view's model is updated and its presenters detached
 * before the new view's manager is looked up or created and activated through the processor. The
 * presenter's own Validate and UpdateModel forward to the current manager and succeed when none is
 * active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using View = Ralsanex.Catalog.View;

namespace Ralsanex.Catalog.Cuif
{
    internal class ViewWorkspacePresenter : IPresenter
    {
        /// <summary>
        /// Manager of the active view; null before the first activation and after a successful
        /// deactivation.
        /// </summary>
        private MvpManager currMvp;
        /// <summary>
        /// Managers are cached per view identifier, so returning to a view reuses its manager;
        /// Detach clears each one.
        /// </summary>
        private Dictionary<ContentViewID, MvpManager> mvpByViewID;
        private ContentProcessor processor;
        /// <summary>
        /// Result of the last GetOrCreate; OnMainFormLoad activates its ViewID when activation was
        /// deferred.
        /// </summary>
        private IViewBuilder builder;
        private readonly CuifApplication cuifApplication;

        // Vista previamente desactivada.
        private ContentViewID deactivatedViewID;

        internal ViewWorkspacePresenter(CuifApplication cuifApplication)
        {
            this.cuifApplication = cuifApplication;
        }

        #region IPresenter implementation

        public void LoadModel()
        {
            processor = new ContentProcessor(
                CuifApplication.WorkspaceRoot,
                CuifApplication.PrimaryWorkspaceID,
                cuifApplication.MainForm,
                cuifApplication.MainForm);
            currMvp = null;
            mvpByViewID = new Dictionary<ContentViewID, MvpManager>();
            MainApplication mainApp = MainApplication.Instance;
            if (mainApp.DefaultView != null)
            {
                mainApp.CurrentView = mainApp.DefaultView;
            }
        }

        public void Attach()
        {
            Context.ApplicationService.ApplicationValidating += OnApplicationValidating;
            MainApplication mainApp = MainApplication.Instance;
            mainApp.ViewChanging += OnViewChanging;
            mainApp.ViewChanged += OnViewChanged;
            cuifApplication.MainForm.Load += OnMainFormLoad;
            var webBrowserView = CuifApplication.WorkspaceRoot;
            webBrowserView.ViewActivation.ViewLoaded += OnCuifViewLoaded;
        }

        public void Detach()
        {
            if (currMvp != null)
            {
                currMvp.Clear(false);
            }
            foreach (MvpManager mvp in mvpByViewID.Values)
            {
                mvp.Clear(false);
            }
            Context.ApplicationService.ApplicationValidating -= OnApplicationValidating;
            MainApplication mainApp = MainApplication.Instance;
            mainApp.ViewChanging -= OnViewChanging;
            mainApp.ViewChanged -= OnViewChanged;
            cuifApplication.MainForm.Load -= OnMainFormLoad;
            var webBrowserView = CuifApplication.WorkspaceRoot;
            webBrowserView.ViewActivation.ViewLoaded -= OnCuifViewLoaded;
        }

        public bool Validate()
        {
            return currMvp == null || currMvp.Validate();
        }

        public bool UpdateModel()
        {
            return currMvp == null || currMvp.UpdateModel();
        }

        #endregion

        #region Event handlers

        private void OnMainFormLoad(object sender, EventArgs e)
        {
            // ActivateView skips activation while the main form is hidden, so the view built
            // before the form loaded is activated here; a null builder means no view was chosen
            // yet.
            if (builder != null)
            {
                processor.Activate(builder.ViewID);
            }
        }

        private void OnCuifViewLoaded(object sender, ViewLoadedEventArgs e)
        {
            View view = MainApplication.Instance.CurrentView;
            // Loads triggered while the processor itself is working are ignored. Otherwise,
            // loading a view other than the current one that the current manager contains clears
            // deactivatedViewID.
            if (!processor.IsProcessing)
            {
                string viewID = e.ViewID.ToString();
                if (view != null &&
                    view.ViewId.ToString() != viewID &&
                    currMvp != null &&
                    currMvp.ContainsId(viewID) &&
                    deactivatedViewID != null)
                {
                    deactivatedViewID = null;
                }
            }
            TopicElementState.NotifyIfTopicViewLoaded(
                view,
                e.ViewID);
        }

        private void OnViewChanging(object sender, ChangingEventArgs e)
        {
            if (currMvp != null)
            {
                // Only a failed validation of the current manager vetoes the change; with no
                // manager the change goes ahead.
                e.Cancel = !currMvp.Validate();
            }
        }

        private void OnViewChanged(object sender, ChangedEventArgs e)
        {
            // The new view is activated only if the old view's model update succeeds. On failure
            // currMvp keeps the old manager and the new view stays inactive.
            if (DeactivateView(e.OldValue as View))
            {
                ActivateView(e.NewValue as View);
            }
        }

        private void OnApplicationValidating(object sender, CancelEventArgs e)
        {
            // A failed model update of the current view cancels application validation.
            if (currMvp != null && !currMvp.UpdateModel(true))
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Helper methods

        private void ActivateView(View view)
        {
            if (view != null)
            {
                ContentViewID viewIdentifier = new ContentViewID(view);
                bool builderCreated = false;
                // TryGetValue assigns currMvp directly. A hit means the manager existed and its
                // presenters were detached at deactivation, so they are reattached below. A miss
                // creates and caches a new one.
                if (mvpByViewID.TryGetValue(viewIdentifier, out currMvp))
                {
                    builderCreated = true;
                }
                else
                {
                    currMvp = new MvpManager(cuifApplication.MainForm);
                    mvpByViewID[viewIdentifier] = currMvp;
                }
                builder = processor.GetOrCreate(viewIdentifier, view, currMvp);

                System.Windows.Forms.Form mainForm =
                    Context.Get<IMainFormService>().GetMainForm();
                // While the main form is hidden only the builder is kept, and reattaching
                // presenters for a cached manager is skipped too.
                if (mainForm.Visible)
                {
                    processor.Activate(builder.ViewID);
                    if (builderCreated)
                    {
                        currMvp.AttachPresenters();
                    }
                }
            }
        }

        private bool DeactivateView(View view)
        {
            bool returnValue = true;
            if (view != null && currMvp != null)
            {
                // A failed update leaves currMvp and the presenters untouched and returns false,
                // so OnViewChanged does not activate the next view.
                returnValue = currMvp.UpdateModel(true);
                if (returnValue)
                {
                    currMvp.DetachPresenters();
                    deactivatedViewID = new ContentViewID(view);
                    currMvp = null;
                    TopicElementState.NotifyViewDeactivated();
                }
            }
            return returnValue;
        }

        #endregion
    }
}
