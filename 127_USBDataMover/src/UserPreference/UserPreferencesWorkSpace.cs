/*
 * Hosts the user preferences view in a workspace form that closes itself when the application
 * service raises UserPreferenceClose. The constructor subscribes to that event after
 * InitializeComponent, and FormClosed unsubscribes. OnLoad enables zone activation and activates
 * the first zone.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using USBDataMover.Service;

namespace USBDataMover.UserPreference
{
    internal class UserPreferencesWorkSpace : WorkspaceForm
    {
      
        #region constants

        private const int UserPreferencesView = 0;
        
        #endregion

        #region control variables
        private System.ComponentModel.IContainer m_components;
        #endregion
        #region disposer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_components != null))
            {
                m_components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the form's colour, resources and title-bar boxes, and hooks FormClosed so the
        /// service subscription is removed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPreferencesWorkSpace));
            this.SuspendLayout();
            // 
            // UserPreferencesWorkSpace
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this, "$this");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserPreferencesWorkSpace";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserPreferencesWorkSpace_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion

        #region data memebers
        /// <summary>
        /// Fetched by name from the work context services; this form uses it only for the close
        /// event.
        /// </summary>
        private readonly IApplicationService m_userPreferencesService;
        WorkspaceBuilder m_workspaceBuilder;

        #endregion

        #region constructor

        public UserPreferencesWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {

            m_workspaceBuilder = formWorkspaceBuilder;
            InitializeComponent();
            //register event for cancel
            m_userPreferencesService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationServiceName);
            // Any code holding the same service instance can close this form by raising the event.
            m_userPreferencesService.UserPreferenceClose += new EventHandler(m_userPreferencesService_UserPreferenceClose);
            //Actions
            InitializeWizardView();
        }

        void m_userPreferencesService_UserPreferenceClose(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region overridden methods

        protected override void OnLoad(EventArgs e)
        {
            
            base.OnLoad(e);
            // Zone activation is enabled before ActivateFirstZone so that the first zone is
            // activated as the form loads.
            WorkspaceRoot.ZoneActivationManager.Enabled = true;
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
            
        }

        #endregion

        #region methods

        private void InitializeWizardView()
        {

        }
        #endregion

        private void UserPreferencesWorkSpace_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing the handler on close stops the service from calling Close on this disposed
            // form later. A fresh delegate with the same target and method matches the one that
            // was subscribed.
            m_userPreferencesService.UserPreferenceClose -= new EventHandler(m_userPreferencesService_UserPreferenceClose);
        }

   
    }
}
