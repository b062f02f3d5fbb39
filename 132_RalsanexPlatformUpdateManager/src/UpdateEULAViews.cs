/*
 * A wizard page that shows a license text loaded from a file next to the running assembly. The
 * user can accept or decline it, and can print it. The constructor puts the file path into a
 * static field and loads the text box. The radio button handlers enable the host's Next button and
 * record the choice in a settings service fetched in OnLoad. Each print click builds a new
 * document, and each page event reloads the file and resumes from the character offset kept in
 * checkPrint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    #region UpdateEULAViews
    /// <summary>
    /// Shows the EULA to the End User.
    /// </summary>
    public class UpdateEULAViews : Page
    {
        private PrintDocument m_printDocument;
        private IAppGlobalSettingService globalSettingService;
        /// <summary>
        /// Static, so all instances share one path. The constructor sets it, and the page print
        /// handler reads it again.
        /// </summary>
        private static string LicenseAppPath;
        
        #region Controls

        private readonly IContainer components;
        private Kernos.Windows.Controls.XRadioButton m_rbtnAcceptLicense;
        private Kernos.Windows.Controls.XRadioButton m_rbtnDoNotAccept;
        private RichTextBox m_tbLicense;
        private Kernos.Windows.Controls.XButton m_btnPrint;

        #region m_btnPrint_Click
        /// <summary>
        /// Prints EULA to a Printer.
        /// </summary>
        private void m_btnPrint_Click(object sender, EventArgs e)
        {
            m_printDocument = new PrintDocument();
            // Reset so that a new print job starts at the first character, not where the previous
            // job stopped.
            checkPrint = 0;

            PrintDialog m_pdPrintDialog = new PrintDialog();
            m_printDocument.PrintPage += new PrintPageEventHandler(m_printDocument_PrintPage);
            
            //Set the document that will be used for printing.
            m_pdPrintDialog.Document = m_printDocument;

            if (m_pdPrintDialog.ShowDialog() == DialogResult.OK)
            {
                m_printDocument.Print();
            }
        }
        #endregion m_btnPrint_Click

        //To handle multiple pages.
        private int checkPrint;

        #region m_printDocument_PrintPage
        /// <summary>
        ///  Handles the Print Page Event.
        /// </summary>
        private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            RichTextBoxPrintCtrl m_richTxtBox = new RichTextBoxPrintCtrl();
            // The file is reloaded for every page, because the control is disposed at the end of
            // each page event.
            m_richTxtBox.LoadFile(LicenseAppPath); //load the rich text box printer control with the content.

            // The returned value becomes the start offset of the next page. For example, with 5000
            // characters, a first page that ends at 2100 stores 2100, and the next event resumes
            // there.
            checkPrint = m_richTxtBox.Print(checkPrint, m_richTxtBox.TextLength, e);

            // Check if page is last page or not.
            if (checkPrint < m_richTxtBox.TextLength)
            {
                // Asking for another page makes the print system raise PrintPage again, with
                // checkPrint kept.
                e.HasMorePages = true;
                m_richTxtBox.Dispose();
                return;
            }
            else
                e.HasMorePages = false;
            m_richTxtBox.Dispose();
        }
        #endregion m_printDocument_PrintPage

        private void m_rbtnDoAcceptLicense_CheckedChanged(object sender, System.EventArgs e)
        {
            // Parent is null while the constructor sets the first checked states, so the handlers
            // do nothing then.
            if (this.Parent != null)
            {
                // Next is found by name on the grandparent, so this page must sit two levels
                // inside a container that holds a control named m_btnNext. The flag is written
                // false whenever this button changes, checked or unchecked.
                this.Parent.Parent.Controls["m_btnNext"].Enabled = !((RadioButton)m_rbtnDoNotAccept).Checked;
                globalSettingService.IsEulaAccepted = false;
            }
        }

        private void m_rbtnAcceptLicense_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.Parent != null)
            {
                // Next is enabled only while accept is checked. True is written on every change of
                // this button, including when it becomes unchecked.
                this.Parent.Parent.Controls["m_btnNext"].Enabled = ((RadioButton)m_rbtnAcceptLicense).Checked;
                globalSettingService.IsEulaAccepted = true;
            }
        }

        #endregion Controls

        #region UpdateEULAViews

        /// <summary>
        /// The wizard page used to display the UpdateManager license agreement.
        /// </summary>
        public UpdateEULAViews()
        {
            // The designer checks accept by default. The next two lines override that so the page
            // opens with decline checked.
            InitializeComponent();
            ((RadioButton)m_rbtnDoNotAccept).Checked = true;
            ((RadioButton)m_rbtnAcceptLicense).Checked = false;

            string currentExecutableLocation = Assembly.GetExecutingAssembly().Location;

            try
            {
                // Replaces the module file name in the assembly path with the license file name,
                // which yields the license file in the assembly's folder.
                LicenseAppPath = currentExecutableLocation.Replace(Assembly.GetExecutingAssembly().ManifestModule.Name, UpdateManagerUIConstants.UpdateManagerLicense);

                m_tbLicense.LoadFile(LicenseAppPath);
            }
            catch (FileNotFoundException)
            {
                // Only a missing file is handled, and the page then shows an empty read-only box.
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show("License file not found", "Error", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The settings service is fetched only here, after the base load, from the host's work
            // context.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
        }
       
        #endregion

        #region Dispose
        /// <summary>
        /// The clean up of unmanaged resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rbtnAcceptLicense = new Kernos.Windows.Controls.XRadioButton();
            this.m_rbtnDoNotAccept = new Kernos.Windows.Controls.XRadioButton();
            this.m_tbLicense = new System.Windows.Forms.RichTextBox();
            this.m_btnPrint = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_rbtnAcceptLicense
            // 
            this.m_rbtnAcceptLicense.AutoSize = true;
            this.m_rbtnAcceptLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnAcceptLicense.Checked = true;
            this.m_rbtnAcceptLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnAcceptLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnAcceptLicense.Location = new System.Drawing.Point(16, 227);
            this.m_rbtnAcceptLicense.Name = "m_rbtnAcceptLicense";
            this.m_rbtnAcceptLicense.Size = new System.Drawing.Size(276, 20);
            this.m_rbtnAcceptLicense.TabIndex = 1;
            this.m_rbtnAcceptLicense.TabStop = true;
            this.m_rbtnAcceptLicense.Text = Resources.EULA_AcceptTerms;
            this.m_rbtnAcceptLicense.UseVisualStyleBackColor = true;
            this.m_rbtnAcceptLicense.CheckedChanged += new EventHandler(m_rbtnAcceptLicense_CheckedChanged);
            // 
            // m_rbtnDoNotAccept
            // 
            this.m_rbtnDoNotAccept.AutoSize = true;
            this.m_rbtnDoNotAccept.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnDoNotAccept.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnDoNotAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnDoNotAccept.Location = new System.Drawing.Point(16, 251);
            this.m_rbtnDoNotAccept.Name = "m_rbtnDoNotAccept";
            this.m_rbtnDoNotAccept.Size = new System.Drawing.Size(316, 20);
            this.m_rbtnDoNotAccept.TabIndex = 2;
            this.m_rbtnDoNotAccept.TabStop = true;
            this.m_rbtnDoNotAccept.Text = Resources.EULA_DonotAcceptTerms;
            this.m_rbtnDoNotAccept.UseVisualStyleBackColor = true;
            this.m_rbtnDoNotAccept.CheckedChanged += new EventHandler(m_rbtnDoAcceptLicense_CheckedChanged);
            // 
            // m_tbLicense
            // 
            this.m_tbLicense.Location = new System.Drawing.Point(16, 21);
            this.m_tbLicense.Name = "m_tbLicense";
            this.m_tbLicense.ReadOnly = true;
            this.m_tbLicense.Size = new System.Drawing.Size(469, 191);
            this.m_tbLicense.TabIndex = 3;
            this.m_tbLicense.Text = "";
            //
            // m_btnPrint
            //
            this.m_btnPrint.ControlID = null;
            this.m_btnPrint.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPrint.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnPrint.Location = new System.Drawing.Point(385, 227);
            this.m_btnPrint.Name = "m_btnPrint";
            this.m_btnPrint.Size = new System.Drawing.Size(100, 35);
            this.m_btnPrint.TabIndex = 13;
            this.m_btnPrint.Text = Resources.EULA_Print;
            this.m_btnPrint.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnPrint.UseVisualStyleBackColor = true;
            this.m_btnPrint.WaitForUpdate = false;
            this.m_btnPrint.WaitForUpdateTimeout = 1000;
            this.m_btnPrint.Click += new EventHandler(m_btnPrint_Click);
            // 
            // UpdateEULAViews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.Controls.Add(this.m_tbLicense);
            this.Controls.Add(this.m_rbtnDoNotAccept);
            this.Controls.Add(this.m_rbtnAcceptLicense);
            this.Controls.Add(this.m_btnPrint);
            this.Name = "EULAViews";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
        
        #endregion Windows Form Designer generated code
    }
    #endregion UpdateEULAViews
}
