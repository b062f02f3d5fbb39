using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// This class represents Base class implementation for Popups.
    /// Implements Help and Close buttons.
    /// </summary>
    [ToolboxItem(false)]
    public class Popup : ApplicationWorkspaceForm, ICloseableWindow
    {
        #region Member variables
        private int m_helpTag;
        private bool m_forceClosing;
        private A200CompUIRoundedButton m_btnHelp;
        private A200CompUIButton m_btnClose;
        private NavigableZone m_navigableZone;
        #endregion

        #region Construction, initialization and cleanup

        /// <summary>
        /// Empty form for the Design Tool.
        /// </summary>
        public Popup()
        {
        }

        /// <summary>
        /// Construct the Application Workspace
        /// </summary>
        /// <param name="workContext">v7 : The work context of this form.</param>
        /// <param name="formWorkspaceBuilder">v7 : The builder for this form.</param>
        public Popup(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder, true)
        {
            InitializeComponent();
            // Replaces the designer's fixed "Close" text with the localized string.
            m_btnClose.Text = workContext.Services.GetService<IGlobalizationServices>().GetString(LanguageReportGeneration.ID, "Close");
            // Keyboard zone navigation is switched on before OnAppFormLoad assigns this manager to
            // the button zone.
            WorkspaceRoot.ZoneActivationManager.Enabled = true;
        }

        /// <summary>
        /// Provides the rectangle that defines the bounds of the view, 
        /// which relative to the client area.
        /// </summary>
        /// <returns>
        /// Rectangle object.
        /// </returns>
        protected sealed override Rectangle InitializeWorkspaceViewBounds()
        {
            return InitializePopupWorkspaceViewBounds();
        }

        #endregion

        #region ApplicationForm abstract methods

        /// <summary>
        /// Handles the Form.Load event. Registers the views in the IViewRegistration object.
        /// </summary>
        /// <param name="e">
        /// Holds the event data for the Form.Load event
        /// </param>
        protected sealed override void OnAppFormLoad(EventArgs e)
        {
            // The button zone must share the workspace's activation manager before derived views
            // load, so that ActivateFirstZone sees every zone.
            m_navigableZone.ZoneActivationManager = WorkspaceRoot.ZoneActivationManager;
            OnPopupFormLoad(e);
            // Runs after OnPopupFormLoad so the zones registered by the derived class are already
            // present.
            base.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        /// <summary>
        /// Handles Form.Closing, avoids closing form when application is exiting.
        /// </summary>
        /// <param name="e">
        /// CancelEventArgs
        /// </param>
        protected sealed override void OnAppFormClosing(CancelEventArgs e)
        {
            try
            {
                // A close started by CloseWindow skips OnPopupFormClosing, so a derived dialog
                // cannot cancel it by setting e.Cancel.
                if (m_forceClosing) 
                {
                    return;
                }
                OnPopupFormClosing(e);
            }
            finally
            {
                // The flag is cleared on every closing attempt, so only the one close begun by
                // CloseMe bypasses the derived handler.
                m_forceClosing = false;
            }
        }

        #endregion
        
        #region Event handlers

        /// <summary>
        /// Handles the Close button Click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // The derived hook runs before Close, so it still sees the form while it is open.
            OnCloseButtonClick();
            Close();
        }


        /// <summary>
        ///The method which can be used to registrate the Help page underlying the Help button.
        /// </summary>
        /// <param name="helpTag">
        /// Absolute Range Index in the SEH file
        /// </param>
        public void HelpRegisteration(int helpTag)
        {
            m_helpTag = helpTag;
        }

        ///<summary>
        /// Handles the Help button Click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            // A value of -1 means no help page is shown, but OnHelpClick still runs. The field
            // starts at 0, not -1, so an unregistered dialog asks the factory for page 0.
            if (m_helpTag != -1)
            {
                IHelpService helpService = WorkContext.Services.GetService<IHelpService>();
                IHelpPageFactory helpFactory = helpService.GetHelpPageFactory();
                IHelpPage helpPage = helpFactory.CreateHelpPage(m_helpTag);
                helpPage.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }

            OnHelpClick();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Returns the rectangle that defines the bounds of the view, which relative to the client area.
        /// Can be overriden in the derived class for customising the view rectangle.
        /// The default implemetation is same as the Popup rectangle.
        /// </summary>
        /// <returns>
        /// Rectangle object.
        /// </returns>
        protected virtual Rectangle InitializePopupWorkspaceViewBounds()
        {
            // The view fills the form apart from a 4 pixel strip on the right and 70 pixels at the
            // bottom, which hold the 46 pixel button zone. For the designer's 502 by 366 client
            // area, the view's height is the whole form height minus 70.
            return new Rectangle(0, 0, Size.Width - 4, Size.Height - 70);
        }

        /// <summary>
        /// Called when the form is loaded.
        /// The method should be overriden in the derived classes.
        /// </summary>
        /// <param name="e">
        /// Holds the event data.
        /// </param>
        protected virtual void OnPopupFormLoad(EventArgs e)
        {
        }

        /// <summary>
        /// Called when the form is closed, prior the form closing
        /// </summary>
        /// <param name="e">
        /// Holds the event data.
        /// </param>
        protected virtual void OnPopupFormClosing(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Is called by Popup class when the Help button was clicked on.
        /// </summary>
        protected virtual void OnHelpClick()
        {
        }

        /// <summary>
        /// Is called by Popup class when the Close button was clicked on.
        /// </summary>
        protected virtual void OnCloseButtonClick()
        {
        }

        #endregion

        #region ICloseableWindow Members

        void ICloseableWindow.CloseWindow()
        {
            // Windows Forms controls must be touched on the thread that created their handle, so a
            // call from another thread is marshalled with a blocking Invoke.
            if ( this.InvokeRequired )
            {
                Invoke( new MethodInvoker( this.CloseMe ) );
            }
            else
            {
                CloseMe();
            }
        }

        private void CloseMe()
        {
            // check if it is already closed.
            if ( IsHandleCreated && !IsDisposed )
            {
                // Set before closing so OnAppFormClosing sees it when the Closing event runs as a
                // result of the next lines.
                m_forceClosing = true;
                // A modal dialog is ended by setting DialogResult, which makes ShowDialog return;
                // the non-modal path uses Close instead.
                if ( Modal )
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    Close();
                }
            }
        }
        #endregion

        #region Static Public methods
        /// <summary>
        /// Closes all message boxes, then every open form except the main form. Any exception ends
        /// the loop silently, so forms later in the list may stay open.
        /// </summary>
        public static void TryToClosePopups()
        {
            try
            {
                Kernos.UI.Framework.Controls.MessageBox.CloseAll();
                foreach (Form openForm in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms))
                {
                    if (!(openForm is Kernos.UI.Framework.MainForm))
                    {
                        // get form if it is closable.
                        ICloseableWindow closeableWindow = openForm as ICloseableWindow;
                        if (closeableWindow != null)
                        {
                            closeableWindow.CloseWindow();
                        }
                        else
                        {
                            //- ApplicationForm close
                            ApplicationForm appForm = openForm as ApplicationForm;
                            if (appForm != null)
                            {
                                // APPSERVER-107: Some hacks to close popups that might have not closed earlier, e.g. due to error at save&load.
                                MethodInvoker closeme = delegate
                                {
                                    // A form whose handle is already gone is treated as closed and
                                    // is skipped.
                                    if (!appForm.IsHandleCreated || appForm.IsDisposed)
                                        return;

                                    if (appForm.Modal)
                                        appForm.DialogResult = DialogResult.Cancel;
                                    else
                                    {
                                        appForm.Close();
                                        appForm = null;
                                    }
                                };

                                // Closes on the form's own thread, the same way CloseWindow does.
                                if (appForm.InvokeRequired)
                                    appForm.Invoke(closeme);
                                else
                                    closeme.Invoke();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private static void TryClosingApplicationFrom(Form form)
        {
        }
        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Popup));
            m_btnHelp = new A200CompUIRoundedButton();
            m_btnClose = new A200CompUIButton();
            m_navigableZone = new NavigableZone();
            m_navigableZone.SuspendLayout();
            SuspendLayout();
            // 
            // m_btnHelp
            // 
            m_btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_btnHelp.AvsRegistrationName = null;
            m_btnHelp.BackColor = Color.FromArgb(242, 242, 242);
            m_btnHelp.ButtonBackColor = Color.FromArgb(16, 55, 124);
            m_btnHelp.ButtonBorderColor = Color.FromArgb(139, 179, 218);
            m_btnHelp.ControlIDString = "a200CompUIRoundedButton1";
            m_btnHelp.DisplayState = DisplayState.Editable;
            m_btnHelp.ForeColor = Color.White;
            m_btnHelp.Image = (Image)resources.GetObject("m_btnHelp.Image");
            m_btnHelp.Location = new Point(8, 7);
            m_btnHelp.Name = "m_btnHelp";
            m_btnHelp.NormalButtonImage = (Image)resources.GetObject("m_btnHelp.NormalButtonImage");
            m_btnHelp.PressedButtonImage = (Image)resources.GetObject("m_btnHelp.PressedButtonImage");
            m_btnHelp.RepeatKeyboardClick = false;
            m_btnHelp.RepeatMouseClick = false;
            m_btnHelp.Size = new Size(34, 34);
            m_btnHelp.TabIndex = 1;
            m_btnHelp.UseVisualStyleBackColor = true;
            m_btnHelp.Click += new EventHandler(m_btnHelp_Click);
            // 
            // m_btnClose
            // 
            m_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnClose.AvsRegistrationName = null;
            m_btnClose.ControlIDString = "a200CompUIButton1";
            m_btnClose.DialogResult = DialogResult.Cancel;
            m_btnClose.DisplayState = DisplayState.Editable;
            m_btnClose.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnClose.Label = null;
            m_btnClose.Location = new Point(425, 7);
            m_btnClose.Name = "m_btnClose";
            m_btnClose.RepeatKeyboardClick = false;
            m_btnClose.RepeatMouseClick = false;
            m_btnClose.Size = new Size(70, 32);
            m_btnClose.TabIndex = 6;
            m_btnClose.Text = "Close";
            m_btnClose.UseVisualStyleBackColor = true;
            m_btnClose.Click += new EventHandler(m_btnClose_Click);
            // 
            // m_navigableZone
            // 
            m_navigableZone.Controls.Add(m_btnHelp);
            m_navigableZone.Controls.Add(m_btnClose);
            m_navigableZone.DisableProcessDialogKey = false;
            m_navigableZone.Dock = DockStyle.Bottom;
            m_navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            m_navigableZone.Location = new Point(0, 320);
            m_navigableZone.Name = "m_navigableZone";
            m_navigableZone.Size = new Size(502, 46);
            m_navigableZone.SupportDownKeyNavigation = true;
            m_navigableZone.SupportLeftKeyNavigation = true;
            m_navigableZone.SupportRightKeyNavigation = true;
            m_navigableZone.SupportUpKeyNavigation = true;
            m_navigableZone.TabIndex = 25;
            m_navigableZone.ZoneNavigationEnabled = true;
            // 
            // Popup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(242, 242, 242);
            ShowInTaskbar = false;
            CancelButton = m_btnClose;
            ClientSize = new Size(502, 366);
            Controls.Add(m_navigableZone);
            Name = "Popup";
            Text = "Popup";
            m_navigableZone.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
