/*
 * Hosts the main application window: a primary workspace view fills the left area, a right-hand
 * side bar holds the title bar, side panel and toolbar, and a status strip runs along the bottom.
 * InitializeCuifServices must run before the form loads, because OnLoad builds the primary view
 * from the builder it stores. InitializeCuifServices also decides whether the side-bar
 * TitleBarManager or the form itself backs the title bar service. WndProc passes messages through
 * an optional filter registered via IMainFormHookService. Dispose tears down the view, the
 * managers and the service registrations that setup chose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Configuration;

namespace Ralsanex.Kernos.UI.Framework
{
    public partial class MainForm2 : XForm, IMainFormView, ITitleBarService, IMainFormHookService
    {
        // Members set via constructor or property.
        private MainFormStatusBarStyle m_statusBarStyle = MainFormStatusBarStyle.FullWithBatteryAndDateTime;
        /// <summary>
        /// Holds only what the TitleBarStyle setter last received; InitializeCuifServices and
        /// Dispose consult the configuration's style instead.
        /// </summary>
        private MainFormTitleBarStyle m_titleBarStyle;
        private IViewBuilder m_primaryApplicationWorkspaceBuilder;
        /// <summary>
        /// Holds at most one filter at a time; RegisterWndProcMessageFilter sets it and
        /// UnregisterWndProcMessageFilter clears it.
        /// </summary>
        private IMessageFilter m_wndProcMessageFilter;

        // Members Created At Runtime
        private SideBarManager m_sideBarManager;
        private StatusStripManager m_statusPanelManager;
        private TitleBarManager m_titleBarManager;
        private IWorkContext m_workContext;
        private IView m_primaryApplicationView;
        private IMainFormConfiguration m_mainFormConfiguration;

        public MainForm2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the
        /// initial scaling is applied to them.
        /// </summary>
        public MainForm2(ScaleFactor scaleFactor)
            : this()
        {
            base.SetInitialScaling(scaleFactor);
        }

        public MainFormStatusBarStyle StatusBarStyle
        {
            set
            {
                // The field starts at FullWithBatteryAndDateTime, which matches the designer's
                // z-order, so assigning that style first leaves the controls untouched.
                if (m_statusBarStyle == value)
                {
                    return;
                }
                m_statusBarStyle = value;
                switch (m_statusBarStyle)
                {
                    case MainFormStatusBarStyle.None:
                        m_statusStrip.Visible = false;
                        break;
                    // WinForms docks controls from the back of the z-order forward. The side bar
                    // docks right first, the bottom-docked strip then takes the bottom of what
                    // remains, and the workspace fills the rest, so the strip spans only the
                    // workspace width.
                    case MainFormStatusBarStyle.UnderPrimaryAppWorkspace:
                        m_statusStrip.Visible = true;
                        m_statusStrip.BringToFront();
                        m_applicationWorkspaceAreaPanel.BringToFront();
                        break;
                    // Sending the strip to the back makes it dock first, so it runs along the
                    // whole bottom of the form, beneath the side bar as well.
                    case MainFormStatusBarStyle.FullWithBatteryAndDateTime:
                    default:
                        m_statusStrip.Visible = true;
                        m_statusStrip.SendToBack();
                        break;
                }
            }
            get
            {
                return m_statusBarStyle;
            }
        }

        public MainFormTitleBarStyle TitleBarStyle
        {
            set
            {
                m_titleBarStyle = value;
                // Applied on every assignment, with no equality check. Side-bar styles drop the
                // native border and show the in-panel title bar; any other style restores a
                // sizable native frame and hides it.
                switch (m_titleBarStyle)
                {
                    case MainFormTitleBarStyle.SideBarTop:
                    case MainFormTitleBarStyle.SideBarTopWithBattery:
                        {
                            this.FormBorderStyle = FormBorderStyle.None;
                            m_titleBar.Visible = true;
                            break;
                        }
                    case MainFormTitleBarStyle.Default:
                    default:
                        {
                            this.FormBorderStyle = FormBorderStyle.Sizable;
                            m_titleBar.Visible = false;
                            break;
                        }
                }
            }
            get
            {
                return m_titleBarStyle;
            }
        }

        public XForm GetForm()
        {
            return this;
        }

        public void InitializeCuifServices(ViewBuilder primaryApplicationWorkspaceBuilder, IWorkContext workContext, IMainFormConfiguration mainFormConfiguration)
        {
            m_mainFormConfiguration = mainFormConfiguration;
            m_primaryApplicationWorkspaceBuilder = primaryApplicationWorkspaceBuilder;
            m_workContext = workContext;
            m_sideBarManager = new SideBarManager(m_sidePanel, m_toolBarPanel, m_workContext, m_navigableSidePanel);
            // Side-bar title styles let TitleBarManager drive m_titleBar. Otherwise the form
            // registers itself as ITitleBarService, so the TitleText, icon and box properties
            // below map onto the native caption.
            if (mainFormConfiguration.TitleBarStyle == MainFormTitleBarStyle.SideBarTop || mainFormConfiguration.TitleBarStyle == MainFormTitleBarStyle.SideBarTopWithBattery)
            {
                m_titleBarManager = new TitleBarManager(m_titleBar, m_workContext);
            }
            else
            {
                workContext.Services.RegisterService(this, typeof(ITitleBarService), ApplicationServices.TitleBarService);
            }
            m_statusPanelManager = new StatusStripManager(m_statusStrip, m_workContext, mainFormConfiguration);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Depends on InitializeCuifServices having stored the builder. The view is created and
            // docked before base.OnLoad raises the Load event, so Load handlers already see it in
            // the workspace panel.
            m_primaryApplicationView = m_primaryApplicationWorkspaceBuilder.CreateView<Ralsanex.Kernos.UI.Framework.IView>();
            this.InitalizePrimaryAppWorkspace();
            base.OnLoad(e);
        }

        private void InitalizePrimaryAppWorkspace()
        {
            Control primaryAppControl = m_primaryApplicationView.GetControl();
            primaryAppControl.Dock = DockStyle.Fill;
            m_applicationWorkspaceAreaPanel.Controls.Add(primaryAppControl);
        }

        protected override void WndProc(ref Message m)
        {
            if (m_wndProcMessageFilter != null)
            {
                // A false return swallows the message entirely; true lets the base form handle it
                // as usual.
                bool performDefaultWndProcHandling = m_wndProcMessageFilter.PreFilterMessage(ref m);
                if (!performDefaultWndProcHandling)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        #region IMainFormView Members

        /// <summary>
        /// These explicit interface members forward to the form's own Size and WindowState.
        /// </summary>
        Size IMainFormView.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        FormWindowState IMainFormView.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }

        #endregion

        #region ITitleBarService Members

        /// <summary>
        /// These properties forward to the native form caption. They are served through the title
        /// bar service only when InitializeCuifServices registered the form, which happens for
        /// title styles other than the two side-bar ones.
        /// </summary>
        public string TitleText
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        public Font TitleTextFont
        {
            get
            {
                return this.Font;
            }
            set
            {
                this.Font = value;
            }
        }

        public bool ControlBoxVisible
        {
            get
            {
                return this.ControlBox;
            }
            set
            {
                this.ControlBox = value;
            }
        }

        public bool MaximizeBoxVisible
        {
            get
            {
                return this.MaximizeBox;
            }
            set
            {
                this.MaximizeBox = value;
            }
        }

        public bool MinimizeBoxVisible
        {
            get
            {
                return this.MinimizeBox;
            }
            set
            {
                this.MinimizeBox = value;
            }
        }

        public Icon TitleImage
        {
            get
            {
                return this.Icon;
            }
            set
            {
                this.Icon = value;
            }
        }

        #endregion

        #region IMainFormHookService Members

        public void RegisterWndProcMessageFilter(IMessageFilter messageFilter)
        {
            // Only one filter may be registered. A second registration without
            // UnregisterWndProcMessageFilter in between is reported as an
            // InvalidOperationException through Guard.Throw.
            if (m_wndProcMessageFilter != null)
            {
                Guard.Throw(new InvalidOperationException("A message filter was already register.  You must unregister it before registering a new one."));
            }
            m_wndProcMessageFilter = messageFilter;
        }

        public void UnregisterWndProcMessageFilter()
        {
            // Clears whichever filter is registered, and does nothing harmful when none is.
            m_wndProcMessageFilter = null;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releas all our reference to stuff.
                if (m_primaryApplicationView != null)
                {
                    // The view's control is detached from the workspace panel before DestroyView,
                    // so the panel no longer holds it while the view tears down.
                    m_applicationWorkspaceAreaPanel.Controls.Remove(m_primaryApplicationView.GetControl());
                    m_primaryApplicationView.DestroyView();
                    m_primaryApplicationView = null;
                }
                if (m_sideBarManager != null)
                {
                    m_sideBarManager.Dispose();
                    m_sideBarManager = null;
                }
                if (m_statusPanelManager != null)
                {
                    m_statusPanelManager.Dispose();
                    m_statusPanelManager = null;
                }
                // Mirrors the choice made in InitializeCuifServices, so the registration path
                // taken there is undone the matching way.
                if (m_mainFormConfiguration.TitleBarStyle == MainFormTitleBarStyle.SideBarTop || m_mainFormConfiguration.TitleBarStyle == MainFormTitleBarStyle.SideBarTopWithBattery)
                {
                    // TitleBar manager is resposible for cleaning up the titlebar service registration (we create/destroy based on the current TitleBar mode).
                    if (m_titleBarManager != null)
                    {
                        m_titleBarManager.Dispose();
                        m_titleBarManager = null;
                    }
                }
                else
                {
                    // We are resposible for cleaning up the titlebar service registration.
                    m_workContext.Services.UnregisterService(ApplicationServices.TitleBarService);
                }
            }
            // Unregister our global services..
            m_workContext.Services.UnregisterService(ApplicationServices.MainFormHookService);
            base.Dispose(disposing);
        }
    }
}
