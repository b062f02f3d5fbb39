namespace Ralsanex.Protocol.Application.Framework
{
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// The report generation page (built by ApplicationDirectorUILayoutOrganizer with
    /// ReportGenerationViewPresenter): job information, report header, logger inclusion and the
    /// generate-report group, each control wrapped in the view item IReportGenerationView names.
    /// </summary>
    public class ReportGenerationPage : ApplicationPage, IReportGenerationView
    {
        private const int LabelWidth = 160;
        private const int FieldWidth = 260;
        // The eighteen rows fit the 385-pixel view the organizer gives the report form's workspace.
        private const int RowHeight = 20;

        private readonly XTextBox m_txtJobID = new XTextBox();
        private readonly XTextBox m_txtCircuitID = new XTextBox();
        private readonly XTextBox m_txtContractorName = new XTextBox();
        private readonly XTextBox m_txtCustomerName = new XTextBox();
        private readonly XTextBox m_txtOperatorName = new XTextBox();
        private readonly XTextBox m_txtComment = new XTextBox();
        private readonly XButton m_btnRestoreDefault = new XButton();
        private readonly XTextBox m_txtReportHeader = new XTextBox();
        private readonly XTextBox m_txtReportTitle = new XTextBox();
        private readonly XCheckBox m_chkLoggerInReport = new XCheckBox();
        private readonly XTextBox m_txtFileName = new XTextBox();
        private readonly XButton m_btnSaveReport = new XButton();
        private readonly XTouchComboBox m_cbSaveToDrives = new XTouchComboBox();
        private readonly XCheckBox m_chkViewReport = new XCheckBox();
        private readonly XCheckBox m_chkReportPrompt = new XCheckBox();
        private readonly XTouchComboBox m_cbFileFormat = new XTouchComboBox();
        private readonly XCheckBox m_chkLogoEnable = new XCheckBox();
        private readonly XTouchComboBox m_cbAvailableLogos = new XTouchComboBox();

        private int m_nextTop = 8;

        public ReportGenerationPage()
        {
            SuspendLayout();
            AddRow("Job ID", m_txtJobID);
            AddRow("Circuit ID", m_txtCircuitID);
            AddRow("Contractor name", m_txtContractorName);
            AddRow("Customer name", m_txtCustomerName);
            AddRow("Operator name", m_txtOperatorName);
            AddRow("Comment", m_txtComment);
            AddRow("Report header", m_txtReportHeader);
            AddRow("Report title", m_txtReportTitle);
            AddButton("Restore default", m_btnRestoreDefault);
            AddCheck("Include logger in report", m_chkLoggerInReport);
            AddRow("File name", m_txtFileName);
            AddRow("Save to", m_cbSaveToDrives);
            AddRow("File format", m_cbFileFormat);
            AddCheck("View report after saving", m_chkViewReport);
            AddCheck("Prompt before saving", m_chkReportPrompt);
            AddCheck("Add logo", m_chkLogoEnable);
            AddRow("Logo", m_cbAvailableLogos);
            AddButton("Save report", m_btnSaveReport);
            ResumeLayout(false);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            JobID = factory.CreateXTextViewItem(m_txtJobID);
            CircuitID = factory.CreateXTextViewItem(m_txtCircuitID);
            ContractorName = factory.CreateXTextViewItem(m_txtContractorName);
            CustomerName = factory.CreateXTextViewItem(m_txtCustomerName);
            OperatorName = factory.CreateXTextViewItem(m_txtOperatorName);
            Comment = factory.CreateXTextViewItem(m_txtComment);
            RestoreDefaultButton = factory.CreateXButtonButtonViewItem(m_btnRestoreDefault);
            ReportHeader = factory.CreateXTextViewItem(m_txtReportHeader);
            ReportTitle = factory.CreateXTextViewItem(m_txtReportTitle);
            LoggerInReport = factory.CreateXCheckBoxBooleanViewItem(m_chkLoggerInReport);
            FileName = factory.CreateXTextViewItem(m_txtFileName);
            SaveReportButton = factory.CreateXButtonButtonViewItem(m_btnSaveReport);
            SaveToDrives = factory.CreateXComboBoxListViewItem(m_cbSaveToDrives);
            ViewReport = factory.CreateXCheckBoxBooleanViewItem(m_chkViewReport);
            ReportPrompt = factory.CreateXCheckBoxBooleanViewItem(m_chkReportPrompt);
            FileFormat = factory.CreateXComboBoxListViewItem(m_cbFileFormat);
            LogoEnable = factory.CreateXCheckBoxBooleanViewItem(m_chkLogoEnable);
            AvailableLogos = factory.CreateXComboBoxListViewItem(m_cbAvailableLogos);
        }

        private void AddRow(string caption, Control field)
        {
            Label label = new Label { Text = caption, Location = new Point(8, m_nextTop), Size = new Size(LabelWidth, RowHeight - 2) };
            field.Location = new Point(8 + LabelWidth, m_nextTop);
            field.Size = new Size(FieldWidth, RowHeight - 4);
            Controls.Add(label);
            Controls.Add(field);
            m_nextTop += RowHeight;
        }

        private void AddCheck(string caption, XCheckBox checkBox)
        {
            checkBox.Text = caption;
            checkBox.Location = new Point(8, m_nextTop);
            checkBox.Size = new Size(LabelWidth + FieldWidth, RowHeight - 4);
            Controls.Add(checkBox);
            m_nextTop += RowHeight;
        }

        private void AddButton(string caption, XButton button)
        {
            button.Text = caption;
            button.Location = new Point(8 + LabelWidth, m_nextTop);
            button.Size = new Size(FieldWidth, RowHeight);
            Controls.Add(button);
            m_nextTop += RowHeight + 4;
        }

        #region IReportGenerationView

        public ITextViewItem JobID { get; private set; }
        public ITextViewItem CircuitID { get; private set; }
        public ITextViewItem ContractorName { get; private set; }
        public ITextViewItem CustomerName { get; private set; }
        public ITextViewItem OperatorName { get; private set; }
        public ITextViewItem Comment { get; private set; }
        public IButtonViewItem RestoreDefaultButton { get; private set; }
        public ITextViewItem ReportHeader { get; private set; }
        public ITextViewItem ReportTitle { get; private set; }
        public IBooleanViewItem LoggerInReport { get; private set; }
        public ITextViewItem FileName { get; private set; }
        public IButtonViewItem SaveReportButton { get; private set; }
        public IListViewItem SaveToDrives { get; private set; }
        public IBooleanViewItem ViewReport { get; private set; }
        public IBooleanViewItem ReportPrompt { get; private set; }
        public IListViewItem FileFormat { get; private set; }
        public IBooleanViewItem LogoEnable { get; private set; }
        public IListViewItem AvailableLogos { get; private set; }

        #endregion
    }
}
