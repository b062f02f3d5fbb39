/*
 * Drives an alarm error appendage view item from a database alarm container. Each data state
 * (unavailable, pending, read-only, editable) has its own setup override, and the read-only and
 * editable overrides share SetupAlarm, which maps the container's History and Current values onto
 * the view's history and status indicators. Count and rate displays are hidden on connect, and
 * seconds stay hidden until EnableSecondsManagement supplies a translator. The translator field
 * decides whether seconds text is written, and m_showSeconds carries that choice to a view that
 * connects later.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DbDataAlarmAlarmErrorAppendageViewItemPresenter : DbDataStateViewItemPresenter<IAlarmErrorAppendageViewItem, IAlarmContainer>, IDbDataAlarmAlarmErrorAppendageViewItemPresenter
    {
        /// <summary>
        /// Stays null until EnableSecondsManagement runs, and every state setup checks it before
        /// writing seconds text.
        /// </summary>
        private MaskValueTranslator<decimal> m_secondValueTranslator;
        /// <summary>
        /// Kept so that OnConnectView can apply the choice to a view that connects after seconds
        /// were enabled.
        /// </summary>
        private bool m_showSeconds;

        public DbDataAlarmAlarmErrorAppendageViewItemPresenter(IAlarmErrorAppendageViewItem alarmViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
            : base(alarmViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(alarmViewItem, "alarmViewItem");
        }
        /// <summary>
        /// This can be called before or after the view connects. If the view is connected, it shows
        /// seconds at once; otherwise OnConnectView applies the stored flag. A null translator
        /// throws before any state changes.
        /// </summary>
        public void EnableSecondsManagement(MaskValueTranslator<decimal> secondValueTranslator)
        {
            Guard.ThrowIfParamNull(secondValueTranslator, "secondValueTranslator");
            m_showSeconds = true;
            if (ViewIsConnected)
            {
                ViewItem.ShowSeconds = m_showSeconds;
            }
            m_secondValueTranslator = secondValueTranslator;
        }

        protected override void OnConnectView()
        {
            ViewItem.ShowCount = false;
            ViewItem.ShowRate = false;
            ViewItem.ShowSeconds = m_showSeconds;
        }

        /// <summary>
        /// Unlike the pending setup, this one also disables the view item and resets both
        /// indicators to off. Seconds show the helper's unavailable text only when seconds
        /// management is on.
        /// </summary>
        protected override void OnSetupForUnavailableState()
        {
            SetupState(DataState.Unavailable);

            IAlarmErrorAppendageViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.Enabled = false;
                viewItem.SetStatus(XAlarmState.AlarmOff);
                viewItem.SetHistoryStatus(XHistoryState.HistoryOff);

                if (m_secondValueTranslator != null)
                {
                    viewItem.SetSeconds(DataStateManagementHelper.UnavailableText);
                }
            }
        }

        /// <summary>
        /// Keeps the view enabled and shows both indicators off. Seconds show the helper's pending
        /// text when seconds management is on.
        /// </summary>
        protected override void OnSetupForPendingState()
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Pending), true);

            IAlarmErrorAppendageViewItem viewItem = ViewItem;
            if (viewItem != null)
            {
                viewItem.SetStatus(XAlarmState.AlarmOff);
                viewItem.SetHistoryStatus(XHistoryState.HistoryOff);

                if (m_secondValueTranslator != null)
                {
                    viewItem.SetSeconds(DataStateManagementHelper.PendingText);
                }
            }
        }

        protected override void OnSetupForReadOnlyState(IDbData<IAlarmContainer> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Readonly), true);
            SetupAlarm(dbData);
        }

        protected override void OnSetupForEditableState(IDbData<IAlarmContainer> dbData)
        {
            SetupState(DataStateManagementHelper.GetVisibleStatusForState(DataState.Editable), true);
            SetupAlarm(dbData);
        }

        private void SetupAlarm(IDbData<IAlarmContainer> dataAlarm)
        {
            // Read-only and editable both go through here; each caller sets its own visible status.

            switch (dataAlarm.Value.History)
            {
                case AlarmState.Present:
                    ViewItem.SetHistoryStatus(XHistoryState.HistoryOn);
                    break;
                case AlarmState.Absent:
                    ViewItem.SetHistoryStatus(XHistoryState.HistoryOff);
                    break;
                // A blinking history blinks on screen only while Current also blinks; with Current
                // Present, for example, the history indicator shows a steady HistoryOn. History
                // has no Inactive case, so that value leaves the history indicator as it was.
                case AlarmState.Blinking:
                    ViewItem.SetHistoryStatus(dataAlarm.Value.Current == AlarmState.Blinking ? XHistoryState.Blinking : XHistoryState.HistoryOn);
                    break;
            }

            switch (dataAlarm.Value.Current)
            {
                case AlarmState.Present:
                    ViewItem.SetStatus(XAlarmState.AlarmOn);
                    break;
                case AlarmState.Absent:
                    ViewItem.SetStatus(XAlarmState.AlarmOff);
                    break;
                case AlarmState.Blinking:
                    ViewItem.SetStatus(XAlarmState.Blinking);
                    break;
                // An Inactive current value is shown the same way as Absent, as AlarmOff.
                case AlarmState.Inactive:
                    ViewItem.SetStatus(XAlarmState.AlarmOff);
                    break;
            }

            if (m_secondValueTranslator != null)
            {
                // The container's Second value is cast to decimal because the translator works on
                // decimal. With no translator, the seconds text is left untouched.
                ViewItem.SetSeconds(m_secondValueTranslator.ValueToString((decimal)dataAlarm.Value.Second));
            }
        }
    }
}
