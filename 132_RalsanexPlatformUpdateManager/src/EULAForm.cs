/*
 * Shows the license text in a read-only rich text box and lets the user print it or close the form
 * with the Close button or the Escape key. The constructor builds the controls and picks the
 * smaller layout for two device types. It then builds the license file path from the executing
 * assembly's location and loads that file into the box. Print starts a print job, and each page
 * event reloads the same file into a fresh print control. That control prints from the saved
 * character offset in checkPrint, and the returned value becomes the next start offset.
 * LicenseAppPath is static, so every instance shares the path last set by a constructor, and the
 * page handler reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
	/// <summary>
	/// This class will set the form for the License End user Agreement form
	/// </summary>
	public class EULAForm : SingleWorkspaceForm
	{
		#region Members

		/// <summary>
		/// Set in the constructor before the load is attempted, so it still holds the path when the
		/// file is missing and printing then reads the same path.
		/// </summary>
		private static string LicenseAppPath;
        /// <summary>
        /// Character offset where the next printed page begins; it is reset to 0 before each print
        /// job.
        /// </summary>
        private int checkPrint;
        private PrintDocument m_printDocument;
		private readonly IContainer components;
		private XButton m_btnClose;
		private XButton m_btnPrint;
		private RichTextBox m_tbEULA;

		#endregion

		#region Constructor

        /// <summary>
		/// This is the constructor of the class
		/// </summary>
		/// <param name="workContext">The working context</param>
		/// <param name="formWorkspaceBuilder">
		/// The <see cref="WorkspaceBuilder"/> instance.
		/// </param>
		public EULAForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
			: base(workContext, formWorkspaceBuilder)
		{
			components = null;
			InitializeComponent();
            // The two listed device types get the smaller 504x350 workspace, and every other type
            // gets 508x440, matching the sizes chosen in InitializeComponent.
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1) 
            {
                WorkspaceView.GetControl().Size = new System.Drawing.Size(504, 350);
                WorkspaceView.GetControl().Location = new Point(4, 4);
            }
            else
            {
                WorkspaceView.GetControl().Size = new System.Drawing.Size(508, 440);
                WorkspaceView.GetControl().Location = new System.Drawing.Point(2, 10);
            }
            // Raises the text box in the z-order above the resized workspace control.
            m_tbEULA.BringToFront();
			string fileName = Assembly.GetExecutingAssembly().Location;
			try
			{
                // For example, a location of "C:\App\UM.exe" with module name "UM.exe" gives the
                // license constant inside "C:\App\".
                LicenseAppPath = fileName.Replace(Assembly.GetExecutingAssembly().ManifestModule.Name, UpdateManagerUIConstants.UpdateManagerLicense);
				m_tbEULA.LoadFile(LicenseAppPath);
            }
            catch (FileNotFoundException)
			{
                // Only FileNotFoundException is caught, so the form still opens with an empty text
                // box and other exceptions leave the constructor.
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.Eula_ErrorMessage, Resources.Eula_Error, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
				
			}
		}

		#endregion

		#region Events Handling console
		/// <summary>
		/// This method handles the clcik event of the close button in the EULA form
		/// </summary>
		/// <param name="sender">The sender class.</param>
		/// <param name="e">It contains the event data.</param>
		private void m_btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
		/// <summary>
		/// This method handles the clcik event of the Print button in the EULA form
		/// </summary>
		/// <param name="sender">The sender class.</param>
		/// <param name="e">It contains the event data.</param>
		private void m_btnPrint_Click(object sender, EventArgs e)
		{
			// A new document is made on each click, so the page handler is attached only to this
			// job's document.
			m_printDocument = new PrintDocument();
			PrintDialog PrintDialog1 = new PrintDialog();
			m_printDocument.PrintPage += new PrintPageEventHandler(this.m_printDocument_PrintPage);
			PrintDialog1.Document = m_printDocument;
			if (PrintDialog1.ShowDialog() == DialogResult.OK)
			{
			  // Without this reset, a second job would start at the offset where the previous job
			  // ended.
			  checkPrint = 0;
			  m_printDocument.Print();
			}
		}
		/// <summary>
		///To Close the form CLicking Esc key
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EULAForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
		/// <summary>
		/// To print the Document
		/// </summary>
		/// <param name="sender">The sender class.</param>
		/// <param name="e">It contains the event data.</param>
        private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page content comes from the file on disk, not from m_tbEULA, and the file is
            // read again for every page.
            RichTextBoxPrintCtrl rtbPrint = new RichTextBoxPrintCtrl();
			rtbPrint.LoadFile(LicenseAppPath);
            checkPrint = rtbPrint.Print(checkPrint, rtbPrint.TextLength, e);
            // Another page is requested only while the returned offset is still short of the text
            // length.
            if (checkPrint < rtbPrint.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            rtbPrint.Dispose();
        }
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
			this.m_btnPrint = new XButton();
			this.m_tbEULA = new RichTextBox();
			this.SuspendLayout();

			// 
            // RichEdit for license 
			//
			this.m_tbEULA.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbEULA.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbEULA.Name = "m_tbEULA";
			this.m_tbEULA.ReadOnly = true;
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                this.m_tbEULA.Location = new System.Drawing.Point(10, 10);
                this.m_tbEULA.Size = new System.Drawing.Size(490, 335);
            }
            else
            {
                this.m_tbEULA.Location = new System.Drawing.Point(18, 18);
                this.m_tbEULA.Size = new System.Drawing.Size(480, 420);
            }
			this.m_tbEULA.TabIndex = 0;
			this.m_tbEULA.Text = "";

			//
            // Close Button 
			//
			this.m_btnClose.ControlID = null;
			this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_btnClose.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                this.m_btnClose.Location = new System.Drawing.Point(407, 360);
            }
            else
            {
                this.m_btnClose.Location = new System.Drawing.Point(407, 453);
            }
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(100, 35);
			this.m_btnClose.Font = new Font("Tahoma", 10, FontStyle.Regular);
			this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = Resources.Button_Close;
			this.m_btnClose.TextMargins = new Margins(0, 0, 0, 0);
			this.m_btnClose.UseVisualStyleBackColor = true;
			this.m_btnClose.WaitForUpdate = false;
			this.m_btnClose.WaitForUpdateTimeout = 1000;
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);

            //
            // Print Button 
            //
            this.m_btnPrint.ControlID = null;
            this.m_btnPrint.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnPrint.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                this.m_btnPrint.Location = new System.Drawing.Point(300, 360);
            }
            else
            {
                this.m_btnPrint.Location = new System.Drawing.Point(305, 453);
            }

            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new System.Drawing.Size(100, 35);
            this.m_btnPrint.Font = new Font("Tahoma", 10, FontStyle.Regular);
            this.m_btnPrint.TabIndex = 0;
            this.m_btnPrint.Text = Resources.EULA_Print;
            this.m_btnPrint.TextMargins = new Margins(0, 0, 0, 0);
            this.m_btnPrint.UseVisualStyleBackColor = true;
            this.m_btnPrint.WaitForUpdate = false;
            this.m_btnPrint.WaitForUpdateTimeout = 1000;
            this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);

            // 
            // EULAForm
            // 
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(EULAForm_KeyDown);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
            {
                this.ClientSize = new System.Drawing.Size(512, 400);
            }
            else
            {
                this.ClientSize = new System.Drawing.Size(512, 500);
            }
			this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.m_btnPrint);
			this.Controls.Add(this.m_tbEULA);
			this.Name = "EULAForm";
			this.ResumeLayout(false);
			this.ShowInTaskbar = false;

		}


		#endregion


	}
}
