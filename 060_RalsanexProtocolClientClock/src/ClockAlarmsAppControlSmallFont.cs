/*
 * Builds a small alarm panel with one LOC row, which has a seconds column, under the Alarms and
 * Seconds headings, and exposes it to presenters through IClockAlarmsView. The wrap hook uses the
 * supplied factory to turn the LOC row and both labels into view items, and the unwrap hook drops
 * them. The three properties are therefore non-null only between those two calls.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Clock
{
    public partial class ClockAlarmsAppControlSmallFont : ApplicationControl, IClockAlarmsView
    {
        public ClockAlarmsAppControlSmallFont()
        {
            // InitializeComponent must run first, because LoadStrings writes Text on the controls
            // it creates.
            InitializeComponent();
            LoadStrings();
        }

        // ApplicationControl Overrides ==========================================================
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            ClockLOCAlm = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_almClockLOC);
            ClockAlarmsLbl = applicationUIFactory.CreateTextViewItem(m_lblClockAlarms);
            ClockSecondsLbl = applicationUIFactory.CreateTextViewItem(m_lblClockSeconds);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            ClockLOCAlm = null;
            ClockAlarmsLbl = null;
            ClockSecondsLbl = null;
        }
        //=======================================================================================

        public IAlarmErrorAppendageViewItem ClockLOCAlm { get; private set; }
        public ITextViewItem ClockAlarmsLbl { get; private set; }
        public ITextViewItem ClockSecondsLbl { get; private set; }

        // Private Methods =======================================================================
        private void LoadStrings()
        {
            // Replaces the designer's fixed texts. The LOC row text comes from
            // Properties.LanguageResources, a different class from the imported one used for the
            // two labels.
            m_lblClockAlarms.Text = LanguageResources.Alarms;
            m_lblClockSeconds.Text = LanguageResources.Seconds;
            m_almClockLOC.Text = Properties.LanguageResources.LOC;
        }
    }
}
