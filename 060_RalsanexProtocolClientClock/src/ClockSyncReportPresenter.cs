/*
 * Presents clock-synchronization settings and the receive-side alarm status in a report view. Five
 * list view-item presenters are built against the view's list items and fixed reference lists, and
 * they turn database values into displayed entries. Three model streams are routed to handlers
 * when models connect. Receive configuration fills interface, termination, line coding and
 * framing. Receive statistics pick one alarm name for the status text, and the test operation sets
 * the clock mode and lets the view show or hide its clock-in rows.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Content;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Clock
{
	public class ClockSyncReportPresenter : DbModelApplicationViewPresenter
	{
        /// <summary>
        /// Kept as a field, unlike the other reference lists, because OnApplicationConnectModels
        /// later assigns its globalization processor.
        /// </summary>
        private readonly ValidListReferenceClockInterface m_validListReferenceClockInterface;
        /// <summary>
        /// List presenters that map database values onto the view's list items; created in
        /// OnRegisterViewItemPresenter and written by the model handlers, which would fail if data
        /// arrived before they exist.
        /// </summary>
        private IDbDataValidListViewItemPresenter<TestClockMode> m_clockMode;
        private IDbDataValidListViewItemPresenter<ClockInterfaceType> m_clockInInterface;
        private IDbDataValidListViewItemPresenter<ClockTermination> m_clockInTerminationMode;
        private IDbDataValidListViewItemPresenter<ClockLineCoding> m_clockInLineCoding;
        private IDbDataValidListViewItemPresenter<ClockFraming> m_clockInFraming;

        private IClockSyncReportView View { get; set; }

        private IClockSyncReportModelProvider ModelProvider { get; set; }

        public ClockSyncReportPresenter(IClockSyncReportView view, IClockSyncReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
			// Only the view and the model provider are checked here; the factories go to the base
			// constructor unchecked.
			Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            View = view;
            ModelProvider = modelProvider;
            m_validListReferenceClockInterface = new ValidListReferenceClockInterface();
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each presenter pairs a view item with its list of allowed values; the view's items
            // are only non-null while the view has its controls wrapped.
            m_clockMode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TestClockMode>(View.ClockMode, new ValidListReferenceClockMode().ReferenceList);
            m_clockInInterface = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ClockInterfaceType>(View.ClockInInterface, m_validListReferenceClockInterface.ReferenceList);
            m_clockInTerminationMode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ClockTermination>(View.ClockInTerminationMode, new ValidListReferenceClockTerminationMode().ReferenceList);
            m_clockInLineCoding = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ClockLineCoding>(View.ClockInLineCoding, new ValidListReferenceClockLineCoding().ReferenceList);
            m_clockInFraming = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ClockFraming>(View.ClockInFraming, new ValidListReferenceClockFraming().ReferenceList);

            // The status cell gets no presenter; its text is set straight through the view.
            RegisterViewItemPresenter(m_clockMode);
            RegisterViewItemPresenter(m_clockInInterface);
            RegisterViewItemPresenter(m_clockInTerminationMode);
            RegisterViewItemPresenter(m_clockInLineCoding);
            RegisterViewItemPresenter(m_clockInFraming);
        }

        protected override void OnApplicationConnectView()
        {
            LoadStrings();
        }

        protected sealed override void OnApplicationDisconnectView()
        {}

        protected sealed override void OnApplicationConnectModels()
        {
            // Each model ID is routed to its handler with instant delivery; handlers receive an
            // IDbObject and must cast it themselves.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RxConfigurationID).To(RxConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RxStatisticID).To(RxStatisticsReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestOperationID).To(TestReceivedHandler).At(DeliveryRate.Instant));
            // Assigned on the same object whose ReferenceList the interface presenter was built
            // from; the other reference lists get no processor.
            m_validListReferenceClockInterface.ClockInterfaceNameGlobalizationProcessor = ModelProvider.ClockInterfaceNameGlobalizationProcessor;
        }

        protected sealed override void OnApplicationDisconnectModels()
        {}

        private void RxConfigurationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Any other model type fails the cast and is ignored, leaving the four displayed
            // values unchanged.
            var rxConfiguration = dataModel as IDbExternalTimingConfigurationRx;
            if (rxConfiguration != null)
            {
                m_clockInInterface.SetDbData(rxConfiguration.InterfaceType);
                m_clockInTerminationMode.SetDbData(rxConfiguration.TerminationMode);
                m_clockInLineCoding.SetDbData(rxConfiguration.LineCoding);
                m_clockInFraming.SetDbData(rxConfiguration.Framing);
            }
        }

        private void RxStatisticsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var rxStatistics = dataModel as IDbExternalTimingStatisticRx;
            if (rxStatistics != null)
            {
                // Status starts as the ClockIn string, which the view shows as no alarm; the first
                // alarm found present decides the text and ends the scan.
                IDictionary<ClockAlarmRx, IDbData<IAlarmContainer>> alarms = rxStatistics.Alarms;
                string clockInStatus = Properties.LanguageResources.ClockIn;
                // The order of Keys decides which alarm wins: with LOF and LOS both present,
                // whichever is enumerated first is shown.
                foreach (ClockAlarmRx alarm in alarms.Keys)
                {
                    if (alarms[alarm].Value.Current == AlarmState.Present)
                    {
                        switch (alarm)
                        {   
                            case ClockAlarmRx.Ais: 
                                {
                                    clockInStatus = Properties.LanguageResources.AIS;
                                    break;
                                }
                            case ClockAlarmRx.Frequency:
                                {
                                    clockInStatus = Properties.LanguageResources.Frequency;
                                    break;
                                }
                            case ClockAlarmRx.Lof: 
                                {
                                    clockInStatus = Properties.LanguageResources.LOF; 
                                    break;
                                }
                            case ClockAlarmRx.Los: 
                                {
                                    clockInStatus = Properties.LanguageResources.LOS; 
                                    break;
                                }
                            // A present alarm outside these four still ends the loop below, so the
                            // status stays at ClockIn.
                            default: break;
                        }
                        // This break leaves the foreach; the breaks inside the switch only leave
                        // the switch.
                        break;
                    }
                }
                // Runs on every statistics update, so once no alarm is present the status goes
                // back to no alarm.
                View.SetClockInStatus(clockInStatus);
            }
        }

        private void TestReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var testOperation = dataModel as ITestOperation;
            if (testOperation != null)
            {
                m_clockMode.SetDbData(testOperation.ClockMode);
                // The raw value goes to the view as well, so it can hide the clock-in rows unless
                // the mode is External.
                View.SetClockMode(testOperation.ClockMode.Value);
            }
        }
        
        private void LoadStrings()
        {}
	}
}
