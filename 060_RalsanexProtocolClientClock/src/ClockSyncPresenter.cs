/*
 * Drives the clock synchronization page: it binds the view's clock controls to item presenters,
 * pushes user selections into the instrument's configuration and test controls, and shows incoming
 * configuration, statistic and alarm models on the view. OnRegisterViewItemPresenter creates and
 * registers the item presenters, giving each selection list a callback that writes the chosen
 * value to the matching control on the page model provider. OnApplicationConnectModels subscribes
 * handlers to five model IDs from the provider. Each handler casts the model, ignores it when the
 * type does not match, and updates the presenters or the view's status text. Disconnecting the
 * view drops all item presenters.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    public class ClockSyncPresenter: DbModelApplicationViewPresenter
    {
        #region Constructor

        public ClockSyncPresenter(IClockSyncView view, IClockSyncPageModelProvider pageModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Guard throws when view or pageModelProvider is null; this constructor does not check
            // the two factories and passes them straight to the base class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");
            
            m_view = view;
            m_pageModelProvider = pageModelProvider;
            // The clock-out and clock-in interface presenters share this one reference list, so
            // the globalization processor assigned to it when models connect applies to both.
            m_validListReferenceClockInterface = new ValidListReferenceClockInterface();

        }
        #endregion

        #region ApplicationPresenter overrides

        protected override void OnRegisterViewItemPresenter()
        {
            // Each valid-list presenter gets its list of allowed values and a callback that runs
            // when the user changes the selection.
            m_clockMode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockMode,
                new ValidListReferenceClockMode().ReferenceList,
                OnClockModeSelectionChanged);  

	        m_clockOutInterface = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockOutInterface,
                m_validListReferenceClockInterface.ReferenceList,
                OnClockOutInterfaceSelectionChanged);

            m_clockOutLBO = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockOutLBO,
                new ValidListReferenceClockLBO().ReferenceList,
                OnClockOutLboSelectionChanged);

            m_clockOutLineCoding = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockOutLineCoding,
                new ValidListReferenceClockLineCoding().ReferenceList,
                OnClockOutLineCodingSelectionChanged);

            m_clockOutFraming = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockOutFraming,
                new ValidListReferenceClockFraming().ReferenceList,
                OnClockOutFramingSelectionChanged);

	        m_clockInInterface = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockInInterface,
                m_validListReferenceClockInterface.ReferenceList,
                OnClockInInterfaceSelectionChanged);

	        m_clockInTerminationMode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockInTerminationMode,
                new ValidListReferenceClockTerminationMode().ReferenceList,
                OnClockInTerminationModeSelectionChanged);

            m_clockInLineCoding = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockInLineCoding,
                new ValidListReferenceClockLineCoding().ReferenceList,
                OnClockInLineCodingSelectionChanged);

            m_clockInFraming = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.ClockInFraming,
                new ValidListReferenceClockFraming().ReferenceList,
                OnClockInFramingSelectionChanged);

            // Frequency is shown as an unsigned long through a decimal translator, and this
            // presenter is created without a change callback, so nothing here writes it back.
            m_clockInFrequency = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(m_view.ClockInFrequency,
                new ValueTranslatorDecimal());

            // The offset presenter converts double values shown in ppm; it receives its thresholds
            // later, from each receive statistic.
            m_clockInFrequencyOffset = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetAlarmViewItemPresenter(m_view.ClockInOffset,
                ViewItemPresenterFactory.DataStateManagementHelper,
                ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(),
                FrequencyOffsetUnit.Ppm);                     

            // All eleven presenters created above are registered with the base class here.
            RegisterViewItemPresenter(m_clockMode);
            RegisterViewItemPresenter(m_clockOutInterface);
            RegisterViewItemPresenter(m_clockOutLBO);            
            RegisterViewItemPresenter(m_clockOutLineCoding);
            RegisterViewItemPresenter(m_clockOutFraming);
            RegisterViewItemPresenter(m_clockInInterface);
            RegisterViewItemPresenter(m_clockInTerminationMode);
            RegisterViewItemPresenter(m_clockInLineCoding);
            RegisterViewItemPresenter(m_clockInFraming);
            RegisterViewItemPresenter(m_clockInFrequency);
            RegisterViewItemPresenter(m_clockInFrequencyOffset);           
        }

        protected override void OnApplicationConnectModels()
        {
            // The IDs are read from the provider once, at connect time, so IDs changed on the
            // provider afterwards are not picked up by these distributions.
            ModelDistributionOrder.Add(Distribution.Of(m_pageModelProvider.TxConfigurationID).To(TxConfigurationReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_pageModelProvider.GlobalAlarmErrorStatisticID).To(GlobalAlarmErrorStatisticReceivedHandler).At(DeliveryRate.Instant | DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_pageModelProvider.RxConfigurationID).To(
                                                       RxConfigurationReceivedHandler).At(DeliveryRate.
                                                                                              Instant));

            ModelDistributionOrder.Add(Distribution.Of(m_pageModelProvider.RxStatisticID).To(
                                                       RxStatisticsReceivedHandler).At(DeliveryRate.
                                                                                           Instant |
                                                                                       DeliveryRate.
                                                                                           Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_pageModelProvider.TestOperationID).To(
                                                       TestReceivedHandler).
                                           At(DeliveryRate.Instant));

            // Hands the provider's globalization processor to the reference list that both
            // interface presenters share.
            m_validListReferenceClockInterface.ClockInterfaceNameGlobalizationProcessor = m_pageModelProvider.ClockInterfaceNameGlobalizationProcessor;


        }

        /// <summary>
        /// Only the item presenters are released; the view, the provider and the shared reference
        /// list are readonly and last as long as the presenter.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            m_clockMode = null;
            m_clockOutInterface = null;
            m_clockOutLBO = null;
            m_clockOutLineCoding = null;
            m_clockOutFraming = null;
            m_clockInInterface = null;
            m_clockInTerminationMode = null;
            m_clockInLineCoding = null;
            m_clockInFraming = null;
            m_clockInFrequency = null;
            m_clockInFrequencyOffset = null;
        }
        #endregion

        #region Models Event Handlers

        /// <summary>
        /// Writes the chosen mode straight to the provider's current test control, so the
        /// provider's TestOperation must be non-null whenever the view can raise this callback.
        /// </summary>
        private void OnClockModeSelectionChanged(TestClockMode args)
        {
            ITestOperationCtrl testOperation = m_pageModelProvider.TestOperation;    
            testOperation.ClockMode = args;
        }

        
        /// <summary>
        /// Clock-out selections go to the transmit configuration control, which is read from the
        /// provider on each call.
        /// </summary>
        private void OnClockOutInterfaceSelectionChanged(ClockInterfaceType args)
        {
            IDbExternalTimingConfigurationTxCtrl tx = m_pageModelProvider.TxOperation;    
            tx.InterfaceType = args;
        }


        private void OnClockOutLboSelectionChanged(ClockLineBuildOut args)
        {
            IDbExternalTimingConfigurationTxCtrl tx = m_pageModelProvider.TxOperation;    
            tx.Lbo = args;
        }


        private void OnClockOutLineCodingSelectionChanged(ClockLineCoding args)
        {
            IDbExternalTimingConfigurationTxCtrl tx = m_pageModelProvider.TxOperation;    
            tx.LineCoding = args;
        }


        private void OnClockOutFramingSelectionChanged(ClockFraming args)
        {
            IDbExternalTimingConfigurationTxCtrl tx = m_pageModelProvider.TxOperation;    
            tx.Framing = args;
        }

        /// <summary>
        /// Clock-in selections go to the receive configuration control, which is read from the
        /// provider on each call.
        /// </summary>
        private void OnClockInInterfaceSelectionChanged(ClockInterfaceType args)
        {
           
            IDbExternalTimingConfigurationRxCtrl rx = m_pageModelProvider.RxOperation;    
            rx.InterfaceType = args;
        }

        private void OnClockInTerminationModeSelectionChanged(ClockTermination args)
        {
            IDbExternalTimingConfigurationRxCtrl rx = m_pageModelProvider.RxOperation;    
            rx.TerminationMode = args;
        }

        private void OnClockInLineCodingSelectionChanged(ClockLineCoding args)
        {
            IDbExternalTimingConfigurationRxCtrl rx = m_pageModelProvider.RxOperation;    
            rx.LineCoding = args;
        }

        private void OnClockInFramingSelectionChanged(ClockFraming args)
        {
            IDbExternalTimingConfigurationRxCtrl rx = m_pageModelProvider.RxOperation;    
            rx.Framing = args;
        }

        /// <summary>
        /// Refreshes the four clock-out lists from a transmit configuration; a model of any other
        /// type leaves them unchanged.
        /// </summary>
        private void TxConfigurationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExternalTimingConfigurationTx extTimingConfig = dataModel as IDbExternalTimingConfigurationTx;

            if (extTimingConfig != null)
            {
                m_clockOutInterface.SetDbData(extTimingConfig.InterfaceType);
                m_clockOutLBO.SetDbData(extTimingConfig.Lbo);
                m_clockOutLineCoding.SetDbData(extTimingConfig.LineCoding);
                m_clockOutFraming.SetDbData(extTimingConfig.Framing);
            }
        }

        /// <summary>
        /// The label starts as the clock-out text and becomes the LOC text only when loss of clock
        /// is Present; the same alarm state drives both the status text and the status icon.
        /// </summary>
        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic statistic = dataModel as IGlobalAlarmErrorStatistic;

            if (statistic != null)
            {
                string clockOut = LanguageResources.ClockOut;
                // Only the Current state of the live loss-of-clock status is used.
                AlarmState radioTxAlm = statistic.LossOfClockLiveStatus.Value.Current;

                if (radioTxAlm == AlarmState.Present)
                {
                    clockOut = LanguageResources.LOC;
                }

                m_view.SetClockOutStatus(clockOut, radioTxAlm);
                m_view.ClockStatusIcon = radioTxAlm;
            }

        }
            
        /// <summary>
        /// Works like the transmit handler but fills the four clock-in lists from a receive
        /// configuration.
        /// </summary>
        private void RxConfigurationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExternalTimingConfigurationRx extTimingConfig = dataModel as IDbExternalTimingConfigurationRx;

            if (extTimingConfig != null)
            {
                m_clockInInterface.SetDbData(extTimingConfig.InterfaceType);
                m_clockInTerminationMode.SetDbData(extTimingConfig.TerminationMode);
                m_clockInLineCoding.SetDbData(extTimingConfig.LineCoding);
                m_clockInFraming.SetDbData(extTimingConfig.Framing);
            }

        }

        /// <summary>
        /// Updates frequency and offset, then picks a single clock-in status from the alarm
        /// dictionary.
        /// </summary>
        private void RxStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExternalTimingStatisticRx statistic = dataModel as IDbExternalTimingStatisticRx;

            if (statistic != null)
            {
                m_clockInFrequency.SetDbData(statistic.Frequency);
                // The thresholds come from the same statistic as the offset value and are applied
                // before that value is set.
                m_clockInFrequencyOffset.SetThresholds(statistic.FrequencyOffsetAboveThreshold, statistic.FrequencyOffsetBelowThreshold);
                m_clockInFrequencyOffset.SetDbData(statistic.FrequencyOffset);


                IDictionary<ClockAlarmRx, IDbData<IAlarmContainer>> alarmsDictionary = statistic.Alarms;
                string clockIn = LanguageResources.ClockIn;
                // Starts from the Los alarm's current state, so the dictionary must contain a Los
                // entry or the indexer throws KeyNotFoundException. If no alarm is Present, this
                // state is shown with the plain clock-in label.
                AlarmState clockInAlm = alarmsDictionary[ClockAlarmRx.Los].Value.Current;

                // The first key in enumeration order whose alarm is Present sets the label and the
                // Present state, and the loop then stops, so only one alarm is named. For example,
                // if Lof and Ais are both Present, whichever the dictionary yields first wins.
                foreach(ClockAlarmRx key in alarmsDictionary.Keys)
                {

                    if (alarmsDictionary[key].Value.Current == AlarmState.Present)
                    {
                        // A Present key outside these four cases keeps the plain clock-in label
                        // but still sets the state to Present.
                        switch (key)
                        {
                            case ClockAlarmRx.Ais:
                                clockIn = LanguageResources.AIS;
                                break;
                            case ClockAlarmRx.Frequency:
                                clockIn = LanguageResources.Frequency;
                                break;
                            case ClockAlarmRx.Lof:
                                clockIn = LanguageResources.LOF;
                                break;
                            case ClockAlarmRx.Los:
                                clockIn = LanguageResources.LOS;
                                break;
                        }
                        clockInAlm =  AlarmState.Present;
                        break;
                    }
                }
                m_view.SetClockInStatus(clockIn, clockInAlm);
            }
        }

        /// <summary>
        /// Sets the mode list from the test operation's clock mode and also passes its raw value to
        /// the view.
        /// </summary>
        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestOperation testOperation = dataModel as ITestOperation;

            if (testOperation != null)
            {
                m_clockMode.SetDbData(testOperation.ClockMode);
                m_view.SetClockMode(testOperation.ClockMode.Value);
            }
        }
        #endregion

        #region Variables

        /// <summary>
        /// These readonly references are fixed by the constructor; the item presenter fields below
        /// are assigned at registration and set to null when the view disconnects.
        /// </summary>
        private readonly IClockSyncView m_view;
        private readonly IClockSyncPageModelProvider m_pageModelProvider;
        private readonly ValidListReferenceClockInterface m_validListReferenceClockInterface;

        private IDbDataValidListViewItemPresenter<TestClockMode> m_clockMode;

        private IDbDataValidListViewItemPresenter<ClockInterfaceType> m_clockOutInterface;
        private IDbDataValidListViewItemPresenter<ClockLineBuildOut> m_clockOutLBO;
        private IDbDataValidListViewItemPresenter<ClockLineCoding> m_clockOutLineCoding;
        private IDbDataValidListViewItemPresenter<ClockFraming> m_clockOutFraming;

        private IDbDataValidListViewItemPresenter<ClockInterfaceType> m_clockInInterface;
        private IDbDataValidListViewItemPresenter<ClockTermination> m_clockInTerminationMode;
        private IDbDataValidListViewItemPresenter<ClockLineCoding> m_clockInLineCoding;
        private IDbDataValidListViewItemPresenter<ClockFraming> m_clockInFraming;

        private IDbDataUlongTextViewItemPresenter m_clockInFrequency;
        private IDbDataFrequencyOffsetAlarmViewItemPresenter m_clockInFrequencyOffset;

        #endregion
    }
}
