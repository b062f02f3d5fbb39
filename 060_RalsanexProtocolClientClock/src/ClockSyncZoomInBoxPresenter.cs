/*
 * Feeds the clock zoom-in box from three model streams, choosing which alarm source drives it by
 * the current clock mode. TestOperationReceivedHandler stores the mode in m_clockMode and sets the
 * box title. The global alarm handler acts only in Internal or LoopTimed mode, and the
 * receive-statistics handler acts only in External mode, so in each mode one source writes the two
 * list views. ConnectView builds view-item presenters around the box's view items, and
 * DisconnectView drops them.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Represents clock synchronization alarm zoom in box presenter.
    /// </summary>
    public sealed class ClockSyncZoomInBoxPresenter : ZoomInBoxPresenter
    {
        #region Fields

        /// <summary>
        /// Used for its view items in ConnectView, and for the SetClockStatus, SetClockAlarmStatus
        /// and Text calls in the handlers.
        /// </summary>
        private readonly IClockSyncZoomInBox m_view;
        private readonly IClockSyncZoomInModelProvider m_pageModelProvider;
            
        /// <summary>
        /// Created in ConnectView and set back to null in DisconnectView.
        /// </summary>
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_alarmViewItemPresenter;
        private IDbDataAlarmAlarmOnOffAppendageViewItemPresenter m_clockSyncStatusViewItemPresenter;

        /// <summary>
        /// Written only by TestOperationReceivedHandler and read by both statistics handlers to
        /// decide whether to act; until a test operation arrives it holds the enum's default value.
        /// </summary>
        private TestClockMode m_clockMode;

        #endregion



        #region ClockSyncZoomInBoxPresenter (Constructor)

        /// <summary>
        /// Creates new instance of <c>ClockSyncZoomInPresenter</c>.
        /// </summary>
        public ClockSyncZoomInBoxPresenter(
            IClockSyncZoomInBox view,

            IClockSyncZoomInModelProvider modelProvider,
            IZoomInBoxLayoutParam clockLayoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, clockLayoutParam, modelDistributionManager, viewItemPresenterFactory)
        {
            m_view = view;
            m_pageModelProvider = modelProvider;            
        }

        #endregion



        #region IPresenter Implementation

        public void ConnectView()
        {
            // The box's AlarmViewItem and ClockSyncStatusViewItem stay null until it has run its
            // wrap step, so ConnectView depends on that step coming first.
            m_alarmViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(
                    m_view.AlarmViewItem);

            m_clockSyncStatusViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataAlarmAlarmOnOffAppendageViewItemPresenter(
                    m_view.ClockSyncStatusViewItem);
        }

        public void DisconnectView()
        {
            m_alarmViewItemPresenter = null;
            m_clockSyncStatusViewItemPresenter = null;
        }

        #endregion

        #region OnApplicationConnectModels

        protected override void OnApplicationConnectModels()
        {
            // The test operation is delivered Instant while both statistics streams are
            // OneTickDelayed, and all three handlers share m_clockMode.
            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_pageModelProvider.TestOperationID)
                    .To(TestOperationReceivedHandler)
                    .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_pageModelProvider.GlobalAlarmErrorStatisticID)
                    .To(GlobalAlarmErrorStatisticReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_pageModelProvider.RxStatisticID)
                    .To(RxStatisticsReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));
        }

        #endregion



        #region Model Received Handlers

        #region GlobalAlarmErrorStatisticReceivedHandler

        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // In External and Backplane modes this model is ignored, and the list views keep
            // whatever they last showed.
            if (m_clockMode == TestClockMode.Internal || m_clockMode == TestClockMode.LoopTimed)
            {
                var globalAlarmAndErrorStatistics = dataModel as IGlobalAlarmErrorStatistic;
                if (globalAlarmAndErrorStatistics != null)
                {
                    // Loss of clock
                    string clockStatusText = LanguageResources.ClockOut;
                    // The text defaults to ClockOut and switches to LOC only when loss of clock is
                    // Present; for example, Absent shows ClockOut with AlarmOff.
                    AlarmState clockStatusState = globalAlarmAndErrorStatistics.LossOfClockLiveStatus.Value.Current;
                    if (clockStatusState == AlarmState.Present)
                    {
                        clockStatusText = LanguageResources.LOC;
                    }

                    // The same state feeds both list views: the status view gets the text chosen
                    // above, and the alarm view picks LOC or NoAlarm itself.
                    m_view.SetClockStatus(clockStatusText, clockStatusState);

                    // loss of clock alarm state
                    m_view.SetClockAlarmStatus(clockStatusState);
                }
            }
        }
        #endregion

        #region RxStatisticsReceivedHandler

        private void RxStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (m_clockMode == TestClockMode.External)
            {
                var rxExternalTimingStatistics = dataModel as IDbExternalTimingStatisticRx;
                if (rxExternalTimingStatistics != null)
                {
                    // Clock signal strength in
                    var alarms = rxExternalTimingStatistics.Alarms;
                    string clockStatusText = LanguageResources.ClockIn;
                    // The starting state is the Los alarm's own state, so if no alarm is Present
                    // the text stays ClockIn and the state is whatever Los reports, such as
                    // Absent.
                    AlarmState clockStatusState = alarms[ClockAlarmRx.Los].Value.Current;

                    // alarms
                    foreach (ClockAlarmRx clockAlarmRx in alarms.Keys)
                    {
                        // The first key in the collection's enumeration order that is Present sets
                        // the text and forces Present, then the loop stops; for example, Ais
                        // Absent and Lof Present gives LOF with AlarmOn.
                        if (alarms[clockAlarmRx].Value.Current == AlarmState.Present)
                        {
                            // loss of clock signal
                            switch (clockAlarmRx)
                            {
                                case ClockAlarmRx.Ais:
                                    clockStatusText = LanguageResources.AIS;
                                    break;

                                case ClockAlarmRx.Frequency:
                                    clockStatusText = LanguageResources.Frequency;
                                    break;

                                case ClockAlarmRx.Lof:
                                    clockStatusText = LanguageResources.LOF;
                                    break;

                                case ClockAlarmRx.Los:
                                    clockStatusText = LanguageResources.LOS;
                                    break;
                            }

                            clockStatusState = AlarmState.Present;
                            break;
                        }
                    }

                    // Both list views get the final state, and SetClockAlarmStatus shows LOC for
                    // any Present state even when the status text reads AIS or LOF.
                    m_view.SetClockStatus(clockStatusText, clockStatusState);
                    m_view.SetClockAlarmStatus(clockStatusState);
                }
            }
        }

        #endregion

        #region TestOperationReceivedHandler

        private void TestOperationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var testOperation = dataModel as ITestOperation;
            if (testOperation != null)
            {
                // The mode is stored before the switch, so an unlisted mode is kept in m_clockMode
                // even though the default branch then throws.
                m_clockMode = testOperation.ClockMode.Value;
                switch (m_clockMode)
                {
                    case TestClockMode.Internal:
                        m_view.Text = LanguageResources.InternalClock;
                        break;

                    case TestClockMode.External:
                        m_view.Text = LanguageResources.ExternalClock;
                        break;

                    case TestClockMode.LoopTimed:
                        m_view.Text = LanguageResources.RecoveredClock;
                        break;

                    // Backplane clears the title, and neither statistics handler acts in this
                    // mode, so the list views keep their last values.
                    case TestClockMode.Backplane:
                        m_view.Text = string.Empty;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #endregion
    }
}
