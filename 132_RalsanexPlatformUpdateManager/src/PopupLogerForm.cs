/*
 * A resizable popup that hosts a logger page, built through the workspace controller, above a row
 * of Close, Save and Clear buttons. The constructor first sizes and anchors the workspace view,
 * then registers the logger page. After that it reads the shared log instance and disables Save
 * and Clear if the log has no entries. Clear empties that same log and fires two notifications
 * through the global settings service. It then re-reads the log to decide the button states again,
 * while Save only asks the log instance to save.
 */
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Services;
using System;
using System.Drawing;
using System.Windows.Forms;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
	/// <summary>
	/// The popup form that shows the logger.
	/// </summary>
	public class PopupLogerForm : SingleWorkspaceForm
	{
		#region Private Member Variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.IContainer components;
		/// <summary>
		/// Close, Save and Clear sit at y=352 and are anchored bottom-right, so they stay in the
		/// strip below the workspace view when the form is resized.
		/// </summary>
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnSave;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLoggerTitle;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnClear;

		#endregion

		#region Constructors / Destructors
		/// <summary>
        /// Creates a new instance of the <see cref="PopupLogerForm"/> class.
		/// </summary>
        public PopupLogerForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
			: base(workContext, formWorkspaceBuilder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The view spans y 42 to 337 (42+295), which keeps it below the title label and above
			// the buttons at y=352.
			WorkspaceView.GetControl().Size = new Size(508, 295);
			WorkspaceView.GetControl().MinimumSize = new Size(508, 295);
			// Anchoring to all four sides lets the view stretch with the form while keeping its
			// 508x295 minimum.
			WorkspaceView.GetControl().Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
			WorkspaceView.GetControl().Location = new Point(2, 42);

			// Registers the logger page under the LoggerPage value of LoggerViews, with "Logger"
			// as its display text.
			formWorkspaceBuilder.Controller.AddView(new PageBuilder<LoggerViews>(this.WorkContext, new ViewID(typeof(LoggerViews), (int)LoggerViews.LoggerPage)), new ViewInfo("Logger", string.Empty));

			LogInformation[] loginfo = LogEntry.LogInstance.ReadLogEntry();
			// A length below 1 means the log is empty, so Save and Clear are turned off.
			if (loginfo.Length < 1)
			{
				m_btnSave.Enabled = false;
				m_btnClear.Enabled = false;
			}
		} // public PopupLogerForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)

		#endregion

		#region Events

		private void m_btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_btnSave_Click(object sender, EventArgs e)
		{
			LogEntry.LogInstance.Save();
		} // private void m_btnSave_Click(object sender, EventArgs e)

		private void m_btnClear_Click(object sender, EventArgs e)
		{
			// The log is cleared before the notifications fire, so anything they trigger runs
			// against the emptied log.
			LogEntry.LogInstance.ClearLogEntries();
			WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).Fire_ImportConfigurationEnableOK();
			WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService).Fire_RefreshLoggerView();
			// The log is read again instead of being assumed empty, and the buttons are disabled
			// only if the read really returns no entries.
			LogInformation[] loginfo = LogEntry.LogInstance.ReadLogEntry();
			if (loginfo.Length < 1)
			{
				m_btnSave.Enabled = false;
				m_btnClear.Enabled = false;
			}

		} // private void m_btnClear_Click(object sender, EventArgs e)
		#endregion

		#region Protected Methods

		/// <summary>
		/// Called after the form window has been closed.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
		}

		/// <summary>
		/// Dispose the resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose, not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		} // protected override void Dispose(bool disposing)

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_btnSave = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_btnClear = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_lblLoggerTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();

			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.SuspendLayout();
			// 
			// m_lblLoggerTitle
			// 
			this.m_lblLoggerTitle.AutoSize = true;
			this.m_lblLoggerTitle.Location = new Point(2, 5);
			this.m_lblLoggerTitle.Size = new Size(80, 42);
			this.m_lblLoggerTitle.ForeColor = System.Drawing.Color.White;
			this.m_lblLoggerTitle.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.m_lblLoggerTitle.Font = new System.Drawing.Font("Tahoma", 12.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.m_lblLoggerTitle.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_btnClose
			// 
			this.m_btnClose.ControlID = null;
			this.m_btnClose.Anchor = (((AnchorStyles.Bottom) | (AnchorStyles.Right)));
			this.m_btnClose.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_btnClose.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnClose.Location = new System.Drawing.Point(407, 352);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(100, 35);
			this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = Properties.Resources.Button_Close;
			this.m_btnClose.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.WaitForUpdate = false;
			this.m_btnClose.WaitForUpdateTimeout = 1000;
			this.m_btnClose.Click += new EventHandler(m_btnClose_Click);
			// 
			// m_btnSave
			// 
			this.m_btnSave.ControlID = null;
            this.m_btnSave.Anchor = (((AnchorStyles.Bottom) 
                        | (AnchorStyles.Right)));
			this.m_btnSave.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_btnSave.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnSave.Location = new System.Drawing.Point(203, 352);
			this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(100, 35);
            this.m_btnSave.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_btnSave.TabIndex = 0;
			this.m_btnSave.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Button_LoggerSave;
			this.m_btnSave.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnSave.UseVisualStyleBackColor = true;
			this.m_btnSave.WaitForUpdate = false;
			this.m_btnSave.WaitForUpdateTimeout = 1000;
			this.m_btnSave.Click += new EventHandler(m_btnSave_Click);
			// 
			// m_btnClear
			// 
			this.m_btnClear.ControlID = null;
			this.m_btnClear.Anchor = (((AnchorStyles.Bottom) | (AnchorStyles.Right)));
			this.m_btnClear.ForeColor = Color.FromArgb(0, 0, 0);
			this.m_btnClear.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnClear.Location = new System.Drawing.Point(305, 352);
			this.m_btnClear.Name = "m_btnClear";
            this.m_btnClear.Size = new System.Drawing.Size(100, 35);
            this.m_btnClear.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_btnClear.TabIndex = 0;
			this.m_btnClear.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.LogView_LoggerClearHistory;
			this.m_btnClear.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnClear.UseVisualStyleBackColor = true;
			this.m_btnClear.WaitForUpdate = false;
			this.m_btnClear.WaitForUpdateTimeout = 1000;
			this.m_btnClear.Visible = true;
			this.m_btnClear.Click += new EventHandler(m_btnClear_Click);
			// 
			// PopupLogerForm
			// 
            this.ClientSize= new Size(512, 400);
            this.MinimumSize = new Size(518, 429);
			this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.m_btnSave);
			this.Controls.Add(this.m_btnClear);
			this.Controls.Add(this.m_lblLoggerTitle);
			this.Name = "Logger";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

    } // public class PopupLogerForm
} // namespace Ralsanex.Platform.UpdateManager
