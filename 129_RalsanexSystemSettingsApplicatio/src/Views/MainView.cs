using System;

using Ralsanex.Cfw;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

using System.Windows.Forms;
using Ralsanex.SystemSettingsApplication.Presenters;
using System.Security.Principal;
using System.ServiceProcess;
using System.DirectoryServices;

namespace Ralsanex.SystemSettingsApplication.Views
{
    /// <summary>
    /// Main window view that routes page requests to presenters and keeps track of which settings
    /// page is active, so a page with unsaved changes can hold the user there.
    /// </summary>
    public class MainView : UIView
    {
        public const string ViewId = "__Ralsanex.SystemSettingsApplication.MainView";

        #region page ids

        /// <summary>
        /// These ids double as the page folder's selected index, so their values must match the
        /// order of the pages in the folder.
        /// </summary>
        public const int DISPLAY_AND_SOUND_PAGE_ID = 0;
        public const int AUTOMATIC_LOGON_PAGE_ID = 1;
        public const int STARTUP_APPLICATIONS_PAGE_ID = 2;
        public const int REMOTE_SESSION_PAGE_ID = 3;

        #endregion
        #region Events

        private event EventHandler<UIEventArgs> displayAndSoundRequested;
        private event EventHandler<UIEventArgs> displayAndSoundCompleted;
        private event EventHandler<UIEventArgs> automaticLogonRequested;
        private event EventHandler<UIEventArgs> automaticLogonCompleted;
        private event EventHandler<UIEventArgs> startupApplicationsRequested;
        private event EventHandler<UIEventArgs> startupApplicationsCompleted;
        private event EventHandler<UIEventArgs> remoteSessionRequested;
        private event EventHandler<UIEventArgs> remoteSessionCompleted;
        private event EventHandler<UIEventArgs> aboutRequested;
        private event EventHandler<UIEventArgs> aboutCompleted;
        private event EventHandler<UIEventArgs> applicationClosing;
        private event EventHandler<UIEventArgs> applicationClosingRequested;
        // pass Window Messages to render
        private event EventHandler<UIEventArgs> directShowEvent;

        #endregion
        /// <summary>
        /// Holds the id of the currently active page; only ActivateView updates it, and both the
        /// page change check and the closing check read it.
        /// </summary>
        public int m_PageId;   
        #region Constructor

        public MainView(Form mainForm)
            : base(MainView.ViewId, new ControlUIWindow(mainForm))
        {
        }

        #endregion
        #region Static Methods

        public static MainView Get(IWorkContext workContext)
        {
            return UIView.FindView((IContext)workContext, MainView.ViewId) as MainView;
        }

        public static MainView Get(IContext context)
        {
            return UIView.FindView(context, MainView.ViewId) as MainView;
        }

        #endregion
        #region Public Event Definition

        public event EventHandler<UIEventArgs> DisplayAndSoundRequested
        {
            add
            {
                this.displayAndSoundRequested += value;
            }
            remove
            {
                this.displayAndSoundRequested -= value;
            }
        }
        public event EventHandler<UIEventArgs> AutomaticLogonRequested
        {
            add
            {
                this.automaticLogonRequested += value;
            }
            remove
            {
                this.automaticLogonRequested -= value;
            }
        }
        public event EventHandler<UIEventArgs> StartupApplicationsRequested
        {
            add
            {
                this.startupApplicationsRequested += value;
            }
            remove
            {
                this.startupApplicationsRequested -= value;
            }
        }
        public event EventHandler<UIEventArgs> RemoteSessionRequested
        {
            add
            {
                this.remoteSessionRequested += value;
            }
            remove
            {
                this.remoteSessionRequested -= value;
            }
        }
        public event EventHandler<UIEventArgs> AboutRequested
        {
            add
            {
                this.aboutRequested += value;
            }
            remove
            {
                this.aboutRequested -= value;
            }
        }
        public event EventHandler<UIEventArgs> AboutCompleted
        {
            add
            {
                this.aboutCompleted += value;
            }
            remove
            {
                this.aboutCompleted -= value;
            }
        }
        public event EventHandler<UIEventArgs> ApplicationClosing
        {
            add
            {
                this.applicationClosing += value;
            }
            remove
            {
                this.applicationClosing -= value;
            }
        }
        public event EventHandler<UIEventArgs> ApplicationClosingRequested
        {
            add
            {
                this.applicationClosingRequested += value;
            }
            remove
            {
                this.applicationClosingRequested -= value;
            }
        }
        #endregion
        #region Public Event Activation Methods

        /// <summary>
        /// With subscribers, the request goes through the unsaved changes check using the
        /// delegate's Target as the presenter; with none, the page opens directly. The same pattern
        /// applies to the other page requests.
        /// </summary>
        public void FireDisplayAndSoundRequested(UIManager manager, IContext context, object sender)
        {
            if (this.displayAndSoundRequested != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.displayAndSoundRequested(sender, e);

                // Target is the object of the last handler added, so the check assumes that
                // handler belongs to the presenter of the current page.
                this.ProcessViewChange(context, LastTarget(this.displayAndSoundRequested), DISPLAY_AND_SOUND_PAGE_ID);
                return;
            }
            this.ActivateView(context, DISPLAY_AND_SOUND_PAGE_ID);
        }
        public void FireDisplayAndSoundCompleted(UIManager manager, IContext context, object sender)
        {
            if (this.displayAndSoundCompleted != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.displayAndSoundCompleted(sender, e);
            }
        }
        public void FireAutomaticLogonRequested(UIManager manager, IContext context, object sender)
        {
            if (this.automaticLogonRequested != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.automaticLogonRequested(sender, e);

                this.ProcessViewChange(context, LastTarget(this.automaticLogonRequested), AUTOMATIC_LOGON_PAGE_ID);
                return;
            }
            this.ActivateView(context, AUTOMATIC_LOGON_PAGE_ID);
        }
        public void FireAutomaticLogonCompleted(UIManager manager, IContext context, object sender)
        {
            if (this.automaticLogonCompleted != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.automaticLogonCompleted(sender, e);
            }
        }
        public void FireStartupApplicationsRequested(UIManager manager, IContext context, object sender)
        {
            if (this.startupApplicationsRequested != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.startupApplicationsRequested(sender, e);

                this.ProcessViewChange(context, LastTarget(this.startupApplicationsRequested), STARTUP_APPLICATIONS_PAGE_ID);
                return;
            }
            this.ActivateView(context, STARTUP_APPLICATIONS_PAGE_ID);
        }
        public void FireStartupApplicationsCompleted(UIManager manager, IContext context, object sender)
        {
            if (this.startupApplicationsCompleted != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.startupApplicationsCompleted(sender, e);
            }
        }
        public void FireRemoteSessionRequested(UIManager manager, IContext context, object sender)
        {
            if (this.remoteSessionRequested != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.remoteSessionRequested(sender, e);

                this.ProcessViewChange(context, LastTarget(this.remoteSessionRequested), REMOTE_SESSION_PAGE_ID);
                return;
            }
            this.ActivateView(context, REMOTE_SESSION_PAGE_ID);
        }
        public void FireRemoteSessionCompleted(UIManager manager, IContext context, object sender)
        {
            if (this.remoteSessionCompleted != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.remoteSessionCompleted(sender, e);
            }
        }
        public void FireDirectShowEvent(UIManager manager, IContext context, Message message, object sender)
        {
            if (this.directShowEvent != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager, message);

                this.directShowEvent(sender, e);
            }
        }
        public void FireAboutRequested(UIManager manager, IContext context, object sender)
        {
            if (this.aboutRequested != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.aboutRequested(sender, e);
            }
        }
        public void FireAboutCompleted(UIManager manager, IContext context, object sender)
        {
            if (this.aboutCompleted != null)
            {
                UIEventArgs e = new UIEventArgs(context, this.Window, this, manager);

                this.aboutCompleted(sender, e);
            }
        }
        /// <summary>
        /// Returns false to cancel closing when the automatic logon page is active with unsaved
        /// values; in every other case it returns true, including when nobody subscribes.
        /// </summary>
        public bool FireApplicationClosing(UIManager manager, IContext context, object sender)
        {
            if(this.applicationClosingRequested != null)
            {
                var uIEventArgs = new UIEventArgs(context, this.Window, this, manager);

                // Handlers run before the check, so they can save or discard values and change the
                // outcome.
                this.applicationClosingRequested(sender, uIEventArgs);

                var workContext = (IWorkContext)context;
                var currentPageId = this.m_PageId;

                switch(currentPageId)
                {
                    case AUTOMATIC_LOGON_PAGE_ID:
                        // The cast throws InvalidCastException if the last subscribed handler is
                        // not an AutomaticLogonPresenter; unlike ProcessViewChange, this path does
                        // not catch the exception.
                        var automaticLogonPresenter = (AutomaticLogonPresenter)LastTarget(this.applicationClosingRequested);

                        // This code checks unsaved changes for auto logon and reactivates UI if it has unsaved data.
                        if(automaticLogonPresenter.UnsavedValues)
                        {                            
                            return false;
                        }
                        break;
                }
            }
                       
            return true;
        }
        #endregion
        #region Protected and Private Methods

        /// <summary>
        /// The object of the last handler added, which .NET gives as the event's Target (Mono gives
        /// null for an event with several handlers).
        /// </summary>
        private static object LastTarget(Delegate handlers)
        {
            Delegate[] list = handlers.GetInvocationList();
            return list[list.Length - 1].Target;
        }

        /// <summary>
        /// Loads the view for the page and selects the matching folder tab. Unknown ids fall back
        /// to display and sound for loading and selection, but the raw id is still stored in
        /// m_PageId.
        /// </summary>
        private void ActivateView(IContext context, int pageId) 
        {
            IWorkContext workContext = (IWorkContext)context;

            switch (pageId)
            {
                case AUTOMATIC_LOGON_PAGE_ID:
                    workContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ViewActivation.LoadView(new ViewID(typeof(AutomaticLogonView), 1));
                    workContext.Services.GetService<IPageFolderItemService>().SelectedIndex = AUTOMATIC_LOGON_PAGE_ID;
                    break;

                case STARTUP_APPLICATIONS_PAGE_ID:
                    workContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ViewActivation.LoadView(new ViewID(typeof(StartupApplicationsView), 1));
                    workContext.Services.GetService<IPageFolderItemService>().SelectedIndex = STARTUP_APPLICATIONS_PAGE_ID;
                    break;

                case REMOTE_SESSION_PAGE_ID:
                    workContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ViewActivation.LoadView(new ViewID(typeof(RemoteSessionView), 1));
                    workContext.Services.GetService<IPageFolderItemService>().SelectedIndex = REMOTE_SESSION_PAGE_ID;
                    break;

                case DISPLAY_AND_SOUND_PAGE_ID:
                default:
                    workContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ViewActivation.LoadView(new ViewID(typeof(DisplayAndSoundView), 1));
                    workContext.Services.GetService<IPageFolderItemService>().SelectedIndex = DISPLAY_AND_SOUND_PAGE_ID;
                    break;
            }

            // track currently active page
            this.m_PageId = pageId;
        }

        /// <summary>
        /// Leaving the automatic logon page with unsaved values keeps the user there; every other
        /// page switches to the requested page at once.
        /// </summary>
        private void ProcessViewChange(IContext context, object presenter, int requestedPage)
        {
            IWorkContext workContext = (IWorkContext)context;

            // Check unsaved data in current screen before processing request to change view.
            switch (this.m_PageId)
            {
                case AUTOMATIC_LOGON_PAGE_ID:

                    try
                    {
                        // A presenter of another type causes an InvalidCastException, which the
                        // catch below absorbs, so the request is dropped and the page stays
                        // unchanged.
                        var automaticLogonPresenter = (AutomaticLogonPresenter)presenter;

                        // This code checks unsaved changes for auto logon and reactivates UI if it has unsaved data.
                        if (automaticLogonPresenter.UnsavedValues)
                        {
                            // If the current page is different than the automatic logon and there are unsaved changes, it reactivates the page so the 
                            // user can decide whether to save the changes or discard them before proceeding.                            
                            workContext.Services.GetService<IPageFolderItemService>().SelectedIndex = AUTOMATIC_LOGON_PAGE_ID;

                            break;
                        }
                        else
                        {
                            // If page does not have unsaved data proceed to switch to requested view.
                            this.ActivateView(context, requestedPage);
                        }
                    }
                    catch
                    {
                    }
                    break;

                default:
                    this.ActivateView(context, requestedPage);
                    break;
            }
        }

        #endregion
    }
}
