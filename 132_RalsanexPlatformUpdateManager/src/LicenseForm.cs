using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
	/// <summary>
	/// This class will set the form for the License End user Agreement form
	/// </summary>
	public class LicenseForm : SingleWorkspaceForm
	{
		#region Members

        private readonly System.ComponentModel.IContainer components;
		private XButton m_btnClose;
		private XButton m_btnAccept;
		private XLabel m_lblIndicationTitle;
		#endregion

		#region Constructor

        /// <summary>
		/// This is the constructor of the class
		/// </summary>
		/// <param name="workContext">The working context</param>
		/// <param name="formWorkspaceBuilder">
		/// The <see cref="WorkspaceBuilder"/> instance.
		/// </param>
		public LicenseForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
			: base(workContext, formWorkspaceBuilder)
		{
			components = null;
			InitializeComponent();
            // The workspace starts at y 42 so the title label above it stays visible.
            WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 295);
            WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 42);
			// The EULA view page is hosted in this form's workspace. The form itself holds only
			// the title and the two buttons.
			formWorkspaceBuilder.Controller.AddView(new PageBuilder<AddEULAViews>(
			   WorkContext,  new ViewID(typeof(AddEULAViews), (int) AddEULAViews.EULAView)) , new ViewInfo("EulaViews", string.Empty));

		}


		#endregion

		#region Events Handling console

        /// <summary>
		/// This method handles the click event of the close button in the EULA form
		/// </summary>
		/// <param name="sender">The sender class.</param>
		/// <param name="e">It contains the event data.</param>
		private void m_btnClose_Click(object sender, EventArgs e)
		{
            // Closing without accepting records the licence as not accepted before the form
            // closes.
            WorkContext.Services.GetService<IAppGlobalSettingService> (UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).IsEulaAccepted = false;
			Close();
		}
        /// <summary>
        /// This method handles the clcik event of the accept button in the EULA form
        /// </summary>
        /// <param name="sender">The sender class.</param>
        /// <param name="e">It contains the event data.</param>
        private void m_btnAccept_Click(object sender, EventArgs e)
        {
            // Activator.GetObject only builds a remoting proxy, so a failure to reach the settings
            // manager shows up at the HideEulaWindow assignment below.
            ISettingsManager settingsManager = 
                (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            // Both branches write the flag, so it always mirrors DontShowEULA at the moment of
            // acceptance and clears an earlier true.
            if (WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).DontShowEULA)
            {
                settingsManager.HideEulaWindow = true;
            }
            else
            {
                settingsManager.HideEulaWindow = false;
            }
            Close();
        }
		/// <summary>
		/// This method is called when User click on the close Symbol on top right
		/// </summary>
		/// <param name="sender">The sender class.</param>
		/// <param name="e">It contains the event data.</param>
		private void LicenseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		#endregion

		#region Clean-up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnClose = new XButton();
			this.m_btnAccept = new XButton();
			this.m_lblIndicationTitle = new XLabel();
			this.SuspendLayout();

			// 
            // Label for Eula Agreement Information
			//
			this.m_lblIndicationTitle.AutoSize = true;
            this.m_lblIndicationTitle.Location = new System.Drawing.Point(2, 5);
			this.m_lblIndicationTitle.Size = new System.Drawing.Size(80, 42);
            this.m_lblIndicationTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblIndicationTitle.Text = Resources.EULA_AgreementIndication;
			this.m_lblIndicationTitle.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblIndicationTitle.Font = new Font("Tahoma", 12, FontStyle.Bold);
            this.m_lblIndicationTitle.TextAlign = ContentAlignment.MiddleRight;
			
			// 
            // Close Button 
			//
			this.m_btnClose.ControlID = null;
			this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_btnClose.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnClose.Location = new System.Drawing.Point(407, 352);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(100, 35);
			this.m_btnClose.Font = new Font("Tahoma", 10, FontStyle.Regular);
			this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = Resources.Button_Cancel;
			this.m_btnClose.TextMargins = new Margins(0, 0, 0, 0);
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.WaitForUpdate = false;
			this.m_btnClose.WaitForUpdateTimeout = 1000;
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);

            //
            // Accept Button 
            //
            this.m_btnAccept.ControlID = null;
            this.m_btnAccept.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnAccept.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnAccept.Location = new System.Drawing.Point(305, 352);
            this.m_btnAccept.Name = "m_btnNext";
            this.m_btnAccept.Size = new System.Drawing.Size(100, 35);
            this.m_btnAccept.Font = new Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnAccept.TabIndex = 0;
            this.m_btnAccept.Enabled = false;
            this.m_btnAccept.Text = Properties.Resources.Eula_btnContinue;
            this.m_btnAccept.TextMargins = new Margins(0, 0, 0, 0);
            this.m_btnAccept.UseVisualStyleBackColor = true;
            this.m_btnAccept.WaitForUpdate = false;
            this.m_btnAccept.WaitForUpdateTimeout = 1000;
            this.m_btnAccept.Click += new System.EventHandler(this.m_btnAccept_Click);
            
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LicenseForm_Closing);
            // 
            // LicenseForm
            // 
            this.ClientSize = new System.Drawing.Size(512, 400);
			this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnAccept);
            this.Controls.Add(this.m_lblIndicationTitle);
			this.Name = "License";
			this.Text = Resources.EULA_LicenseAgreement;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}


		#endregion


	}
}
