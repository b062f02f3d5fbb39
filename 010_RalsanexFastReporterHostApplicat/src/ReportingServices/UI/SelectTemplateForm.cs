/*
 * Lets the user pick a report template from a tree of "*.rpt" files under the configured report
 * template path, and stores the choice both in the ReportSettings service object and in the
 * ReportTemplate user setting. The constructor copies the saved setting into ReportSettings before
 * filling the tree, so the previous choice is shown. Selecting a node enables OK only for files,
 * and OK or a double-click accepts only a file that exists, otherwise the dialog stays open with
 * an error. Cancel restores ReportSettings from the saved setting.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices.UI;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    /// <summary>
    /// Dialog for selecting the report template.
    /// </summary>
    public class SelectTemplateForm : Form
    {
        #region Private Members

        /// <summary>
        /// Obtained from the service container; TemplateFilePath is written on OK, on Cancel and
        /// whenever a folder node is selected.
        /// </summary>
        ReportSettings reportSett;
        private FastReporterHaServices fastReporterHaService;

        private System.ComponentModel.IContainer components;
        private GroupBox grpBoxSelectTemplate;
        private Button btnCancel;
        private Button btnOK;
        private SpecializedSelectFile uCtlSpecializedSelectFile;

        #endregion

        #region Public Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectTemplateForm"/> class.
        /// </summary>
        public SelectTemplateForm()
        {
            InitializeComponent();
            // Must run before the next line, which dereferences reportSett, and after
            // InitializeComponent, so the tree control exists for SetTemplateNode.
            InitializeMemberVariables();
            //while changing from last process ths etting must be loaded.
            this.reportSett.TemplateFilePath = global::Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate;
            // The tree is filled from the saved setting, which is copied into the shared
            // ReportSettings just above.
            this.SetTemplateNode();
            // A double-click reuses the OK logic, so a double-clicked existing file closes the
            // dialog with OK, while a folder leaves OK disabled and is ignored.
            this.uCtlSpecializedSelectFile.DoubleClickedNode += new EventHandler(this.btnOK_Click);
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Highlights the Node
        /// </summary>
        private void SetTemplateNode()
        {
            // With an empty saved path SetData is never called, so the tree is not filled at all.
            if ((this.reportSett.TemplateFilePath != string.Empty))
            {
                this.uCtlSpecializedSelectFile.SetData(this.fastReporterHaService.GetService<IApplicationSetting>().ReportTemplatePath, "*.rpt", false, this.reportSett.TemplateFilePath);
            }
        }
        /// <summary>
        /// Initializes the Member Variables
        /// </summary>
        private void InitializeMemberVariables()
        {
            this.fastReporterHaService = FastReporterHaServices.CreateInstance();
            this.reportSett = this.fastReporterHaService.GetService<ReportSettings>();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// On click of OK Button
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Needed because the double-click route reaches this handler even while the button is
            // disabled.
            if (this.btnOK.Enabled)
            {
                if ((this.uCtlSpecializedSelectFile.SelectedPath != null))
                {
                    if ((this.uCtlSpecializedSelectFile.SelectedPath != string.Empty))
                    {
                        if ((System.IO.File.Exists(this.uCtlSpecializedSelectFile.SelectedPath)))
                        {
                            this.reportSett.TemplateFilePath = this.uCtlSpecializedSelectFile.SelectedPath;
                            // Only the in-memory setting changes; nothing in this form calls Save.
                            Properties.Settings.Default.ReportTemplate = this.reportSett.TemplateFilePath;

                            // On a modal form this closes the dialog, matching the button's own
                            // DialogResult.
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), global::Ralsanex.FastReporter.HostApplication.Properties.Resources.ReportTemplateError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            // None overrides the button's DialogResult of OK, which would
                            // otherwise close the dialog despite the error.
                            this.DialogResult = DialogResult.None;
                        }
                    }
                    else
                    {
                        // Same error as the other branches, but shown without the main form as
                        // owner.
                        MessageBox.Show(global::Ralsanex.FastReporter.HostApplication.Properties.Resources.ReportTemplateError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        this.DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), global::Ralsanex.FastReporter.HostApplication.Properties.Resources.ReportTemplateError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.None;
                }
            }
        }
        /// <summary>
        /// On click of cancel Button
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes any clearing of TemplateFilePath done while browsing, so ReportSettings
            // matches the saved setting again.
            this.reportSett.TemplateFilePath = global::Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// On change of selection
        /// </summary>
        private void uCtlSpecializedSelectFile_SelectedNodeChanged(object sender, SelectedNodeChangedEventArgs e)
        {
            // First enable OK by node kind, then force it off for a directory: a folder node sets
            // IsFileNodeSelected false and passes the Directory.Exists check, so OK stays disabled
            // and the template path is cleared.
            btnOK.Enabled = e.IsFileNodeSelected;
            if (Directory.Exists(e.SelectedNodePath))
            {
                reportSett.TemplateFilePath = string.Empty;
                btnOK.Enabled = false;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer has added container-owned components.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTemplateForm));
            this.grpBoxSelectTemplate = new GroupBox();
            this.uCtlSpecializedSelectFile = new SpecializedSelectFile();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.grpBoxSelectTemplate.SuspendLayout();
            this.SuspendLayout();
            // grpBoxSelectTemplate
            this.grpBoxSelectTemplate.Controls.Add(this.uCtlSpecializedSelectFile);
            resources.ApplyResources(this.grpBoxSelectTemplate, "grpBoxSelectTemplate");
            this.grpBoxSelectTemplate.Name = "grpBoxSelectTemplate";
            this.grpBoxSelectTemplate.TabStop = false;
            // uCtlSpecializedSelectFile
            resources.ApplyResources(this.uCtlSpecializedSelectFile, "uCtlSpecializedSelectFile");
            this.uCtlSpecializedSelectFile.Name = "uCtlSpecializedSelectFile";
            this.uCtlSpecializedSelectFile.ShowFileExtension = false;
            this.uCtlSpecializedSelectFile.SelectedNodeChanged += new SelectedNodeChangedEventHandler(this.uCtlSpecializedSelectFile_SelectedNodeChanged);
            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // btnOK
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // SelectTemplateForm
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpBoxSelectTemplate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTemplateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grpBoxSelectTemplate.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
