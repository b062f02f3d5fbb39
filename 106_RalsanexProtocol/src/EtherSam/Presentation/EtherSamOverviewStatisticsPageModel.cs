/*
 * Exposes EtherSAM test progress, completion flags and verdicts to the UI as model elements whose
 * values come from getter callbacks rather than stored fields. The constructor creates every
 * element with the shared clone access key and then hands the page to an optional configuration
 * loader. OnInitialize binds each element to a private getter, and OnConnect registers the three
 * statistic wrappers taken from the interface loader. Each getter reads through a Get...Clone
 * helper that prefers a clone of the registered wrapper and otherwise uses the live instance.
 * Transmit statistics supply progress and completion status, receive statistics supply verdicts
 * and display states, and bandwidth statistics supply per-stream enable flags.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// This is the PageModel for statistics page in EtherSAM.
    /// </summary>
    public class EtherSamOverviewStatisticsPageModel : InstrumentPageModel<IEtherSamOverviewStringLoader, IEtherSamOverviewStatisticsInterfaceLoader>
    {
        /// <summary>
        /// The NetworkConfigurationTestCompletionStatus.
        /// </summary>
        private BoolModelElement m_networkConfigurationTestStatus;
        /// <summary>
        /// the ServicesTestTestCompletionStatus.
        /// </summary>
        private BoolModelElement m_servicesTestStatus;
        /// <summary>
        /// The NetworkConfigurationTestResultStatus.
        /// </summary>
        private Int32ModelElement m_networkConfigurationTestResultStatus;
        /// <summary>
        /// The NetworkConfigurationTestResultDTSStatus.
        /// </summary>
        private Int32ModelElement m_networkConfigurationTestResultDTSStatus;
        /// <summary>
        /// The ServicesTestResultStatus.
        /// </summary>
        private Int32ModelElement m_servicesTestResultStatus;
        /// <summary>
        /// The ServicesTestResultDTSStatus.
        /// </summary>
        private Int32ModelElement m_servicesTestResultDTSStatus;
        /// <summary>
        /// The SubTest1ServiceVerdict.
        /// </summary>
        private MultiStreamBoolModelElement m_subTest1ServiceVerdict;
        /// <summary>
        /// The CurrentStep.
        /// </summary>
        private Int32ModelElement m_currentStep;
        /// <summary>
        /// The CurrentService.
        /// </summary>
        private Int32ModelElement m_currentService;
        /// <summary>
        /// The CurrentSubtestState.
        /// </summary>
        private ValueModelElement<EObjectState> m_currentSubtestState;
        /// <summary>
        /// The CurrentSubtest.
        /// </summary>
        private ValueModelElement<ESatSubTest> m_currentSubtest;
        /// <summary>
        /// The CurrentGlobalStatus.
        /// </summary>
        private ValueModelElement<ESatGlobalStatus> m_currentGlobalStatus;
        /// <summary>
        /// The service enable status.
        /// </summary>
        private MultiStreamBoolModelElement m_serviceEnableStatus;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="exceptionObserver">Exception observer.</param>
        /// <param name="pageModelID">Page model ID.</param>
        /// <param name="stringLoader">String loader.</param>
        /// <param name="configurationLoader">Configuration loader.</param>
        /// <param name="interfaceLoader">Interface loader.</param>
        public EtherSamOverviewStatisticsPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamOverviewStringLoader stringLoader, IConfigurationLoader<EtherSamOverviewStatisticsPageModel, ProtocolInstrument> configurationLoader, IEtherSamOverviewStatisticsInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Member initialization
            m_networkConfigurationTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            // Every element is built with the same m_cloneAccessKey inherited from the base page
            // model, so all of them share one cloning context.
            m_servicesTestStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_networkConfigurationTestResultStatus = new Int32ModelElement(true, m_cloneAccessKey);
            m_networkConfigurationTestResultDTSStatus = new Int32ModelElement(true, m_cloneAccessKey);
            m_servicesTestResultStatus = new Int32ModelElement(true, m_cloneAccessKey);
            m_servicesTestResultDTSStatus = new Int32ModelElement(true, m_cloneAccessKey);
            // The two multi-stream elements take only the access key; their getters are called
            // with an ETrafficStreamIdentifier instead of taking no arguments.
            m_subTest1ServiceVerdict = new MultiStreamBoolModelElement(m_cloneAccessKey);
            m_currentStep = new Int32ModelElement(true, m_cloneAccessKey);
            m_currentService = new Int32ModelElement(true, m_cloneAccessKey);
            m_currentSubtestState = new ValueModelElement<EObjectState>(true, m_cloneAccessKey);
            m_currentSubtest = new ValueModelElement<ESatSubTest>(true, m_cloneAccessKey);
            m_currentGlobalStatus = new ValueModelElement<ESatGlobalStatus>(true, m_cloneAccessKey);
            m_serviceEnableStatus = new MultiStreamBoolModelElement(m_cloneAccessKey);

            // The configuration loader is optional; when it is null the elements keep the state
            // they were constructed with.
            if (configurationLoader != null)
            {
                // Runs only after every field above has been assigned, so the loader never meets a
                // null element on this page.
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Return the NetworkConfigurationTestCompletionStatus element.
        /// </summary>
        public IRangeValueModelElement<bool> NetworkConfigurationTestCompletionStatus
        {
            // Although named for the network configuration test, this element's value comes from
            // SingleServiceTestCompletionStatus on the transmit statistics (see OnInitialize).
            get
            {
                return m_networkConfigurationTestStatus;
            }
        }
        /// <summary>
        /// Return the SubTest1ServiceVerdict element.
        /// </summary>
        public IMultiStreamRangeValueModelElement<bool> SubTest1ServiceVerdict
        {
            // Per-stream element; its getter turns the stream identifier into an int index into
            // the receive statistics.
            get
            {
                return m_subTest1ServiceVerdict;
            }
        }
        /// <summary>
        /// Return the ServicesTestTestCompletionStatus element.
        /// </summary>
        public IRangeValueModelElement<bool> ServicesTestTestCompletionStatus
        {
            // Backed by MultiServiceTestCompletionStatus on the transmit statistics.
            get
            {
                return m_servicesTestStatus;
            }
        }

        /// <summary>
        /// Return the NetworkConfigurationTestResultStatus element.
        /// </summary>
        public IRangeValueModelElement<int> NetworkConfigurationTestResultStatus
        {
            // Both the value and the display state of this element come from the receive
            // statistics.
            get
            {
                return m_networkConfigurationTestResultStatus;
            }
        }
        /// <summary>
        /// Return the NetworkConfigurationTestResultDTSStatus element.
        /// </summary>
        public IRangeValueModelElement<int> NetworkConfigurationTestResultDTSStatus
        {
            // Unlike the non-DTS result elements, this one gets no display-state callback in
            // OnInitialize.
            get
            {
                return m_networkConfigurationTestResultDTSStatus;
            }
        }
        /// <summary>
        /// Return the ServicesTestResultStatus element.
        /// </summary>
        public IRangeValueModelElement<int> ServicesTestResultStatus
        {
            // Value is the SatSubTest2Verdict read from the receive statistics, cast to int.
            get
            {
                return m_servicesTestResultStatus;
            }
        }
        /// <summary>
        /// Return the ServicesTestResultDTSStatus element.
        /// </summary>
        public IRangeValueModelElement<int> ServicesTestResultDTSStatus
        {
            get
            {
                return m_servicesTestResultDTSStatus;
            }
        }
        /// <summary>
        /// Return the CurrentStep element.
        /// </summary>
        public IRangeValueModelElement<int> CurrentStep
        {
            // Read directly from CurrentStep on the transmit statistics with no conversion.
            get
            {
                return m_currentStep;
            }
        }
        /// <summary>
        /// Return the CurrentService element.
        /// </summary>
        public IRangeValueModelElement<int> CurrentService
        {
            get
            {
                return m_currentService;
            }
        }
        /// <summary>
        /// Return the CurrentSubtestState element.
        /// </summary>
        public IValueModelElement<EObjectState> CurrentSubtestState
        {
            // Reports the object state of the CurrentSubTest member, not the subtest value itself.
            get
            {
                return m_currentSubtestState;
            }
        }
        /// <summary>
        /// Return the CurrentSubtest element.
        /// </summary>
        public IValueModelElement<ESatSubTest> CurrentSubtest
        {
            get
            {
                return m_currentSubtest;
            }
        }
        /// <summary>
        /// Return the CurrentGlobalStatus element.
        /// </summary>
        public IValueModelElement<ESatGlobalStatus> CurrentGlobalStatus
        {
            // Raw GlobalStatus from the transmit statistics, cast to ESatGlobalStatus.
            get
            {
                return m_currentGlobalStatus;
            }
        }
        /// <summary>
        /// Return the ServiceEnableStatus element.
        /// </summary>
        public IMultiStreamValueModelElement<bool> ServiceEnableStatus
        {
            // Per-stream enable flags read from the bandwidth statistics rather than from the
            // receive or transmit statistics.
            get
            {
                return m_serviceEnableStatus;
            }
        }

        /// <summary>
        /// Get satGlobalStatisticTx.
        /// </summary>
        /// <returns>Returned ISatGlobalStatisticTx.</returns>
        private ISatGlobalStatisticTx GetSatGlobalStatisticTxClone()
        {
            // Asks the base class for a clone of the wrapper registered in OnConnect; the result
            // is null when no clone is available.
            ISatGlobalStatisticTx satGlobalStatisticTxClone = GetCloneForWrapper<ISatGlobalStatisticTx>(this.InterfaceLoader.SatGlobalStatisticTxInstance);
            if (satGlobalStatisticTxClone != null)
            {
                return satGlobalStatisticTxClone;
            }
            // Falling back to the live interface instance means getters still return data when no
            // clone exists.
            return this.InterfaceLoader.SatGlobalStatisticTxInstance;
        }

        /// <summary>
        /// Get satGlobalStatisticRx.
        /// </summary>
        /// <returns>Returned ISatGlobalStatisticRx.</returns>
        private ISatGlobalStatisticRx GetSatGlobalStatisticRxClone()
        {
            // Same clone-or-live lookup as the transmit helper, applied to the receive statistics
            // wrapper.
            ISatGlobalStatisticRx satGlobalStatisticRxClone = GetCloneForWrapper<ISatGlobalStatisticRx>(this.InterfaceLoader.SatGlobalStatisticRxInstance);
            if (satGlobalStatisticRxClone != null)
            {
                return satGlobalStatisticRxClone;
            }
            return this.InterfaceLoader.SatGlobalStatisticRxInstance;
        }

        /// <summary>
        /// Get SatBandwidthsStatistic.
        /// </summary>
        /// <returns>Returned ISatBandwidthsStatistic</returns>
        private ISatBandwidthsStatistic GetSatBandwidthsStatisticClone()
        {
            // Same clone-or-live lookup, applied to the bandwidth statistics wrapper that backs
            // ServiceEnableStatus.
            ISatBandwidthsStatistic satBandwidthsStatisticClone = GetCloneForWrapper<ISatBandwidthsStatistic>(this.InterfaceLoader.SatBandwidthsStatisticInstance);
            if (satBandwidthsStatisticClone != null)
            {
                return satBandwidthsStatisticClone;
            }
            return this.InterfaceLoader.SatBandwidthsStatisticInstance;
        }        

        /// <summary>
        /// Set up the callbacks.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first, before any element is given a callback.
            base.OnInitialize();

            // Each assignment ties an element to the getter that reads its value; an element left
            // unassigned here has no source for its value.
            m_networkConfigurationTestStatus.ValueGetterCallback = GetNetworkConfigurationTestStatus;
            m_servicesTestStatus.ValueGetterCallback = GetServicesTestStatus;
            m_networkConfigurationTestResultStatus.ValueGetterCallback = GetNetworkConfigurationTestResultStatus;
            m_networkConfigurationTestResultDTSStatus.ValueGetterCallback = GetNetworkConfigurationTestResultDTSStatus;
            // Display state for the network configuration result comes from the object state of
            // the whole receive statistics object.
            m_networkConfigurationTestResultStatus.DisplayStateCallback = GetNetworkConfigurationTestResultStatusDisplayState;
            m_servicesTestResultStatus.ValueGetterCallback = GetServiceTestResultStatus;
            m_servicesTestResultDTSStatus.ValueGetterCallback = GetServiceTestResultDTSStatus;
            // Uses the same receive-side object state as the network configuration result, so both
            // result elements always show the same display state.
            m_servicesTestResultStatus.DisplayStateCallback = GetServiceTestResultStatusDisplayState;
            // Multi-stream callbacks take a stream identifier, unlike the parameterless getters
            // around them.
            m_subTest1ServiceVerdict.ValueGetterCallback = GetSubTest1ServiceVerdict;
            m_currentStep.ValueGetterCallback = GetCurrentStep;
            m_currentService.ValueGetterCallback = GetCurrentService;
            // Paired with the CurrentSubtest value element below; one reports the member state,
            // the other the value.
            m_currentSubtestState.ValueGetterCallback = GetCurrentSubTestState;
            m_currentSubtest.ValueGetterCallback = GetCurrentSubTest;
            m_currentGlobalStatus.ValueGetterCallback = GetCurrentGlobalStatus;
            // Only callback here that reads from the bandwidth statistics.
            m_serviceEnableStatus.ValueGetterCallback = GetServiceEnableStatus;
        }

        /// <summary>
        /// Register wrapper instance.
        /// </summary>
        protected override void OnConnect()
        {
            // Base connection logic runs before the page registers its own wrappers.
            base.OnConnect();

            // Registers the same three instances that the Get...Clone helpers later pass to
            // GetCloneForWrapper.
            RegisterWrapperInstance(this.InterfaceLoader.SatGlobalStatisticTxInstance);
            RegisterWrapperInstance(this.InterfaceLoader.SatGlobalStatisticRxInstance);
            RegisterWrapperInstance(this.InterfaceLoader.SatBandwidthsStatisticInstance);
        }

        /// <summary>
        /// Gets the state of the CurrentSubtest.
        /// </summary>
        /// <returns>ObejectState of CurrentSubtest.</returns>
        private EObjectState GetCurrentSubTestState()
        {
            // The string must match the member name on the transmit statistics interface for the
            // state lookup to refer to CurrentSubTest.
            return GetSatGlobalStatisticTxClone().GetMemberState("CurrentSubTest");
        }

        /// <summary>
        /// Gets the CurrentSubtest.
        /// </summary>
        /// <returns>CurrentSubtest.</returns>
        private ESatSubTest GetCurrentSubTest()
        {
            // Plain enum cast with no range check: an unlisted raw value becomes an unnamed
            // ESatSubTest value instead of failing.
            return (ESatSubTest)GetSatGlobalStatisticTxClone().CurrentSubTest;
        }

        /// <summary>
        /// Gets the GlobalStatus.
        /// </summary>
        /// <returns>GlobalStatus.</returns>
        private ESatGlobalStatus GetCurrentGlobalStatus()
        {
            // Same unchecked cast as CurrentSubTest, here into ESatGlobalStatus.
            return (ESatGlobalStatus)GetSatGlobalStatisticTxClone().GlobalStatus;
        }
        /// <summary>
        /// Get NetworkConfigurationTestCompletionStatus.
        /// </summary>
        /// <returns>NetworkConfigurationTestCompletionStatus.</returns>
        private bool GetNetworkConfigurationTestStatus()
        {
            // Reads the single-service completion flag, which backs the network configuration
            // completion element.
            return GetSatGlobalStatisticTxClone().SingleServiceTestCompletionStatus;
        }

        /// <summary>
        /// Get ServicesTestTestCompletionStatus.
        /// </summary>
        /// <returns>ServicesTestStatus.</returns>
        private bool GetServicesTestStatus()
        {
            // Reads the multi-service completion flag, which backs the services test completion
            // element.
            return GetSatGlobalStatisticTxClone().MultiServiceTestCompletionStatus;
        }

        /// <summary>
        /// Get NetworkConfigurationTestResultStatus.
        /// </summary>
        /// <returns>NetworkConfigurationTestResultStatus.</returns>
        private int GetNetworkConfigurationTestResultStatus()
        {
            // Sub-test 1 verdict is converted to int so it fits the Int32ModelElement that
            // displays it.
            return (int)GetSatGlobalStatisticRxClone().SatSubTest1Verdict;
        }

        /// <summary>
        /// Get NetworkConfigurationTestResultDTSStatus.
        /// </summary>
        /// <returns>NetworkConfigurationTestResultDTSStatus.</returns>
        private int GetNetworkConfigurationTestResultDTSStatus()
        {
            // DTS verdict for sub-test 1, converted to int the same way as the plain verdict.
            return (int)GetSatGlobalStatisticRxClone().SatSubTest1DTSVerdict;
        }

        /// <summary>
        /// Get SubTest1ServiceVerdict.
        /// </summary>
        /// <returns>SubTest1ServiceVerdict.</returns>
        private bool GetSubTest1ServiceVerdict(ETrafficStreamIdentifier streamIdentifier)
        {
            // The stream identifier's numeric value is used directly as the index into the
            // per-service verdict property; for example, a stream whose enum value is 0 reads
            // entry 0.
            return GetSatGlobalStatisticRxClone().get_SubTest1ServiceVerdict((int)streamIdentifier);
        }

        /// <summary>
        /// Get the display state of the NetworkConfigurationTestResultStatus.
        /// </summary>
        /// <returns>Display state of the NetworkConfigurationTestResultStatus.</returns>
        private DisplayState GetNetworkConfigurationTestResultStatusDisplayState()
        {
            // Object state of the receive statistics object is cast directly into DisplayState, so
            // the two enums are read as sharing numeric values.
            return (DisplayState)(GetSatGlobalStatisticRxClone().GetObjectState());
        }

        /// <summary>
        /// Get ServicesTestResultStatus.
        /// </summary>
        /// <returns>ServicesTestResultStatus.</returns>
        private int GetServiceTestResultStatus()
        {
            // Sub-test 2 verdict backs the services test result element.
            return (int)GetSatGlobalStatisticRxClone().SatSubTest2Verdict;
        }

        /// <summary>
        /// Get ServicesTestResultDTSStatus.
        /// </summary>
        /// <returns>ServicesTestResultDTSStatus.</returns>
        private int GetServiceTestResultDTSStatus()
        {
            // DTS verdict for sub-test 2, cast to int like the sub-test 1 DTS verdict.
            return (int)GetSatGlobalStatisticRxClone().SatSubTest2DTSVerdict;
        }

        /// <summary>
        /// Get the display state of the ServicesTestResultStatus.
        /// </summary>
        /// <returns>Display state of the ServicesTestResultStatus.</returns>
        private DisplayState GetServiceTestResultStatusDisplayState()
        {
            // Same expression as the network configuration display-state getter; the two differ
            // only in which element uses them.
            return (DisplayState)(GetSatGlobalStatisticRxClone().GetObjectState());
        }

        /// <summary>
        /// Get CurrentStep.
        /// </summary>
        /// <returns>CurrentStep.</returns>
        private int GetCurrentStep()
        {
            // Progress counter from the transmit statistics, returned as is.
            return GetSatGlobalStatisticTxClone().CurrentStep;
        }

        /// <summary>
        /// Get CurrentService.
        /// </summary>
        /// <returns>CurrentService.</returns>
        private int GetCurrentService()
        {
            // Current service number from the transmit statistics, returned as is.
            return GetSatGlobalStatisticTxClone().CurrentService;
        }

        /// <summary>
        /// Get service status.
        /// </summary>
        /// <param name="streamIdentifier">The stream identifier.</param>
        /// <returns>Service status value.</returns>
        private bool GetServiceEnableStatus(ETrafficStreamIdentifier streamIdentifier)
        {
            // The stream identifier is passed on unchanged; unlike the verdict getter, there is no
            // cast to int here.
            return GetSatBandwidthsStatisticClone().GetStreamEnableStatus(streamIdentifier);
        }
    }
}
