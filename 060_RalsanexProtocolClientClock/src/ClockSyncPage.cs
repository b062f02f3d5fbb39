/*
 * Backs a clock synchronization page and exposes its controls to the rest of the program through
 * IClockSyncView. The constructor puts the designer layout in place, stacks the clock-in group on
 * top of the clock-out group and loads localized label texts. SetClockMode then chooses which of
 * the two groups is shown. OnWrapControlsInViewItems builds the view items that the interface
 * properties return, and OnUnwrapControlsFromViewItems clears them again, so the properties are
 * only non-null between those two calls. Status text and alarm colour are written straight onto
 * the one item in each XAlarmListView.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Clock
{
    public partial class ClockSyncPage : ApplicationPage, IClockSyncView
    {
        /// <summary>
        /// Set by SetClockMode; true only when the mode is TestClockMode.External.
        /// </summary>
        bool m_clockInMode;
        /// <summary>
        /// Each view-item field stays null until OnWrapControlsInViewItems runs and goes back to
        /// null in OnUnwrapControlsFromViewItems.
        /// </summary>
        private IListViewItem m_clockModeViewItem;

        private IListViewItem m_clockOutInterfaceViewItem;
        private IListViewItem m_clockOutLBOViewItem;
        private IListViewItem m_clockOutLineCodingViewItem;
        private IListViewItem m_clockOutFramingViewItem;

        private IListViewItem m_clockInInterfaceViewItem;
        private IListViewItem m_clockInTerminationModeViewItem;
        private IListViewItem m_clockInLineCodingViewItem;
        private IListViewItem m_clockInFramingViewItem;
        private ITextViewItem m_clockInFrequencyViewItem;
        private IAlarmViewItem m_clockInOffsetViewItem;

        public ClockSyncPage()
        {
            // Must run first, because every line after it reads or writes controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Put these in the same place.
            m_gbClockIn.Location = m_bgClockOut.Location;

            // Overwrites the underscore-prefixed placeholder texts set in the designer with
            // localized strings. The termination label takes its text from the TerminationMode
            // resource.
            m_bgClockOut.Text = Properties.LanguageResources.ClockOut;
            m_lbClockOutInterface.Text = Properties.LanguageResources.Interface;
            m_gbClockSynchronization.Text = Properties.LanguageResources.ClockSynchronization;
            m_lbClockSyncClockMode.Text = Properties.LanguageResources.ClockMode;
            m_lbClockOutFraming.Text = Properties.LanguageResources.Framing;
            m_lbClockOutLineCoding.Text = Properties.LanguageResources.LineCoding;
            m_lbClockOutLBO.Text = Properties.LanguageResources.LBO;
            m_gbClockIn.Text = Properties.LanguageResources.ClockIn;
            m_lbClockInFraming.Text = Properties.LanguageResources.Framing;
            m_lbClockInLineCoding.Text = Properties.LanguageResources.LineCoding;
            m_clockInTerminationLbl.Text = Properties.LanguageResources.TerminationMode;
            m_lbClockInInterface.Text = Properties.LanguageResources.Interface;
            m_lbClockInFrequencyOffset.Text = Properties.LanguageResources.Offset_ppm;
            m_lbClockInFrequency.Text = Properties.LanguageResources.Frequency_MHz;
        }

        /// <summary>
        /// For External, the clock-in group is shown and enabled and the clock-out group is hidden
        /// and disabled; any other mode does the reverse. Both groups start hidden in the designer,
        /// so neither appears until this is called. Because they share one location, only the
        /// active group is seen.
        /// </summary>
        public void SetClockMode(TestClockMode clockMode)
        {
            m_clockInMode = clockMode == TestClockMode.External;
            m_gbClockIn.Visible = m_gbClockIn.Enabled = m_clockInMode;
            m_bgClockOut.Visible = m_bgClockOut.Enabled = !m_clockInMode;
        }

        #region Wrapping

        /// <summary>
        /// Uses the factory to wrap every combo box as a list view item, the frequency box as a
        /// text item and the offset box as an alarm text item. The results are stored in the fields
        /// that the IClockSyncView properties return.
        /// </summary>
        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_clockModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockSyncClockMode);

            m_clockOutInterfaceViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockOutInterfaceSelection);
            m_clockOutLBOViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockOutLBOSelection);
            m_clockOutLineCodingViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockOutLineCodingSelection);
            m_clockOutFramingViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockOutFramingSelection);

            m_clockInInterfaceViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockInInterfaceSelection);
            m_clockInTerminationModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockInTerminationSelection);
            m_clockInLineCodingViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockInLineCodingSelection);
            m_clockInFramingViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbClockInFramingSelection);
            m_clockInFrequencyViewItem = applicationUIFactory.CreateXTextViewItem(m_tbClockInFrequency);
            m_clockInOffsetViewItem = applicationUIFactory.CreateXTextAlarmViewItem(m_tbClockInFrequencyOffset);
        }

        /// <summary>
        /// Drops every wrapper reference, so all the IClockSyncView properties return null again
        /// until the next wrap.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            m_clockModeViewItem = null;

            m_clockOutInterfaceViewItem = null;
            m_clockOutLBOViewItem = null;
            m_clockOutLineCodingViewItem = null;
            m_clockOutFramingViewItem = null;

            m_clockInInterfaceViewItem = null;
            m_clockInTerminationModeViewItem = null;
            m_clockInLineCodingViewItem = null;
            m_clockInFramingViewItem = null;
            m_clockInFrequencyViewItem = null;
            m_clockInOffsetViewItem = null;
        }

        #endregion

        #region IClockSyncView Members

        /// <summary>
        /// Like the other view properties, this returns null outside the wrap/unwrap window.
        /// </summary>
        public IListViewItem ClockMode
        {
            get { return m_clockModeViewItem; }
        }

        public IListViewItem ClockInInterface
        {
            get { return m_clockInInterfaceViewItem; }
        }

        public IListViewItem ClockInTerminationMode
        {
            get { return m_clockInTerminationModeViewItem; }
        }

        public IListViewItem ClockInLineCoding
        {
            get { return m_clockInLineCodingViewItem; }
        }

        public IListViewItem ClockInFraming
        {
            get { return m_clockInFramingViewItem; }
        }

        public ITextViewItem ClockInFrequency
        {
            get { return m_clockInFrequencyViewItem; }
        }

        public IAlarmViewItem ClockInOffset
        {
            get { return m_clockInOffsetViewItem; }
        }

        public IListViewItem ClockOutInterface
        {
            get { return m_clockOutInterfaceViewItem; }
        }

        public IListViewItem ClockOutLBO
        {
            get { return m_clockOutLBOViewItem; }
        }

        public IListViewItem ClockOutLineCoding
        {
            get { return m_clockOutLineCodingViewItem; }
        }

        public IListViewItem ClockOutFraming
        {
            get { return m_clockOutFramingViewItem; }
        }

        /// <summary>
        /// Updates the clock-in status box, for example SetClockInStatus("OK", AlarmState.Absent)
        /// turns its single item green (AlarmOff) and shows the text "OK".
        /// </summary>
        public void SetClockInStatus(string text, AlarmState state)
        {
            SetAlarmListViewStatus(text, state, m_clockInStatus);
        }

        public void SetClockOutStatus(string text, AlarmState state)
        {
            SetAlarmListViewStatus(text, state, m_clockOutStatus);
        }

        /// <summary>
        /// Maps Present to AlarmOn, Absent to AlarmOff and Masked to Blinking, and passes any other
        /// value to Guard.Throw. The result is written to Items[0]. This works because the designer
        /// adds exactly one item to each status list.
        /// </summary>
        private static void SetAlarmListViewStatus(string text, AlarmState state, XAlarmListView alarm)
        {
            XAlarmState xAlarmState = XAlarmState.AlarmOn;
            switch (state)
            {
                case AlarmState.Present:
                    xAlarmState = XAlarmState.AlarmOn;
                    break;
                case AlarmState.Absent:
                    xAlarmState = XAlarmState.AlarmOff;
                    break;

                case AlarmState.Masked:
                    xAlarmState = XAlarmState.Blinking;
                    break;

                default:
                    Guard.Throw(new Exception("Unknown alarm state."));
                    break;
            }

            // The state is set before the text, and both changes land on the same single item.
            alarm.Items[0].AlarmState = xAlarmState;
            alarm.Items[0].Text = text;
        }

        public AlarmState ClockStatusIcon
        {
            set
            {
                // A present loss-of-clock alarm selects the fail icon; any other state shows the
                // pass icon, which is also the image the designer sets at start.
                m_lbClockSyncIcon.Image =
                    value == AlarmState.Present 
                        ? Properties.Resources.ClockSync16x16Fail
                        : Properties.Resources.ClockSync16x16Pass;
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent subscribes this to the clock-in framing combo's SelectedIndexChanged
        /// event, and the body takes no action.
        /// </summary>
        private void m_cbClockInFramingSelection_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
