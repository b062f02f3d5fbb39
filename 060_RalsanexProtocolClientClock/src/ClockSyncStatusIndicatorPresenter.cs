/*
 * Drives a status-bar clock indicator from two model streams. Test operation data sets the
 * clock-mode text on the view, and global alarm/error statistics set a pass or fail icon. The
 * constructor keeps the view and the model provider. OnApplicationConnectModels registers both
 * handlers, and OnApplicationDisconnectModels blanks the icon and text so nothing stale stays
 * shown after models are disconnected.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    #region ClockSyncStatusIndicatorPresenter (Class)

    public class ClockSyncStatusIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Members

        /// <summary>
        /// Same object as the view passed to the base class, kept under its specific interface so
        /// the handlers can set the icon and the mode text.
        /// </summary>
        private readonly IClockSyncStatusIndicatorView m_clockSyncStatusIndicatorView;
        /// <summary>
        /// Supplies the model IDs this presenter subscribes to; it is read only when models are
        /// connected.
        /// </summary>
        private readonly IClockSyncStatusIndicatorModelProvider m_modelProvider;

        #endregion



        #region ClockSyncStatusIndicatorPresenter (Constructor)

        /// <summary>
        /// Creates new instance of <c>ClockSyncStatusIndicatorPresenter</c>.
        /// </summary>
        public ClockSyncStatusIndicatorPresenter(
            IClockSyncStatusIndicatorView view,
            IClockSyncStatusIndicatorModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            :
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the other two arguments go straight to
            // the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_clockSyncStatusIndicatorView = view;
            m_modelProvider = modelProvider;
        }

        #endregion



        #region OnApplicationConnectModels

        protected override void OnApplicationConnectModels()
        {
            // Alarm statistics are bound to the icon handler at OneTickDelayed delivery, while the
            // test operation is bound to the mode-text handler at Instant delivery.
            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_modelProvider.GlobalAlarmErrorStatisticID)
                    .To(GlobalAlarmErrorStatisticsReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));

            ModelDistributionOrder.Add(
                Distribution
                    .Of(m_modelProvider.TestOperationID)
                    .To(TestReceivedHandler)
                    .At(DeliveryRate.Instant));
        }

        #endregion


        #region OnApplicationDisconnectModels

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Because this override is sealed, derived classes cannot replace the reset; a null
            // icon and empty text leave the indicator blank until models reconnect.
            m_clockSyncStatusIndicatorView.ClockSyncIndicatorIcon = null;
            m_clockSyncStatusIndicatorView.ClockSyncMode = string.Empty;
        }

        #endregion

        

        #region Model Received Handlers

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of any other type casts to null and is ignored, leaving the current text in
            // place.
            ITestOperation testOperation = dataModel as ITestOperation;
            if (testOperation == null)
                return;

            // There is no default branch, so a clock mode outside these four cases leaves the
            // previous text unchanged.
            switch (testOperation.ClockMode.Value)
            {
                case TestClockMode.External:
                    m_clockSyncStatusIndicatorView.ClockSyncMode =
                        LanguageResources.StatusBar_ClockSyncMode_External;
                    break;

                case TestClockMode.Internal:
                    m_clockSyncStatusIndicatorView.ClockSyncMode =
                        LanguageResources.StatusBar_ClockSyncMode_Internal;
                    break;

                case TestClockMode.LoopTimed:
                    m_clockSyncStatusIndicatorView.ClockSyncMode =
                        LanguageResources.StatusBar_ClockSyncMode_Recovered;
                    break;

                case TestClockMode.Backplane:
                    // Unknown clock mode
                    m_clockSyncStatusIndicatorView.ClockSyncMode = "???";
                    break;
            }
        }

        /// <summary>
        /// Unlike the zoom-in box presenter, this handler sets the icon whatever the current clock
        /// mode is.
        /// </summary>
        private void GlobalAlarmErrorStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var globalAlarmAndErrorStatistics = dataModel as IGlobalAlarmErrorStatistic;
            if (globalAlarmAndErrorStatistics == null)
                return;

            // Only AlarmState.Present gives the fail icon; Off and Unknown both give the pass icon.
            m_clockSyncStatusIndicatorView.ClockSyncIndicatorIcon =
                globalAlarmAndErrorStatistics.LossOfClockLiveStatus.Value.Current == Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmState.Present ? 
                    Resources.ClockSync16x16Fail : 
                    Resources.ClockSync16x16Pass;
        }

        #endregion
    }

    #endregion
}
