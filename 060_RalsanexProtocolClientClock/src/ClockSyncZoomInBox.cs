/*
 * Hosts two single-item alarm list views, one for the loss-of-clock alarm and one for clock
 * status, and lets a presenter set their text and alarm state. The wrap override creates a view
 * item around each control and the unwrap override drops them. The two item properties return
 * those fields, so they are null before wrapping and after unwrapping. SetClockStatus and
 * SetClockAlarmStatus both go through one mapping from AlarmState to the control's XAlarmState.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Represents clocl synchronization clock zoom in box.
    /// </summary>
    public partial class ClockSyncZoomInBox
        : ZoomInBox, IClockSyncZoomInBox
    {
        #region Members

        /// <summary>
        /// Set by OnWrapControlsInViewItems and cleared by OnUnwrapControlsFromViewItems; null
        /// outside that span.
        /// </summary>
        private IAlarmListViewViewItem m_alarmViewItem;
        private IAlarmListViewViewItem m_clockSyncStatusViewItem;

        #endregion



        #region ClockSyncZoomInBox (Constructor)

        /// <summary>
        /// Creates new instance of <c>ClockSyncZoomInBox</c>.
        /// </summary>
        public ClockSyncZoomInBox()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        #endregion


        #region IClockSyncZoomInBox Implementation

        /// <summary>
        /// Gets test status alarm view item.
        /// </summary>
        public IAlarmListViewViewItem ClockSyncStatusViewItem
        {
            get { return m_clockSyncStatusViewItem; }
        }

        /// <summary>
        /// Gets test alarm view item.
        /// </summary>
        public IAlarmListViewViewItem AlarmViewItem
        {
            get { return m_alarmViewItem;  }
        }

        #endregion


        #region OnWrapControlsInViewItems

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_alarmViewItem = factory.CreateXAlarmListViewViewItem(m_alarm);
            m_clockSyncStatusViewItem = factory.CreateXAlarmListViewViewItem(m_clockSyncStatus);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_alarmViewItem = null;
            m_clockSyncStatusViewItem = null;
        }

        #endregion

        #region SetClockStatus

        /// <summary>
        /// The caller supplies the text, and only the m_clockSyncStatus list view is changed.
        /// </summary>
        public void SetClockStatus(string text, AlarmState state)
        {
            SetAlarmListViewStatus(text, state, m_clockSyncStatus);
        }

        #endregion

        #region SetClockAlarmStatus

        /// <summary>
        /// The text follows from the state: Present shows LOC, while Absent or Inactive show
        /// NoAlarm; both are applied to the m_alarm list view.
        /// </summary>
        public void SetClockAlarmStatus(AlarmState state)
        {
            SetAlarmListViewStatus(state == AlarmState.Present ? 
                LanguageResources.LOC :
                LanguageResources.NoAlarm, state, m_alarm);
        }

        #endregion

        #region SetAlarmListViewStatus

        private void SetAlarmListViewStatus(string text, AlarmState state, XAlarmListView alarm)
        {
            // Inactive maps to NotAvailable, Absent to AlarmOff and Present to AlarmOn; any other
            // value is handed as an exception to Guard.Throw.
            XAlarmState xAlarmState = XAlarmState.NotAvailable;
            switch (state)
            {
                case AlarmState.Inactive:
                    xAlarmState = XAlarmState.NotAvailable;
                    break;

                case AlarmState.Absent:
                    xAlarmState = XAlarmState.AlarmOff;
                    break;

                case AlarmState.Present:
                    xAlarmState = XAlarmState.AlarmOn;
                    break;

                default:
                    Guard.Throw(new Exception("Unknown alarm state."));
                    break;
            }

            // Index 0 is the single item each list view receives in InitializeComponent; its state
            // and text are overwritten together.
            alarm.Items[0].AlarmState = xAlarmState;
            alarm.Items[0].Text = text;
        }

        #endregion
    }
}
