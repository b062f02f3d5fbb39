/*
 * A modal form collects job details, report title, header, logo and output format, then generates
 * a report. The generate button asks for a save path and builds an XML report data model from the
 * persistency and preferences managers. It passes that model to the virtual
 * generateReport(XmlDocument) and, when asked, opens the saved file on a worker thread.
 * m_saveReportFileName is shared between the click handler and that thread. Changing the format
 * shows or hides the view option, depending on whether the registry has an association for the
 * extension.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using Microsoft.Win32;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Protocol.Services.Persistency;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.Design.Sui {
    /// <summary>
    /// Summary description for PopupReportGenerator.
    /// </summary>
    public class PopupReportGeneratorBase : System.Windows.Forms.Form {

        #region Public Members
        /// <summary>
        /// Worker thread that opens the saved report. It is created only when viewing is checked
        /// and enabled; Dispose joins it if it is still alive.
        /// </summary>
        private System.Threading.Thread m_viewReportThread;
        protected TopFolder m_topFolder;
        protected XButton m_bttnCancel;
        protected XButton m_bttnClose;
        protected XButton m_bttnDefault;
        /// <summary>
        /// Full path picked in the save dialog. It is reset to empty on each generate click and
        /// read by viewReport on the worker thread, so it must be set before that thread starts.
        /// </summary>
        protected string m_saveReportFileName = string.Empty;
        protected PopupOpenSave m_saveFileDialog;
        protected PopupOpenSave m_logoFileDialog;
        protected EnumComboBox m_cbFileType;
        protected GroupBox m_GbJobInfo;
        protected GroupBox m_GenerationSetting;
        private Label m_lbJobId;
        private Label m_lbContractor;
        private Label m_lbCustomer;
        private Label m_lbComment;
        protected System.Windows.Forms.Label m_OperatorName;
        protected InputDialogTextBox m_tbJobInfo;
        protected InputDialogTextBox m_tbContractor;
        protected InputDialogTextBox m_tbComment;
        protected InputDialogTextBox m_tbCustomer;
        protected InputDialogTextBox m_tbOperator;
        protected InputDialogTextBox m_tbTitle;
        private Label m_lbReportFormat;
        protected SuiCheckBox m_chkViewReport;
        private XButton m_bttnLogo;
        protected GroupBox m_gbCustomizableFields;
        private Label m_lbReportTitle;
        protected InputDialogTextBox m_tbHeader;
        private Label m_lbHeader;
        private Label m_lbSelectedLogo;
        protected InputDialogTextBox m_tbSelectedLogo;
        private Label m_lbCannotView;
        private XButton m_bttnHelp;
        /// <summary>
        /// Subfolder of ReportDataPath where the constructor looks for the default logo file.
        /// </summary>
        static protected string IMAGES_FOLDER = "Images";
        #endregion

        #region Private Members
        /// <summary>
        /// Progress box shown while a report is generated. It is closed and nulled in the generate
        /// handler's finally block, and again in Dispose if still set.
        /// </summary>
        private ApplicationMessageBox m_ApplicationMessageBox = null;
        #endregion

        #region Design Support Members
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors, Dispose, initializeComponent
        /// <summary>
        /// Builds the controls only, leaving m_topFolder null, the file-type combo unfilled and the
        /// labels untranslated. The TopFolder constructor is the one that prepares the form for
        /// generating.
        /// </summary>
        public PopupReportGeneratorBase() {
            this.InitializeComponent();
        }
       
        public PopupReportGeneratorBase(TopFolder topFolder) {
    
            // Must run first, because LoadStrings, the combo fill and setVirtualKeyboard all write
            // to controls created here.
            this.InitializeComponent();

            LoadStrings();

            m_topFolder = topFolder;
            // getAvailableFileType is virtual, and it is called from the constructor. A derived
            // override therefore runs before the derived constructor body, so it must not depend
            // on derived fields. Entries are labelled through the translator under the given key
            // prefix.
            m_cbFileType.FillFromList(getAvailableFileType(), 
                typeof(FileTypeExtension), 
                SuiBase.Instance.ProtocolTranslator, "Protocol.FileExtension");
            // html is the initial format.
            m_cbFileType.SelectedEnumValue = FileTypeExtension.html;

            // Validation is switched on for each editable text box. The read-only logo box is left
            // out.
            m_tbComment.Validate = true;
            m_tbContractor.Validate = true;
            m_tbCustomer.Validate = true;
            m_tbJobInfo.Validate = true;
            m_tbOperator.Validate = true;
            m_tbTitle.Validate = true;
            m_tbHeader.Validate = true;

            setVirtualKeyboard();

            // Set Default Report Logo
            SuiBase sui = SuiBase.Instance;
            string dir = sui.ReportDataPath;
            // The logo file name comes from the default value of a key setting; the cast throws
            // InvalidCastException if that value is not a string. Example: ReportDataPath
            // "D:\Reports" and file "logo.png" give "D:\Reports\Images\logo.png". If the file
            // value is rooted, Path.Combine returns it unchanged.
            string file = (string)KeySettingFactoryBase.Instance().GetDefaultKeySetting("ReportGenerator_SelectedLogo").Value;
            string folder = Path.Combine(dir, IMAGES_FOLDER);
            folder = Path.Combine(folder, file);
            m_tbSelectedLogo.Text = folder;
        }
       
        protected override void Dispose(bool disposing) {

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                // A generation still running its viewer thread is waited for on dispose, so that
                // thread does not outlive the form.
                if (m_viewReportThread !=null && m_viewReportThread.IsAlive) {
                    // Blocks the disposing thread until viewReport returns. viewReport only
                    // launches a process, so the wait is short.
                    m_viewReportThread.Join();
                }
                if (m_ApplicationMessageBox != null) {
                    // Closes a progress box that was still open when the form was disposed.
                    m_ApplicationMessageBox.CloseDialog();
                    m_ApplicationMessageBox = null;
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Initializes control members
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PopupReportGeneratorBase));
            m_bttnCancel = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            m_bttnClose = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            m_bttnDefault = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            m_cbFileType = new Ralsanex.Protocol.Design.Sui.EnumComboBox();
            m_GbJobInfo = new System.Windows.Forms.GroupBox();
            m_tbOperator = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_tbCustomer = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_tbComment = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_tbContractor = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_tbJobInfo = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_OperatorName = new System.Windows.Forms.Label();
            m_lbComment = new System.Windows.Forms.Label();
            m_lbCustomer = new System.Windows.Forms.Label();
            m_lbContractor = new System.Windows.Forms.Label();
            m_lbJobId = new System.Windows.Forms.Label();
            m_tbTitle = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_GenerationSetting = new System.Windows.Forms.GroupBox();
            m_lbCannotView = new System.Windows.Forms.Label();
            m_chkViewReport = new Ralsanex.Protocol.Design.Sui.SuiCheckBox();
            m_lbReportFormat = new System.Windows.Forms.Label();
            m_bttnLogo = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            m_gbCustomizableFields = new System.Windows.Forms.GroupBox();
            m_lbSelectedLogo = new System.Windows.Forms.Label();
            m_tbSelectedLogo = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_lbHeader = new System.Windows.Forms.Label();
            m_tbHeader = new Ralsanex.Protocol.Design.Sui.InputDialogTextBox();
            m_lbReportTitle = new System.Windows.Forms.Label();
            m_bttnHelp = new Ralsanex.Kernos.UI.Controls.Win.XButton();
            m_GbJobInfo.SuspendLayout();
            m_GenerationSetting.SuspendLayout();
            m_gbCustomizableFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bttnCancel
            // 
            m_bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_bttnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnCancel.Location = new System.Drawing.Point(448, 352);
            m_bttnCancel.Name = "m_bttnCancel";
            m_bttnCancel.Size = new System.Drawing.Size(75, 28);
            m_bttnCancel.TabIndex = 1;
            m_bttnCancel.Text = "Cancel";
            m_bttnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            // 
            // m_bttnClose
            // 
            m_bttnClose.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnClose.Location = new System.Drawing.Point(364, 352);
            m_bttnClose.Name = "m_bttnClose";
            m_bttnClose.Size = new System.Drawing.Size(75, 28);
            m_bttnClose.TabIndex = 0;
            m_bttnClose.Text = "Ok";
            m_bttnClose.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnClose.Click += new System.EventHandler(this.m_bttnClose_Click);
            // 
            // m_bttnDefault
            // 
            m_bttnDefault.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnDefault.Location = new System.Drawing.Point(280, 352);
            m_bttnDefault.Name = "m_bttnDefault";
            m_bttnDefault.Size = new System.Drawing.Size(75, 28);
            m_bttnDefault.TabIndex = 2;
            m_bttnDefault.Text = "Default";
            m_bttnDefault.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnDefault.Click += new System.EventHandler(this.m_bttnDefault_Click);
            // 
            // m_cbFileType
            // 
            m_cbFileType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            m_cbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cbFileType.IntegralHeight = false;
            m_cbFileType.ItemHeight = 15;
            m_cbFileType.Items.AddRange(new object[] {
            "Html",
            "Pdf",
            "Cvs",
            "Txt"});
            m_cbFileType.ListItemHeight = 28;
            m_cbFileType.Location = new System.Drawing.Point(96, 20);
            m_cbFileType.Name = "m_cbFileType";
            m_cbFileType.SelectedIndexNoEvent = -1;
            m_cbFileType.SettingElement = null;
            m_cbFileType.Size = new System.Drawing.Size(160, 21);
            m_cbFileType.TabIndex = 0;
            m_cbFileType.TextTrimMode = System.Drawing.StringTrimming.Word;
            m_cbFileType.SelectedIndexChanged += new System.EventHandler(this.m_cbFileType_SelectedIndexChanged);
            // 
            // m_GbJobInfo
            // 
            m_GbJobInfo.Controls.Add(m_tbOperator);
            m_GbJobInfo.Controls.Add(m_tbCustomer);
            m_GbJobInfo.Controls.Add(m_tbComment);
            m_GbJobInfo.Controls.Add(m_tbContractor);
            m_GbJobInfo.Controls.Add(m_tbJobInfo);
            m_GbJobInfo.Controls.Add(m_OperatorName);
            m_GbJobInfo.Controls.Add(m_lbComment);
            m_GbJobInfo.Controls.Add(m_lbCustomer);
            m_GbJobInfo.Controls.Add(m_lbContractor);
            m_GbJobInfo.Controls.Add(m_lbJobId);
            m_GbJobInfo.Location = new System.Drawing.Point(4, 4);
            m_GbJobInfo.Name = "m_GbJobInfo";
            m_GbJobInfo.Size = new System.Drawing.Size(520, 168);
            m_GbJobInfo.TabIndex = 4;
            m_GbJobInfo.TabStop = false;
            m_GbJobInfo.Text = "Job Information";
            // 
            // m_tbOperator
            // 
            m_tbOperator.EditLabel = "";
            m_tbOperator.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbOperator.Location = new System.Drawing.Point(96, 100);
            m_tbOperator.MaskFormat = "";
            m_tbOperator.MaskString = "";
            m_tbOperator.MaxCharCount = 256;
            m_tbOperator.MaxValue = null;
            m_tbOperator.MinCharCount = 0;
            m_tbOperator.MinValue = null;
            m_tbOperator.Name = "m_tbOperator";
            m_tbOperator.SettingElement = null;
            m_tbOperator.Size = new System.Drawing.Size(416, 21);
            m_tbOperator.TabIndex = 3;
            m_tbOperator.Text = "";
            m_tbOperator.ValidationMethod = null;
            // 
            // m_tbCustomer
            // 
            m_tbCustomer.EditLabel = "";
            m_tbCustomer.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbCustomer.Location = new System.Drawing.Point(96, 72);
            m_tbCustomer.MaskFormat = "";
            m_tbCustomer.MaskString = "";
            m_tbCustomer.MaxCharCount = 256;
            m_tbCustomer.MaxValue = null;
            m_tbCustomer.MinCharCount = 0;
            m_tbCustomer.MinValue = null;
            m_tbCustomer.Name = "m_tbCustomer";
            m_tbCustomer.SettingElement = null;
            m_tbCustomer.Size = new System.Drawing.Size(416, 21);
            m_tbCustomer.TabIndex = 2;
            m_tbCustomer.Text = "";
            m_tbCustomer.ValidationMethod = null;
            // 
            // m_tbComment
            // 
            m_tbComment.AcceptsReturn = true;
            m_tbComment.EditLabel = "";
            m_tbComment.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbComment.Location = new System.Drawing.Point(96, 128);
            m_tbComment.MaskFormat = "";
            m_tbComment.MaskString = "";
            m_tbComment.MaxCharCount = 256;
            m_tbComment.MaxValue = null;
            m_tbComment.MinCharCount = 0;
            m_tbComment.MinValue = null;
            m_tbComment.Multiline = true;
            m_tbComment.Name = "m_tbComment";
            m_tbComment.SettingElement = null;
            m_tbComment.Size = new System.Drawing.Size(416, 32);
            m_tbComment.TabIndex = 4;
            m_tbComment.Text = "";
            m_tbComment.ValidationMethod = null;
            // 
            // m_tbContractor
            // 
            m_tbContractor.EditLabel = "";
            m_tbContractor.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbContractor.Location = new System.Drawing.Point(96, 44);
            m_tbContractor.MaskFormat = "";
            m_tbContractor.MaskString = "";
            m_tbContractor.MaxCharCount = 256;
            m_tbContractor.MaxValue = null;
            m_tbContractor.MinCharCount = 0;
            m_tbContractor.MinValue = null;
            m_tbContractor.Name = "m_tbContractor";
            m_tbContractor.SettingElement = null;
            m_tbContractor.Size = new System.Drawing.Size(416, 21);
            m_tbContractor.TabIndex = 1;
            m_tbContractor.Text = "";
            m_tbContractor.ValidationMethod = null;
            // 
            // m_tbJobInfo
            // 
            m_tbJobInfo.EditLabel = "";
            m_tbJobInfo.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbJobInfo.Location = new System.Drawing.Point(96, 16);
            m_tbJobInfo.MaskFormat = "";
            m_tbJobInfo.MaskString = "";
            m_tbJobInfo.MaxCharCount = 256;
            m_tbJobInfo.MaxValue = null;
            m_tbJobInfo.MinCharCount = 0;
            m_tbJobInfo.MinValue = null;
            m_tbJobInfo.Name = "m_tbJobInfo";
            m_tbJobInfo.SettingElement = null;
            m_tbJobInfo.Size = new System.Drawing.Size(416, 21);
            m_tbJobInfo.TabIndex = 0;
            m_tbJobInfo.Text = "";
            m_tbJobInfo.ValidationMethod = null;
            // 
            // m_OperatorName
            // 
            m_OperatorName.Location = new System.Drawing.Point(12, 104);
            m_OperatorName.Name = "m_OperatorName";
            m_OperatorName.Size = new System.Drawing.Size(88, 16);
            m_OperatorName.TabIndex = 4;
            m_OperatorName.Text = "Operator Name";
            // 
            // m_lbComment
            // 
            m_lbComment.Location = new System.Drawing.Point(12, 132);
            m_lbComment.Name = "m_lbComment";
            m_lbComment.Size = new System.Drawing.Size(64, 16);
            m_lbComment.TabIndex = 3;
            m_lbComment.Text = "Comment";
            // 
            // m_lbCustomer
            // 
            m_lbCustomer.Location = new System.Drawing.Point(12, 76);
            m_lbCustomer.Name = "m_lbCustomer";
            m_lbCustomer.Size = new System.Drawing.Size(64, 16);
            m_lbCustomer.TabIndex = 2;
            m_lbCustomer.Text = "Customer";
            // 
            // m_lbContractor
            // 
            m_lbContractor.Location = new System.Drawing.Point(12, 48);
            m_lbContractor.Name = "m_lbContractor";
            m_lbContractor.Size = new System.Drawing.Size(64, 16);
            m_lbContractor.TabIndex = 1;
            m_lbContractor.Text = "Contractor";
            // 
            // m_lbJobId
            // 
            m_lbJobId.Location = new System.Drawing.Point(12, 20);
            m_lbJobId.Name = "m_lbJobId";
            m_lbJobId.Size = new System.Drawing.Size(64, 16);
            m_lbJobId.TabIndex = 0;
            m_lbJobId.Text = "Job Id";
            // 
            // m_tbTitle
            // 
            m_tbTitle.EditLabel = "";
            m_tbTitle.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbTitle.Location = new System.Drawing.Point(92, 20);
            m_tbTitle.MaskFormat = "";
            m_tbTitle.MaskString = "";
            m_tbTitle.MaxCharCount = 256;
            m_tbTitle.MaxValue = null;
            m_tbTitle.MinCharCount = 0;
            m_tbTitle.MinValue = null;
            m_tbTitle.Name = "m_tbTitle";
            m_tbTitle.SettingElement = null;
            m_tbTitle.Size = new System.Drawing.Size(336, 21);
            m_tbTitle.TabIndex = 0;
            m_tbTitle.Text = "";
            m_tbTitle.ValidationMethod = null;
            // 
            // m_GenerationSetting
            // 
            m_GenerationSetting.Controls.Add(m_lbCannotView);
            m_GenerationSetting.Controls.Add(m_chkViewReport);
            m_GenerationSetting.Controls.Add(m_lbReportFormat);
            m_GenerationSetting.Controls.Add(m_cbFileType);
            m_GenerationSetting.Location = new System.Drawing.Point(4, 292);
            m_GenerationSetting.Name = "m_GenerationSetting";
            m_GenerationSetting.Size = new System.Drawing.Size(520, 52);
            m_GenerationSetting.TabIndex = 6;
            m_GenerationSetting.TabStop = false;
            m_GenerationSetting.Text = "Generation Settings";
            // 
            // m_lbCannotView
            //             
            m_lbCannotView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            m_lbCannotView.Location = new System.Drawing.Point(260, 16);
            m_lbCannotView.Name = "m_lbCannotView";
            m_lbCannotView.Size = new System.Drawing.Size(252, 28);
            m_lbCannotView.TabIndex = 24;
            m_lbCannotView.Visible = false;
            // 
            // m_chkViewReport
            // 
            m_chkViewReport.Location = new System.Drawing.Point(268, 16);
            m_chkViewReport.Name = "m_chkViewReport";
            m_chkViewReport.SettingElement = null;
            m_chkViewReport.Size = new System.Drawing.Size(216, 32);
            m_chkViewReport.TabIndex = 1;
            m_chkViewReport.Text = "View Report After Generation";
            // 
            // m_lbReportFormat
            // 
            m_lbReportFormat.Location = new System.Drawing.Point(12, 24);
            m_lbReportFormat.Name = "m_lbReportFormat";
            m_lbReportFormat.Size = new System.Drawing.Size(83, 16);
            m_lbReportFormat.TabIndex = 23;
            m_lbReportFormat.Text = "Report Format";
            // 
            // m_bttnLogo
            // 
            m_bttnLogo.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnLogo.Location = new System.Drawing.Point(436, 76);
            m_bttnLogo.Name = "m_bttnLogo";
            m_bttnLogo.Size = new System.Drawing.Size(75, 28);
            m_bttnLogo.TabIndex = 3;
            m_bttnLogo.Text = "Browse...";
            m_bttnLogo.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnLogo.Click += new System.EventHandler(this.m_bttnLogo_Click);
            // 
            // m_gbCustomizableFields
            // 
            m_gbCustomizableFields.Controls.Add(m_lbSelectedLogo);
            m_gbCustomizableFields.Controls.Add(m_tbSelectedLogo);
            m_gbCustomizableFields.Controls.Add(m_lbHeader);
            m_gbCustomizableFields.Controls.Add(m_tbHeader);
            m_gbCustomizableFields.Controls.Add(m_lbReportTitle);
            m_gbCustomizableFields.Controls.Add(m_tbTitle);
            m_gbCustomizableFields.Controls.Add(m_bttnLogo);
            m_gbCustomizableFields.Location = new System.Drawing.Point(4, 176);
            m_gbCustomizableFields.Name = "m_gbCustomizableFields";
            m_gbCustomizableFields.Size = new System.Drawing.Size(520, 112);
            m_gbCustomizableFields.TabIndex = 5;
            m_gbCustomizableFields.TabStop = false;
            m_gbCustomizableFields.Text = "Report Settings";
            // 
            // m_lbSelectedLogo
            // 
            m_lbSelectedLogo.Location = new System.Drawing.Point(12, 84);
            m_lbSelectedLogo.Name = "m_lbSelectedLogo";
            m_lbSelectedLogo.Size = new System.Drawing.Size(80, 16);
            m_lbSelectedLogo.TabIndex = 31;
            m_lbSelectedLogo.Text = "Selected Logo";
            // 
            // m_tbSelectedLogo
            // 
            m_tbSelectedLogo.EditLabel = "";
            m_tbSelectedLogo.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbSelectedLogo.Location = new System.Drawing.Point(92, 80);
            m_tbSelectedLogo.MaskFormat = "";
            m_tbSelectedLogo.MaskString = "";
            m_tbSelectedLogo.MaxCharCount = 256;
            m_tbSelectedLogo.MaxValue = null;
            m_tbSelectedLogo.MinCharCount = 0;
            m_tbSelectedLogo.MinValue = null;
            m_tbSelectedLogo.Name = "m_tbSelectedLogo";
            m_tbSelectedLogo.ReadOnly = true;
            m_tbSelectedLogo.SettingElement = null;
            m_tbSelectedLogo.Size = new System.Drawing.Size(336, 21);
            m_tbSelectedLogo.TabIndex = 2;
            m_tbSelectedLogo.TabStop = false;
            m_tbSelectedLogo.Text = "";
            m_tbSelectedLogo.ValidationMethod = null;
            // 
            // m_lbHeader
            // 
            m_lbHeader.Location = new System.Drawing.Point(12, 56);
            m_lbHeader.Name = "m_lbHeader";
            m_lbHeader.Size = new System.Drawing.Size(80, 16);
            m_lbHeader.TabIndex = 29;
            m_lbHeader.Text = "Report Header";
            // 
            // m_tbHeader
            // 
            m_tbHeader.EditLabel = "";
            m_tbHeader.KeyboardType = Ralsanex.Kernos.UI.VirtualKeyboard.KeyboardType.FullKeyboard;
            m_tbHeader.Location = new System.Drawing.Point(92, 52);
            m_tbHeader.MaskFormat = "";
            m_tbHeader.MaskString = "";
            m_tbHeader.MaxCharCount = 256;
            m_tbHeader.MaxValue = null;
            m_tbHeader.MinCharCount = 0;
            m_tbHeader.MinValue = null;
            m_tbHeader.Name = "m_tbHeader";
            m_tbHeader.SettingElement = null;
            m_tbHeader.Size = new System.Drawing.Size(336, 21);
            m_tbHeader.TabIndex = 1;
            m_tbHeader.Text = "";
            m_tbHeader.ValidationMethod = null;
            // 
            // m_lbReportTitle
            // 
            m_lbReportTitle.Location = new System.Drawing.Point(12, 24);
            m_lbReportTitle.Name = "m_lbReportTitle";
            m_lbReportTitle.Size = new System.Drawing.Size(64, 16);
            m_lbReportTitle.TabIndex = 27;
            m_lbReportTitle.Text = "Report Title";
            // 
            // m_bttnHelp
            // 
            m_bttnHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_bttnHelp.Image")));
            m_bttnHelp.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnHelp.Location = new System.Drawing.Point(4, 352);
            m_bttnHelp.Name = "m_bttnHelp";
            m_bttnHelp.Size = new System.Drawing.Size(28, 28);
            m_bttnHelp.TabIndex = 3;
            m_bttnHelp.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_bttnHelp.Click += new System.EventHandler(this.m_bttnHelp_Click);
            // 
            // PopupReportGeneratorBase
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(530, 387);
            Controls.Add(m_bttnHelp);
            Controls.Add(m_bttnDefault);
            Controls.Add(m_gbCustomizableFields);
            Controls.Add(m_GenerationSetting);
            Controls.Add(m_GbJobInfo);
            Controls.Add(m_bttnCancel);
            Controls.Add(m_bttnClose);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PopupReportGeneratorBase";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ReportGenerator";
            HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PopupReportGeneratorBase_HelpRequested);
            m_GbJobInfo.ResumeLayout(false);
            m_GenerationSetting.ResumeLayout(false);
            m_gbCustomizableFields.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Provide the list of all available output file type.
        /// By default, the list contains the file type handle by the Ralsanex.Design.ReportGenerator,
        /// but derived classes might provide theirs own list of types.
        /// </summary>
        protected virtual ArrayList getAvailableFileType() {
            // Derived classes override this to replace the list. Each entry must be a
            // FileTypeExtension value, because the constructor fills the combo with that enum
            // type.
            ArrayList list = new ArrayList();
            //Add the types for the generator included with SUI.
            list.Add(FileTypeExtension.html);
            list.Add(FileTypeExtension.csv);
            list.Add(FileTypeExtension.pdf);
            list.Add(FileTypeExtension.txt);
            return list;
        }

        /// <summary>
        /// The base version does nothing. Without an override no file is written, so viewReport
        /// finds no file and opens nothing.
        /// </summary>
        protected virtual void generateReport(XmlDocument currentDoc) {
        }

        /// <summary>
        /// The default display shows only the exception message; filename is not used.
        /// </summary>
        protected virtual void displayErrorOpenFileMessage(OpenSaveException ose, string filename) {

            System.Windows.Forms.MessageBox.Show(ose.Message, "PopupReportGenerator", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Generate handler. It picks the save path, shows a progress box, builds and generates the
        /// report synchronously on the UI thread, and then optionally starts the viewer thread.
        /// </summary>
        private void m_bttnClose_Click(object sender,EventArgs e) {
            SuiBase baseInstance = SuiBase.Instance;
            Translator translatorInstance = SuiBase.Instance.ProtocolTranslator;
            string fileName = string.Empty;
            if (baseInstance != null) {
                m_saveReportFileName = string.Empty;
                m_saveFileDialog = new PopupOpenSave();
                string openFolder = baseInstance.ReportDataPath;
                // The extension is the enum name, e.g. "html". It feeds the default file name, the
                // filter and the default extension.
                string ext = ((FileTypeExtension)m_cbFileType.SelectedEnumValue).ToString();
                // The cast throws InvalidCastException if m_topFolder is not a TopFolderTest.
                fileName = ((TopFolderTest)m_topFolder).GetFileToSaveDefaultName(openFolder, 0, ext);
                // With Files translated as "Files" and ext "html", the filter becomes "html Files
                // (*.html)|*.html||".
                m_saveFileDialog.Filter = ext + " " + translatorInstance.GetString("Protocol.Common.Files") + " (*." + ext + ")|*." + ext + "||";
                m_saveFileDialog.DialogTitleSave = translatorInstance.GetString("Protocol.Presentation.Message.SaveReport");
                m_saveFileDialog.DefExt = ext;
                m_saveFileDialog.FileName = fileName;
                m_saveFileDialog.FolderName = openFolder;
                m_saveFileDialog.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditFileName.EnterFileName");
                m_saveFileDialog.InputDialogTitle = translatorInstance.GetString("Protocol.Presentation.Message.SaveReport");
                // The form's window handle is passed to the dialog as its owner.
                int handle = Handle.ToInt32();
                // A false result discards the dialog, and nothing is generated.
                if (m_saveFileDialog.ShowSaveDlg(ref handle)) {
                    try{
                        m_saveReportFileName = m_saveFileDialog.FileName;
                        // Repaints before the blocking work, since the UI thread cannot repaint
                        // while generation runs.
                        this.Refresh();
                        SuiBase.Instance.Refresh();
                        m_ApplicationMessageBox = new ApplicationMessageBox();
                        // The "\n" is passed as format argument 0 of the translated message.
                        m_ApplicationMessageBox.Show(this, string.Format(translatorInstance.GetString("Protocol.Presentation.Message.OperationMakeTakeSomeTime"), "\n"),
                            translatorInstance.GetString("Protocol.Presentation.Message.Title.ReportGenerationProgress"));
                        this.Refresh();
                        SuiBase.Instance.Refresh();
                        Cursor.Current = Cursors.WaitCursor;
                    #region generate a report according to file type extension
                        // Exceptions from building or generating are caught inside, so control
                        // still reaches the viewer check and the finally block.
                        generateReport();
                    #endregion
                        // Enabled is false when the format has no registry association, so a stale
                        // Checked state alone does not start the viewer.
                        if (m_chkViewReport.Checked && m_chkViewReport.Enabled) {
                            // The thread starts only after generateReport returns, so any file
                            // written is complete when viewReport checks for it.
                            m_viewReportThread = new Thread(new ThreadStart(viewReport));
                            m_viewReportThread.Name="ViewReport";
                            m_viewReportThread.Start();
                        }
                    }
                     finally{
                         // Runs even if something above throws, so the progress box and wait
                         // cursor never stay up.
                         if (m_ApplicationMessageBox != null) {
                             m_ApplicationMessageBox.CloseDialog();
                             m_ApplicationMessageBox = null;
                         }
                        Cursor.Current = Cursors.Default;
                    }
                }
                else {
                    m_saveFileDialog = null;
                }
            }
        }
        /// <summary>
        /// Config path is DataPath plus "Configuration" with no separator inserted. For example,
        /// "C:\Data\" gives "C:\Data\Configuration", so DataPath must end with a separator.
        /// </summary>
        private void generateReport() {
            try {
                SuiPersistencyMgr persistencyMgr = SuiBase.Instance.RequestSuiPersistencyMgr();
                string testResultsData = persistencyMgr.GenerateReportDataModel(((FolderManagerTest)this.m_topFolder.InstFolderManager).DataPath + "Configuration", 
                                                                                ((FolderManagerTest)this.m_topFolder.InstFolderManager).TestNumber);
                SuiPreferencesMgr suiPreferencesMgr = SuiBase.Instance.SuiPreferencesInstance.SuiPreferencesMgr;
                // The preferences manager takes the XML string from persistency and returns a new
                // one. LoadXml throws XmlException if the result is malformed, and the general
                // catch handles that.
                testResultsData = suiPreferencesMgr.GenerateReportDataModel(testResultsData);
                XmlDocument currentDoc = new XmlDocument();
                currentDoc.LoadXml(testResultsData);
                generateReport(currentDoc);
            }catch (ReportGenerationException ex) {
                // I/O failures show only the inner message under a translated title. Other
                // generation failures show the full exception text.
                if (ex.InnerException is IOException) {
                    System.Windows.Forms.MessageBox.Show(ex.InnerException.Message, 
                        SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.Title.ErrorSavingFile"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }catch (Exception ex) {
                // Covers everything else, including XML parse errors and failed casts of the
                // folder manager.
                System.Windows.Forms.MessageBox.Show("An error occurred during the creation of your report.\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Runs on the worker thread. If the file does not exist, nothing happens. Otherwise
        /// Process.Start opens it with its associated application, which keeps running after the
        /// Process object is disposed.
        /// </summary>
        private void viewReport() {
            try {
                using (Process p =new Process()) {
                    if (File.Exists(m_saveReportFileName)) { //Report overview screen file
                        p.StartInfo.FileName = m_saveReportFileName;
                        p.Start();
                    }
                }
            }
            catch (Win32Exception WinEx) {
                // Raised when the file cannot be opened, for example when no application is
                // associated. The message box is shown from the worker thread.
                System.Windows.Forms.MessageBox.Show(WinEx.Message);
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Browse handler for the logo. It opens an image picker starting at the current logo's
        /// folder and writes the chosen path into the read-only logo box only if the dialog reports
        /// success.
        /// </summary>
        private void m_bttnLogo_Click(object sender, EventArgs e) {
            SuiBase baseInstance = SuiBase.Instance;
            Translator translatorInstance = SuiBase.Instance.ProtocolTranslator;
            string fileName = string.Empty;
            if (baseInstance != null) {
                Cursor = Cursors.WaitCursor;
                m_logoFileDialog = new PopupOpenSave();
                string filter = "All image files";
                m_logoFileDialog.ButtonCancel = translatorInstance.GetString("Protocol.Presentation.Cancel");
                m_logoFileDialog.ButtonOpen = translatorInstance.GetString("Protocol.Presentation.Open");                
                m_logoFileDialog.CreatePrompt = false;
                m_logoFileDialog.Filter = filter + "|*.jpg;*.gif;*.bmp;*.png;*.jpeg";
                m_logoFileDialog.DefExt = "jpg";
                m_logoFileDialog.DialogTitleOpen = translatorInstance.GetString("Protocol.PopupOpenSave.LogoFileName");
                // FileName is assigned again two lines below, so only the bare file name from that
                // later assignment reaches the dialog.
                m_logoFileDialog.FileName = m_tbSelectedLogo.Text;
                m_logoFileDialog.FolderName = Path.GetDirectoryName(m_tbSelectedLogo.Text);
                m_logoFileDialog.FileName = Path.GetFileName(m_tbSelectedLogo.Text);
                m_logoFileDialog.EditLabel = translatorInstance.GetString("Protocol.InputDialog.Title.LogoFileName");
                m_logoFileDialog.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.EditLabel.LogoFileName");
                int handle = Handle.ToInt32();
                // A zero int passed by reference to ShowOpenDlg.
                int nON = IntPtr.Zero.ToInt32();
                string selFile= string.Empty;
                try{
                    bool opened = m_logoFileDialog.ShowOpenDlg(ref handle, ref nON);
                    // Combined even when the dialog was cancelled, but applied only when opened is
                    // true.
                    selFile = Path.Combine(m_logoFileDialog.FolderName, m_logoFileDialog.FileName);
                    // The dialog is dropped right after its result is read.
                    m_logoFileDialog = null;
                    if (opened) {
                        m_tbSelectedLogo.Text = selFile;
                   }
                }catch (OpenSaveException oe) {
                    // selFile is still empty here if ShowOpenDlg itself threw, because the
                    // assignment comes after it.
                    displayErrorOpenFileMessage(oe, selFile );
               }finally {
                    Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// No-op in the base class; derived forms override it to restore their defaults.
        /// </summary>
        protected virtual void m_bttnDefault_Click(object sender, EventArgs e) {}

        /// <summary>
        /// Uses the combo's displayed text as the extension. For "html" it opens
        /// HKEY_CLASSES_ROOT\.html. If that key exists, the view option is shown and enabled;
        /// otherwise the "cannot view" label takes its place.
        /// </summary>
        private void m_cbFileType_SelectedIndexChanged(object sender, EventArgs e) {
            string typeSelected = m_cbFileType.Text;
            RegistryKey assocKey = Registry.ClassesRoot.OpenSubKey("."+typeSelected);
            if (assocKey != null) {
                m_lbCannotView.Visible = false;
                m_chkViewReport.Visible = true;
                m_chkViewReport.Enabled = true;
                // Releases the registry handle. In the else branch the key is null, so there is
                // nothing to close.
                assocKey.Close();
            } else {
                m_lbCannotView.Visible = true;
                m_chkViewReport.Visible = false;
                // Disabling matters as well as hiding, because the generate handler tests Enabled
                // before starting the viewer.
                m_chkViewReport.Enabled = false;
            }
        }

        /// <summary>
        /// Posts the help request with this form's handle and the context id for
        /// "POPUP_REPORT_GENERATOR", but only when a PageInventoryBase instance exists.
        /// </summary>
        private void m_bttnHelp_Click( object sender, EventArgs e ) {
            PageInventoryBase pageInventoryInstance = PageInventoryBase.Instance();
            if (pageInventoryInstance != null) {
                HelpTopicIdFactoryBase helpFactoryInstance = HelpTopicIdFactoryBase.Instance();
                ShowHelpDelegate D = new ShowHelpDelegate( SuiBase.Instance.ShowHelp );
                // BeginInvoke queues the call, so the click handler returns before help is shown.
                BeginInvoke(D, new object[] { Handle, helpFactoryInstance.GetContextId("POPUP_REPORT_GENERATOR") });
            }
        }

        private void PopupReportGeneratorBase_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
            // F1 is routed to the help button handler asynchronously, with the HelpEventArgs
            // passed as its EventArgs.
            this.BeginInvoke(new EventHandler(m_bttnHelp_Click), new object[] { sender, hlpevent });
            // Marking the event handled stops it from bubbling to parent controls.
            hlpevent.Handled = true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Called from the constructor before m_topFolder is assigned, so overrides must not use
        /// it. It replaces the designer texts: the Ok button gets the "Generate" key and Cancel
        /// gets the "Close" key.
        /// </summary>
        protected virtual void LoadStrings() {
            Translator translatorInstance = SuiBase.Instance.ProtocolTranslator;

            //Group Job Information and label
            m_GbJobInfo.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation");
            m_lbJobId.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation.JobId");
            m_lbContractor.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation.Contractor");
            m_lbCustomer.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation.Customer");
            m_OperatorName.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation.OperatorName");
            m_lbComment.Text = translatorInstance.GetString("Protocol.ReportGenerator.JobInformation.Comment");

            //Group Report Settings and label
            m_gbCustomizableFields.Text = translatorInstance.GetString("Protocol.ReportGenerator.ReportSettings");
            m_lbReportTitle.Text = translatorInstance.GetString("Protocol.ReportGenerator.ReportSettings.ReportTitle");
            m_lbHeader.Text = translatorInstance.GetString("Protocol.ReportGenerator.ReportSettings.ReportHeader");
            m_lbSelectedLogo.Text = translatorInstance.GetString("Protocol.ReportGenerator.ReportSettings.SelectedLogo");

            //Group Generating Settings and label
            m_GenerationSetting.Text = translatorInstance.GetString("Protocol.ReportGenerator.GeneratingSettings");
            m_lbReportFormat.Text = translatorInstance.GetString("Protocol.ReportGenerator.GeneratingSettings.ReportFormat");
            m_chkViewReport.Text = translatorInstance.GetString("Protocol.ReportGenerator.GeneratingSettings.ViewReportAfterGeneration");

            //Buttons
            m_bttnLogo.Text = translatorInstance.GetString("Protocol.Presentation.Browse");
            m_bttnClose.Text = translatorInstance.GetString("Protocol.Presentation.Generate");
            m_bttnCancel.Text = translatorInstance.GetString("Protocol.Presentation.Close");
            m_bttnDefault.Text = translatorInstance.GetString("Protocol.Presentation.Default");

            //Labels
            m_lbCannotView.Text = translatorInstance.GetString("Protocol.ReportGenerator.GeneratingSettings.CannotViewFile");
        }

        /// <summary>
        /// Gives each editable text box a translated input dialog title and edit label, and makes
        /// this form the virtual keyboard owner. The read-only logo box is left out.
        /// </summary>
        private void setVirtualKeyboard() {
            Translator translatorInstance = SuiBase.Instance.ProtocolTranslator;

            //Group Job Information
            m_tbJobInfo.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.JobId");
            m_tbJobInfo.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.JobId");
            m_tbJobInfo.VirtualKeyboardOwner = this;
            m_tbContractor.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.Contractor");
            m_tbContractor.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.Contractor");
            m_tbContractor.VirtualKeyboardOwner = this;
            m_tbCustomer.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.Customer");
            m_tbCustomer.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.Customer");
            m_tbCustomer.VirtualKeyboardOwner = this;
            m_tbOperator.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.OperatorName");
            m_tbOperator.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.OperatorName");
            m_tbOperator.VirtualKeyboardOwner = this;
            m_tbComment.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.Comment");
            m_tbComment.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.Comment");
            m_tbComment.VirtualKeyboardOwner = this;

            //Group Report Settings
            m_tbTitle.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.ReportTitle");
            m_tbTitle.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.ReportTitle");
            m_tbTitle.VirtualKeyboardOwner = this;
            m_tbHeader.InputDialogTitle = translatorInstance.GetString("Protocol.InputDialog.Title.HeaderTitle");
            m_tbHeader.EditLabel = translatorInstance.GetString("Protocol.InputDialog.EditLabel.HeaderTitle");
            m_tbHeader.VirtualKeyboardOwner = this;
        }

        /// <summary>
        /// Takes the target text box from the keyboard settings' Tag and copies the entered value
        /// into it. The cast throws InvalidCastException if the Tag holds another type.
        /// </summary>
        private void ValidateProc(Object sender, ValidationArgs v) {
            Control c = (InputDialogTextBox)((VirtualKeyboard)sender).KeyboardSettings.Tag;
            c.Text = v.EnteredValue.ToString();
        }
        #endregion
    }
}
