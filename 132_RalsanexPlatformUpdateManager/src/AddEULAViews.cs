#region History
//Task no. 1.16 - Print message box if EULA is not found to avoid exceptions.
#endregion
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
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager {
    /// <summary>
    /// Wizard page that shows the license text loaded from a file next to the executing assembly
    /// and lets the user print it. Two radio buttons switch the host's Next button and record
    /// acceptance in the global setting service.
    /// </summary>
    public class AddEULAViews : Page {
        /// <summary>Index of this page in the view IDs of the forms that host it.</summary>
        public const int EULAView = 1;

        #region Memebers
        private PrintDocument m_printDocument;
        /// <summary>
        /// Null until OnLoad. The radio handlers only reach it while the page has a parent.
        /// </summary>
        private IAppGlobalSettingService globalSettingService = null;
        /// <summary>
        /// Static, so it is shared by every instance. The constructor sets it, and the print
        /// handler reads it again for each page.
        /// </summary>
        private static string LicenseAppPath ;
        /// <summary>
        /// Character offset where the next printed page begins. It carries state between successive
        /// PrintPage calls of one job.
        /// </summary>
        private int checkPrint = 0;

        private readonly IContainer components;
        private XRadioButton m_rbtnAcceptLicense;
        private XRadioButton m_rbtnDoNotAccept;
        private System.Windows.Forms.RichTextBox m_tbLicense;
        private XButton m_btnPrint;
        #endregion

        #region Print
        private void m_btnPrint_Click(object sender, EventArgs e) {
            m_printDocument = new PrintDocument();
            PrintDialog printDialog = new PrintDialog();
            m_printDocument.PrintPage += new PrintPageEventHandler(m_printDocument_PrintPage);
            printDialog.Document = m_printDocument;
            System.Windows.Forms.DialogResult result = printDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK) {
                // Resetting to 0 makes each job start at the first character. Otherwise a second
                // print would start where the previous job ended.
                checkPrint = 0;
                m_printDocument.Print();
            }
        }

        /// <summary>
        /// Prints the license text page by page
        /// </summary>
        /// <param name="sender">object of s sender</param>
        /// <param name="e">instance of PrintPageEventArgs</param>
        private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e) {
            RichTextBoxPrintCtrl rtbControl = new RichTextBoxPrintCtrl();
            rtbControl.LoadFile(LicenseAppPath);
            // The returned offset becomes the start of the next page, because the handler reloads
            // the file on every page.
            checkPrint = rtbControl.Print(checkPrint, rtbControl.TextLength, e);
            // For example, with 5000 characters, a first page returning 2100 sets HasMorePages,
            // and the next call resumes at 2100.
            if (checkPrint < rtbControl.TextLength) {
                e.HasMorePages = true;
                rtbControl.Dispose();
                return;
            }
            e.HasMorePages = false;
            rtbControl.Dispose();
        }
        #endregion
        
        private void m_rbtnDoAcceptLicense_CheckedChanged(object sender, EventArgs e) {
            if (null != this.Parent) {
                // The control two levels up must hold a control named m_btnNext.
                this.Parent.Parent.Controls["m_btnNext"].Enabled = !m_rbtnDoNotAccept.Checked;
                globalSettingService.IsEulaAccepted = false;
            }
        }

        private void m_rbtnAcceptLicense_CheckedChanged(object sender, EventArgs e) {
            if (null != this.Parent) {
                this.Parent.Parent.Controls["m_btnNext"].Enabled = m_rbtnAcceptLicense.Checked;
                globalSettingService.IsEulaAccepted = true;
            }
        }
        #region Overridden Method
        /// <summary>
        /// The designer checks Accept, and the lines below reverse that so the page opens on "do
        /// not accept". The CheckedChanged events this raises find Parent null and do nothing.
        /// </summary>
        public AddEULAViews() {
            InitializeComponent();
            m_rbtnDoNotAccept.Checked = true;
            m_rbtnAcceptLicense.Checked = false;

            // Hold Assembly to get EULA file path
            Assembly exe = Assembly.GetExecutingAssembly();
            string exePath = exe.Location;

            try
            {
                // Swaps the module's file name in the assembly location for the license file name,
                // giving a path in the same folder.
                LicenseAppPath = exePath.Replace(
                    Assembly.GetExecutingAssembly().ManifestModule.Name, UpdateManagerUIConstants.UpdateManagerLicense);

                m_tbLicense.LoadFile(LicenseAppPath);
            }
            catch (FileNotFoundException)
            {
                // Only a missing file is caught. The text box then stays empty.
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Properties.Resources.Eula_ErrorMessage, Properties.Resources.Eula_Error,
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }        

        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // The radio handlers need this service once the page is hosted.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(
                    UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

        }
        #endregion Overriden Method

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.m_rbtnAcceptLicense = new XRadioButton();
            this.m_rbtnDoNotAccept = new XRadioButton();
            this.m_tbLicense = new System.Windows.Forms.RichTextBox();
            this.m_btnPrint = new XButton();
            this.SuspendLayout();
            // 
            // m_rbtnAcceptLicense
            // 
            this.m_rbtnAcceptLicense.AutoSize = true;
            this.m_rbtnAcceptLicense.BackColor = Color.FromArgb(242, 242, 242);
            this.m_rbtnAcceptLicense.Checked = true;
            this.m_rbtnAcceptLicense.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnAcceptLicense.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_rbtnAcceptLicense.Location = new Point(16, 227);
            this.m_rbtnAcceptLicense.Name = "m_rbtnAcceptLicense";
            this.m_rbtnAcceptLicense.Size = new Size(276, 20);
            this.m_rbtnAcceptLicense.TabIndex = 1;
            this.m_rbtnAcceptLicense.TabStop = true;
            this.m_rbtnAcceptLicense.Text = Properties.Resources.EULA_AcceptTerms;
            this.m_rbtnAcceptLicense.UseVisualStyleBackColor = true;
            this.m_rbtnAcceptLicense.CheckedChanged += new EventHandler(this.m_rbtnAcceptLicense_CheckedChanged);
            // 
            // m_rbtnDoNotAccept
            // 
            this.m_rbtnDoNotAccept.AutoSize = true;
            this.m_rbtnDoNotAccept.BackColor = Color.FromArgb(242, 242, 242);
            this.m_rbtnDoNotAccept.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnDoNotAccept.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_rbtnDoNotAccept.Location = new Point(16, 251);
            this.m_rbtnDoNotAccept.Name = "m_rbtnDoNotAccept";
            this.m_rbtnDoNotAccept.Size = new Size(316, 20);
            this.m_rbtnDoNotAccept.TabIndex = 2;
            this.m_rbtnDoNotAccept.TabStop = true;
            this.m_rbtnDoNotAccept.Text = Properties.Resources.EULA_DonotAcceptTerms;
            this.m_rbtnDoNotAccept.UseVisualStyleBackColor = true;
            this.m_rbtnDoNotAccept.CheckedChanged += new EventHandler(this.m_rbtnDoAcceptLicense_CheckedChanged);
            // 
            // m_tbLicense
            // 
            this.m_tbLicense.Location = new Point(16, 21);
            this.m_tbLicense.Name = "m_tbLicense";
            this.m_tbLicense.ReadOnly = true;
            this.m_tbLicense.Size = new Size(469, 191);
            this.m_tbLicense.TabIndex = 3;
            this.m_tbLicense.Text = "";
            // 
            // m_btnPrint
            // 
            this.m_btnPrint.ControlID = null;
            this.m_btnPrint.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnPrint.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_btnPrint.ImageMargins = new Margins(0, 0, 0, 0);
            this.m_btnPrint.Location = new Point(385, 227);
            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new Size(100, 35);
            this.m_btnPrint.TabIndex = 13;
            this.m_btnPrint.Text = Properties.Resources.EULA_Print;
            this.m_btnPrint.TextMargins = new Margins(0, 0, 0, 0);
            this.m_btnPrint.UseVisualStyleBackColor = true;
            this.m_btnPrint.WaitForUpdate = false;
            this.m_btnPrint.WaitForUpdateTimeout = 1000;
            this.m_btnPrint.Click += new EventHandler(this.m_btnPrint_Click);
            // 
            // EULAViews
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.Controls.Add(this.m_tbLicense);
            this.Controls.Add(this.m_rbtnDoNotAccept);
            this.Controls.Add(this.m_rbtnAcceptLicense);
            this.Controls.Add(this.m_btnPrint);
            this.Name = "EULAViews";
            this.Size = new Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
