/*
 * Lays out a report section that shows clock mode and clock-in settings in a table, and serves as
 * the presenter's view. Value cells are wrapped into list view items that the presenter fills. The
 * status cell and row visibility are set directly through SetClockInStatus and SetClockMode.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public partial class ClockSyncReportSection : ApplicationReportSection, IClockSyncReportView
    {
        public ClockSyncReportSection()
        {
            // LoadStrings must follow InitializeComponent, because it writes label cells that
            // InitializeComponent creates.
            InitializeComponent();
            LoadStrings();
        }

        protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // Only value cells are wrapped; label cells keep the localized text from LoadStrings,
            // and the status cell is written by SetClockInStatus.
            ClockMode = factory.CreateXRLabelListViewItem(this.m_clockModeCellValue);
            ClockInInterface = factory.CreateXRLabelListViewItem(this.m_interfaceCellValue);
            ClockInTerminationMode = factory.CreateXRLabelListViewItem(this.m_terminationModeCellValue);
            ClockInLineCoding = factory.CreateXRLabelListViewItem(this.m_lineCodingCellValue);
            ClockInFraming = factory.CreateXRLabelListViewItem(this.m_framingCellValue);
        }

        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            ClockMode = null;
            ClockInInterface = null;
            ClockInTerminationMode = null;
            ClockInLineCoding = null;
            ClockInFraming = null;
        }

        public void SetClockMode(TestClockMode clockMode)
        {
            // Only External shows the six clock-in rows; any other mode hides them, while the
            // clock mode row stays visible.
            var isExternalClockMode = Equals(clockMode, TestClockMode.External);
            this.m_clockInConfigRow.Visible = isExternalClockMode;
            this.m_framingRow.Visible = isExternalClockMode;
            this.m_lineCodingRow.Visible = isExternalClockMode;
            this.m_terminationModeRow.Visible = isExternalClockMode;
            this.m_interfaceRow.Visible = isExternalClockMode;
            this.m_statusRow.Visible = isExternalClockMode;
        }

        /// <summary>
        /// Set only by the wrap and unwrap overrides, and null while unwrapped.
        /// </summary>
        public IListViewItem ClockMode
        {
            get;
            private set;
        }

        public IListViewItem ClockInInterface
        {
            get;
            private set;
        }
        
        public IListViewItem ClockInTerminationMode
        {
            get;
            private set;
        }

        public IListViewItem ClockInLineCoding
        {
            get; 
            private set;
        }

        public IListViewItem ClockInFraming
        {
            get; 
            private set;
        }

        public void SetClockInStatus(string text)
        {
            // ClockIn is the presenter's no-alarm marker and is shown as the NoAlarm text; any
            // alarm name is shown as given.
            this.m_statusCellValue.Text = Equals(text, Properties.LanguageResources.ClockIn) ? Properties.LanguageResources.NoAlarm : text;
        }

        private void LoadStrings()
        {
            m_xrlblSectionTitle.Text = Properties.LanguageResources.ClockSynchronization;
            m_clockModeCell.Text = Properties.LanguageResources.ClockMode;
            m_clockInConfigCell.Text = Properties.LanguageResources.ClockIn;
            m_framingCell.Text = Properties.LanguageResources.Framing;
            m_lineCodingCell.Text = Properties.LanguageResources.LineCoding;
            m_terminationModeCell.Text = Properties.LanguageResources.TerminationMode;
            m_interfaceCell.Text = Properties.LanguageResources.Interface;
        }
    }
}
