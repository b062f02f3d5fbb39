namespace Ralsanex.Protocol.Application.Core
{
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.Core.Properties;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// The module details form (built by ApplicationDirectorUILayoutOrganizer with
    /// ModuleDetailsPresenter, opened from the About form): one caption and one value label for
    /// each text item IModuleDetailsView names, and a Close button.
    /// </summary>
    public class ModuleDetailsForm : ApplicationForm, IModuleDetailsView
    {
        private const int RowHeight = 30;

        private readonly XLabel m_lblModuleID = new XLabel();
        private readonly XLabel m_lblSerialNumber = new XLabel();
        private readonly XLabel m_lblAssemblyHardwareRevision = new XLabel();
        private readonly XLabel m_lblCalibrationDate = new XLabel();
        private readonly XLabel m_lblSoftwareProductVersion = new XLabel();
        private readonly XButton m_btnClose = new XButton();

        private int m_nextTop = 12;

        public ModuleDetailsForm()
        {
            SuspendLayout();
            Text = LanguageResources.ModuleDetails;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(460, 5 * RowHeight + 70);
            AddRow(LanguageResources.ModuleID, m_lblModuleID);
            AddRow(LanguageResources.SerialNumber, m_lblSerialNumber);
            AddRow(LanguageResources.HardwareAssemblyRevision, m_lblAssemblyHardwareRevision);
            AddRow(LanguageResources.CalibrationDate, m_lblCalibrationDate);
            AddRow(LanguageResources.SoftwareProductVersion, m_lblSoftwareProductVersion);
            m_btnClose.Text = LanguageResources.Close;
            m_btnClose.DialogResult = DialogResult.OK;
            m_btnClose.SetBounds(340, m_nextTop + 12, 100, 32);
            Controls.Add(m_btnClose);
            CancelButton = m_btnClose;
            ResumeLayout(false);
        }

        private void AddRow(string caption, XLabel value)
        {
            var label = new XLabel { Text = caption };
            label.SetBounds(12, m_nextTop, 200, RowHeight - 6);
            value.SetBounds(220, m_nextTop, 228, RowHeight - 6);
            Controls.Add(label);
            Controls.Add(value);
            m_nextTop += RowHeight;
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            ModuleID = applicationUIFactory.CreateTextViewItem(m_lblModuleID);
            SerialNumber = applicationUIFactory.CreateTextViewItem(m_lblSerialNumber);
            AssemblyHardwareRevision = applicationUIFactory.CreateTextViewItem(m_lblAssemblyHardwareRevision);
            CalibrationDate = applicationUIFactory.CreateTextViewItem(m_lblCalibrationDate);
            SoftwareProductVersion = applicationUIFactory.CreateTextViewItem(m_lblSoftwareProductVersion);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            ModuleID = null;
            SerialNumber = null;
            AssemblyHardwareRevision = null;
            CalibrationDate = null;
            SoftwareProductVersion = null;
        }

        #region IModuleDetailsView

        public ITextViewItem ModuleID { get; private set; }

        public ITextViewItem SerialNumber { get; private set; }

        public ITextViewItem AssemblyHardwareRevision { get; private set; }

        public ITextViewItem CalibrationDate { get; private set; }

        public ITextViewItem SoftwareProductVersion { get; private set; }

        #endregion
    }
}
