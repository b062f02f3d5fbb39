/*
 * Wraps the designer-built timer controls in view items created by a factory and exposes them
 * through ITestTimerView. The controls are a duration drop-down with a free-text duration box,
 * date pickers and time boxes for the delayed start and stop, a check box per option, an arm LED
 * button and the three section labels. Until OnWrapControlsInViewItems runs, and again after
 * OnUnwrapControlsFromViewItems, every view-item property is null.
 */
using System.Windows.Forms;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// This screen defines the timer settings
    /// </summary>
    public partial class TestTimerPage : ApplicationPage, ITestTimerView, IApplicationViewContent
    {
        public TestTimerPage()
        {
            InitializeComponent();
            // LoadString writes Text on controls that InitializeComponent creates, so it must run
            // second. It replaces the designer's fixed English captions with resource strings.
            LoadString();
        }

        #region ITestTimerView Controls

        public IListViewItem Duration { get; private set; }
        public IDateTimeViewItem StopDate { get; private set; }
        public ITextViewItem StopTime { get; private set; }
        public IDateTimeViewItem StartDate { get; private set; }
        public ITextViewItem StartTime { get; private set; }
        public ITextViewItem UserDefinedDuration { get; private set; }
        public IBooleanViewItem StartTimeEnabled { get; private set; }
        public IBooleanViewItem StopTimeEnabled { get; private set; }
        public IBooleanViewItem DurationEnabled { get; private set; }
        public IBooleanViewItem ArmEnabled { get; private set; }
        public ITextViewItem DurationTextViewItem { get; private set; }
        public ITextViewItem StartDateTimeTextViewItem { get; private set; }
        public ITextViewItem StopDateTimeTextViewItem { get; private set; }
        

        #endregion ITestTimerView Controls

        #region ApplicationPage

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The labels are wrapped too, so their captions can be set through the view like any
            // other item.
            DurationTextViewItem = factory.CreateTextViewItem(m_lblDuration);
            StartDateTimeTextViewItem = factory.CreateTextViewItem(m_lblDelayedStart);
            StopDateTimeTextViewItem = factory.CreateTextViewItem(m_lblDelayedStop);

            Duration = factory.CreateXComboBoxListViewItem(m_cmbDuration);
            StopDate = factory.CreateDateTimeViewItem(m_delayedStopDatePicker);
            StopTime = factory.CreateXTextViewItem(m_txtDelayedStopTime);
            StartDate = factory.CreateDateTimeViewItem(m_delayedStartDatePicker);
            StartTime = factory.CreateXTextViewItem(m_txtDelayedStartTime);
            UserDefinedDuration = factory.CreateXTextViewItem(m_txtUserDefinedDuration);
            StartTimeEnabled = factory.CreateXCheckBoxBooleanViewItem(m_chkStartTime);
            // StopTimeEnabled is backed by the check box named m_chkEndTime, which sits on the
            // delayed stop row.
            StopTimeEnabled = factory.CreateXCheckBoxBooleanViewItem(m_chkEndTime);
            DurationEnabled = factory.CreateXCheckBoxBooleanViewItem(m_chkDuration);
            // The LED button is exposed as a boolean item rather than as a command.
            ArmEnabled = factory.CreateXLedButtonBooleanViewItem(m_ledbtnTimerArmed);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Each property set by the wrap override is reset to null here, so the page stops
            // holding the view items.
            UserDefinedDuration = null;
            StopDate = null;
            StopTime = null;
            StartDate = null;
            StartTime = null;
            UserDefinedDuration = null;
            Duration = null;
            StartTimeEnabled = null;
            StopTimeEnabled = null;
            DurationEnabled = null;
            ArmEnabled = null;
            DurationTextViewItem = null;
            StartDateTimeTextViewItem = null;
            StopDateTimeTextViewItem = null;
        }

        #endregion
    }
}
