/*
 * Builds the view-facing model for an RFC 2544 throughput page: it wraps instrument configuration
 * and statistic objects in model elements that the page binds to. The constructor creates the
 * scalar elements, lets the configuration loader fill them, then allocates per-flow,
 * per-frame-size grids of frame-size and average-result elements. OnInitialize attaches getter and
 * display-state callbacks to every element. OnConnect registers the instrument wrappers that those
 * callbacks later read. Reads go through clone lookups that fall back to the live InterfaceLoader
 * instance, while the setters write straight to the live instance. The bandwidth setters first ask
 * for a confirmation when a manager is present.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.UI.Presentation.Ethernet.Rfc;

namespace Ralsanex.Protocol.Rfc.Presentation
{	
	/// <summary>
	/// Defines the Rfc2544Throughput page
	///</summary>
    public class Rfc2544ThroughputPageModel : InstrumentPageModel<IRfc2544ThroughputStringLoader, IRfc2544ThroughputInterfaceLoader>
    {
        #region Private Nested classes
        /// <summary>
        /// Integer element that also records which flow and which frame-size slot it was created
        /// for. Both values are fixed at construction and cannot be changed afterwards because
        /// their setters are private.
        /// </summary>
        private class RFC2544Int32ModelElement : Design.Presentation.Int32ModelElement
        {
            public RFC2544Int32ModelElement(bool supportsUpdateFromRemote, SharedAccessKey key, 
                Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
                : base(supportsUpdateFromRemote, key)
            {

                // Stored only for the caller's benefit; the base element is built from the access
                // key and the remote-update flag alone.
                FlowDirection = flowDirection;
                FrameSizeIndex = frameSizeIndex;
            }

            public Rfc2544FlowDirection FlowDirection { get; private set; }

            public Rfc2544UserFrameSize FrameSizeIndex { get; private set; }
        }

        /// <summary>
        /// Binds the shared RFC 2544 result element to the throughput result type. It adds no
        /// members, so the value and display-state callbacks assigned in OnInitialize supply its
        /// content.
        /// </summary>
        private class Rfc2544ThroughputResultsModelElement : Rfc2544ResultsModelElementCommon<IRFC2544ThroughputResult>
        {
            /// <summary>
            /// The RfcDisplayedResults argument is passed to the common base; in this class every
            /// instance is built with RfcDisplayedResults.Average.
            /// </summary>
            public Rfc2544ThroughputResultsModelElement(bool supportsUpdateFromRemote, SharedAccessKey key, RfcDisplayedResults rfcDisplayedResults)
                : base(supportsUpdateFromRemote, key, rfcDisplayedResults)
            {
            }
        }
        #endregion
        #region Private Constant

        /// <summary>
        /// Counts the members of Rfc2544FrameSize and uses that count as the width of each row in
        /// the frame-size and average-result grids. The grids are indexed with the separate
        /// Rfc2544UserFrameSize enum, so the two enums must line up slot for slot. For example,
        /// seven members give indices 0 through 6, which matches the seven hard-coded slots in
        /// OnInitialize.
        /// </summary>
        private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;
        #endregion

        #region Private Fields

        /// <summary>
        /// Editable test duration; its range and value come from the "Duration" member of the test
        /// configuration.
        /// </summary>
        private DoubleModelElement m_testTime;
        /// <summary>
        /// Accuracy bandwidth element, validated by SetAccuracy and read from the "Accuracy" member
        /// of the test configuration.
        /// </summary>
        private RFC2544AccuracyBandwidthModelElement m_accuracy;
		private Int32ModelElement m_numberOfValidation;
		/// <summary>
		/// Maximum-rate elements for flow 1 and flow 2. Each is backed by its own throughput
		/// configuration instance.
		/// </summary>
		private BandwidthModelElement m_maximumRate;
        private BandwidthModelElement m_maximumRateFlow2;
		
		/// <summary>
		/// Frame counters. The plain fields read the local flow statistic and the Remote fields
		/// read the remote flow statistic.
		/// </summary>
		private Int64ModelElement m_framesCountRx;
        private Int64ModelElement m_framesCountRemoteRx;
		private Int64ModelElement m_framesCountTx;
        private Int64ModelElement m_framesCountRemoteTx;
		/// <summary>
		/// Live progress values read from the throughput test statistic: trial, validation,
		/// frame-size index, state, status message and elapsed time.
		/// </summary>
		private Int32ModelElement m_currentTrial;
		private Int32ModelElement m_currentValidation;
        private ValueModelElement<string> m_testState;
        private ValueModelElement<string> m_statusMessage;
		private ValueModelElement<Rfc2544UserFrameSize> m_currentFrameSize;
		private TimeSpanModelElement m_elapsedTime;
		
		/// <summary>
		/// Jagged grids indexed as [flow direction][frame-size slot]. They are filled by
		/// InitializeRfc2544Results and wired to callbacks in OnInitialize.
		/// </summary>
		private Int32ModelElement[][] m_lstFrameSize;
		private Rfc2544ThroughputResultsModelElement[][] m_lstAverageResults;
		#endregion

        #region Constructor

        /// <summary>
        ///Creates the RFC2544 Throughput page model.
        ///</summary>
        /// <param name="exceptionObserver">Exception observer containing the exceptions.</param>
        /// <param name="pageModelID">Page id that uniquely identifies the model.</param>
        /// <param name="stringLoader">String loader contains page labels that are used in the pagemodel.</param>
        /// <param name="configurationLoader">Instance which is passed to load initial values for the model.</param>
        /// <param name="interfaceLoader">Defines an interface to an instrument.</param>
        public Rfc2544ThroughputPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IRfc2544ThroughputStringLoader stringLoader, IConfigurationLoader<Rfc2544ThroughputPageModel, ProtocolInstrument> configurationLoader, IRfc2544ThroughputInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
		{
            // Every element is created before LoadConfiguration runs, so the loader can reach all
            // of them through the page model. Each element receives the shared m_cloneAccessKey
            // from the base class.
            m_testTime = new DoubleModelElement(true, m_cloneAccessKey);
            m_accuracy = new RFC2544AccuracyBandwidthModelElement(m_cloneAccessKey);
            m_numberOfValidation = new Int32ModelElement(true, m_cloneAccessKey);
            m_maximumRate = new BandwidthModelElement(m_cloneAccessKey);
            m_maximumRateFlow2 = new BandwidthModelElement(m_cloneAccessKey);

            m_framesCountRx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteRx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountTx = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteTx = new Int64ModelElement(true, m_cloneAccessKey);
            m_currentTrial = new Int32ModelElement(true, m_cloneAccessKey);
            m_currentValidation = new Int32ModelElement(true, m_cloneAccessKey);
            m_testState = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_statusMessage = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_currentFrameSize = new ValueModelElement<Rfc2544UserFrameSize>(true, m_cloneAccessKey);
            m_elapsedTime = new TimeSpanModelElement(true, m_cloneAccessKey);

            // A null loader is accepted; in that case the elements keep their default values.
            if (configurationLoader != null)
                configurationLoader.LoadConfiguration(this);

            // Runs after the configuration load, so the result grids are built from
            // InterfaceLoader.NumberOfFlowDirection as it stands at the end of construction.
            InitializeRfc2544Results();
		}

        #endregion

        #region Public methods
        /// <summary>
        /// Exposes the duration element through its string-range interface. The typed getter,
        /// limits and display state are supplied by the callbacks assigned in OnInitialize.
        /// </summary>
        public IRangeValueModelElement<string> TestTime
        {
            get
            {
                return m_testTime;
            }
        }

        /// <summary>
        /// Bandwidth elements take their unit and value through BandwidthValidationMethod rather
        /// than through RegisterModelElement.
        /// </summary>
        public IBandwidthModelElement Accuracy
        {
            get { return m_accuracy; }
        }

        public IRangeValueModelElement<string> NumberOfValidations
        {
            get { return m_numberOfValidation; }
        }

        public IBandwidthModelElement MaximumRate
        {
            get { return m_maximumRate; }
        }

        public IBandwidthModelElement MaximumRateFlow2
        {
            get { return m_maximumRateFlow2; }
        }
        
        /// <summary>
        /// The counters are Int64 elements published as string values. Their values come from
        /// TotalCount on the matching local or remote flow statistic.
        /// </summary>
        public IValueModelElement<string> TransmittedFrames
        {
            get { return m_framesCountTx; }
        }

        public IValueModelElement<string> TransmittedFramesRemote
        {
            get { return m_framesCountRemoteTx; }
        }

        public IValueModelElement<string> ReceivedFrames
        {
            get { return m_framesCountRx; }
        }

        public IValueModelElement<string> ReceivedFramesRemote
        {
            get { return m_framesCountRemoteRx; }
        }
       
        public IValueModelElement<string> CurrentTrial
        {
            get { return m_currentTrial; }
        }
        
        public IValueModelElement<string> CurrentValidation
        {
            get { return m_currentValidation; }
        }
        
        /// <summary>
        /// Unlike the other progress values, this one stays typed as the frame-size enum, so the
        /// view receives the slot itself and not a formatted string.
        /// </summary>
        public IValueModelElement<Rfc2544UserFrameSize> CurrentFrameSizeTyped
        {
            get { return m_currentFrameSize; }
        }
            
        public IValueModelElement<string> TestState
        {
            get { return m_testState; }
        }

        public IValueModelElement<string> StatusMessage
        {
            get { return m_statusMessage; }
        }
       
        /// <summary>
        /// Elapsed time is exposed through a range interface, but OnInitialize assigns only its
        /// value and display-state callbacks.
        /// </summary>
        public IRangeValueModelElement<string> ElapsedTime
        {
            get { return m_elapsedTime; }
        }

        /// <summary>
        /// Runs the base label loading first, then applies labels from the string loader to part of
        /// the elements. Elements not named here keep whatever label they already have.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_testTime.SetLabel(StringLoader.TestTime);
            m_accuracy.SetLabel(StringLoader.Accuracy);
            m_numberOfValidation.SetLabel(StringLoader.NumberOfValidation);
            m_maximumRate.SetLabel(StringLoader.MaximumRate);
            m_framesCountRx.SetLabel(StringLoader.ReceivedFrames);
            m_framesCountTx.SetLabel(StringLoader.TransmittedFrames);
            m_currentTrial.SetLabel(StringLoader.CurrentTrial);
            m_currentValidation.SetLabel(StringLoader.CurrentValidation);
            m_statusMessage.SetLabel(StringLoader.StatusMessage);
            m_elapsedTime.SetLabel(StringLoader.ElapsedTime);
        }

        /// <summary>
        /// Convenience overload that always reads from the flow 1 row of the grid.
        /// </summary>
        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1...
            return GetFrameSizeModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        /// <summary>
        /// Indexes the grid directly with the enum values cast to int. An enum value outside the
        /// grid size throws IndexOutOfRangeException; for example, flow 1 with only one flow
        /// direction allocated.
        /// </summary>
        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// Returns the same element object as the typed overload, seen through its string-value
        /// interface.
        /// </summary>
        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1...
            return GetFrameSizeModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        public IRFC2544ResultModelElement GetAverageResultModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1...
            return GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        /// <summary>
        /// Each average-result element takes its data from the statistic for the same flow and
        /// slot, through the per-slot callbacks set in OnInitialize.
        /// </summary>
        public IRFC2544ResultModelElement GetAverageResultModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_lstAverageResults[(int)flowDirection][(int)frameSizeIndex];
        }
        #endregion

        #region Locator

        /// <summary>
        /// Each locator asks the base class for the clone tied to an InterfaceLoader instance. If
        /// GetCloneForWrapper returns null, the live instance is used instead, so callers always
        /// receive one of the two.
        /// </summary>
        private IRFC2544FlowStatistic GetRfc2544FlowStatisticClone()
        {
            return GetCloneForWrapper(InterfaceLoader.Rfc2544FlowStatisticInstance) ?? InterfaceLoader.Rfc2544FlowStatisticInstance;
        }

        private IRFC2544FlowStatistic GetRfc2544FlowStatisticRemoteClone()
        {
            return GetCloneForWrapper(InterfaceLoader.Rfc2544FlowStatisticInstanceRemote) ?? InterfaceLoader.Rfc2544FlowStatisticInstanceRemote;
        }

        private IRFC2544ThroughputConfiguration GetRfc2544ThroughputConfigurationClone()
		{
            return GetCloneForWrapper(InterfaceLoader.Rfc2544ThroughputConfigurationInstance) ?? InterfaceLoader.Rfc2544ThroughputConfigurationInstance;
		}

        private IRFC2544ThroughputConfiguration GetRfc2544ThroughputConfigurationFlow2Clone()
        {
            return GetCloneForWrapper(InterfaceLoader.Rfc2544ThroughputConfigurationFlow2Instance) ?? InterfaceLoader.Rfc2544ThroughputConfigurationFlow2Instance;
        }

		private IRFC2544ThroughputTestConfiguration GetRfc2544ThroughputTestConfigurationClone()
		{
            return GetCloneForWrapper(InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance) ?? InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance;
		}

		private IRFC2544ThroughputTestStatistic GetRfc2544ThroughputTestStatisticClone()
		{
            return GetCloneForWrapper(InterfaceLoader.Rfc2544ThroughputTestStatisticInstance) ?? InterfaceLoader.Rfc2544ThroughputTestStatisticInstance;
		}

        /// <summary>
        /// The InterfaceLoader lookup runs a second time when no clone is found, so that lookup
        /// must return the same object for the same arguments.
        /// </summary>
        private IRFC2544ThroughputStatistic GetRfc2544ThroughputStatisticClone(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetCloneForWrapper(InterfaceLoader.GetRfc2544ThroughputStatisticInstance(flowDirection, frameSizeIndex)) ?? InterfaceLoader.GetRfc2544ThroughputStatisticInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// Allocates the outer arrays only when they are null and each row only when it is null,
        /// but always replaces every element in each row. For example, with 2 flow directions and 7
        /// frame sizes this creates 14 frame-size elements and 14 average-result elements, all
        /// bound to RfcDisplayedResults.Average.
        /// </summary>
        private void InitializeRfc2544Results()
        {
            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
            if (m_lstFrameSize == null)
            {
                m_lstFrameSize = new Int32ModelElement[numberOfFlowDirection][];
            }

            if (m_lstAverageResults == null)
            {
                m_lstAverageResults = new Rfc2544ThroughputResultsModelElement[numberOfFlowDirection][];
            }

            // The number of rows follows NumberOfFlowDirection, while the number of columns
            // follows the Rfc2544FrameSize count.
            for (int i = 0; i < numberOfFlowDirection; i++)
            {
                if (m_lstFrameSize[i] == null)
                {
                    m_lstFrameSize[i] = new Int32ModelElement[NumberOfFrames];
                }

                if (m_lstAverageResults[i] == null)
                {
                    m_lstAverageResults[i] = new Rfc2544ThroughputResultsModelElement[NumberOfFrames];
                }


                for (uint j = 0; j < NumberOfFrames; j++)
                {
                    // The loop counter is a uint and is cast to the frame-size enum; the row index
                    // i is likewise cast to the flow-direction enum to tag each element with its
                    // slot.
                    Rfc2544UserFrameSize frameSizeIndex = (Rfc2544UserFrameSize)j;
                    m_lstFrameSize[i][j] = new RFC2544Int32ModelElement(true, m_cloneAccessKey, (Rfc2544FlowDirection)i, frameSizeIndex);
                    m_lstAverageResults[i][j] = new Rfc2544ThroughputResultsModelElement(true, m_cloneAccessKey, RfcDisplayedResults.Average);
                }
            }
        }

        /// <summary>
        /// Maps the requested result kind to the statistic member name ("Minimum", "Maximum",
        /// "Average" or "Current") and casts that member's state to DisplayState. A kind not listed
        /// in the switch passes string.Empty. A missing statistic throws NullReferenceException
        /// with the flow and slot in the message.
        /// </summary>
        private DisplayState GetRfc2544ResultsState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544ThroughputStatistic rfc2544ThroughputStatistic = GetRfc2544ThroughputStatisticClone(flowDirection, frameSizeIndex);
            if (rfc2544ThroughputStatistic != null)
            {
                string displayedresults = string.Empty;
                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        displayedresults = "Minimum";
                        break;
                    case RfcDisplayedResults.Maximum:
                        displayedresults = "Maximum";
                        break;
                    case RfcDisplayedResults.Average:
                        displayedresults = "Average";
                        break;
                    case RfcDisplayedResults.Current:
                        displayedresults = "Current";
                        break;
                }

                return (DisplayState)(rfc2544ThroughputStatistic.GetMemberState(displayedresults));
            }
            else
                throw new NullReferenceException(
                    string.Format("RFC2544ThroughputStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Selects the matching result object from the statistic for the flow and slot. A kind not
        /// handled by the switch returns null. A missing statistic throws the same formatted
        /// NullReferenceException as the state lookup.
        /// </summary>
        private IRFC2544ThroughputResult GetRfc2544Results(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544ThroughputStatistic rfc2544ThroughputStatistic = GetRfc2544ThroughputStatisticClone(flowDirection, frameSizeIndex);
            if (rfc2544ThroughputStatistic != null)
            {
                IRFC2544ThroughputResult rfc2544ThroughputResult = null;
                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        rfc2544ThroughputResult = rfc2544ThroughputStatistic.Minimum;
                        break;
                    case RfcDisplayedResults.Maximum:
                        rfc2544ThroughputResult = rfc2544ThroughputStatistic.Maximum;
                        break;
                    case RfcDisplayedResults.Average:
                        rfc2544ThroughputResult = rfc2544ThroughputStatistic.Average;
                        break;
                    case RfcDisplayedResults.Current:
                        rfc2544ThroughputResult = rfc2544ThroughputStatistic.Current;
                        break;
                }

                return rfc2544ThroughputResult;
            }
            else
                throw new NullReferenceException(
                    string.Format("RFC2544ThroughputStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Reads the display state of the statistic's "FrameSize" member. The value itself is read
        /// by GetFrameSizeValue through the same locator.
        /// </summary>
        private DisplayState GetFrameSizeState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544ThroughputStatistic rfc2544ThroughputStatistic = GetRfc2544ThroughputStatisticClone(flowDirection, frameSizeIndex);
            if (rfc2544ThroughputStatistic != null)
            {
                return (DisplayState)(rfc2544ThroughputStatistic.GetMemberState("FrameSize"));
            }
            else
                throw new NullReferenceException(
                    string.Format("RFC2544ThroughputStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Returns the frame size held by the statistic for one flow and slot. This value feeds the
        /// grid elements built in InitializeRfc2544Results.
        /// </summary>
        private int GetFrameSizeValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544ThroughputStatistic rfc2544ThroughputStatistic = GetRfc2544ThroughputStatisticClone(flowDirection, frameSizeIndex);
            if (rfc2544ThroughputStatistic != null)
            {
                return rfc2544ThroughputStatistic.FrameSize;
            }
            else
                throw new NullReferenceException(
                    string.Format("RFC2544ThroughputStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }


        #endregion
        #region Model Element Callback

        /// <summary>
        /// Calls the base class first, then wires every element to its callbacks. Duration and
        /// validation count are registered with setter delegates. The three bandwidth elements get
        /// validation methods that write the chosen unit and value.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

			RegisterModelElement(m_testTime, SetTestTime);
			RegisterModelElement(m_numberOfValidation, SetNumberOfValidation);
		    m_accuracy.BandwidthValidationMethod = SetAccuracy;
		    m_maximumRate.BandwidthValidationMethod = SetMaximumRate;
            m_maximumRateFlow2.BandwidthValidationMethod = SetMaximumRateFlow2;
            
            // Each range element gets four callbacks: display state, maximum, minimum and current
            // value. All of them read member metadata by name from the configuration returned by
            // the locators.
            m_testTime.DisplayStateCallback = GetTestTimeDisplayState;
            m_testTime.MaxGetterCallback = GetTestTimeMax;
            m_testTime.MinGetterCallback = GetTestTimeMin;
            m_testTime.ValueGetterCallback = GetTestTime;

            m_accuracy.DisplayStateCallback = GetAccuracyDisplayState;
            m_accuracy.MaxGetterCallback = GetAccuracyMax;
            m_accuracy.MinGetterCallback = GetAccuracyMin;
            m_accuracy.ValueGetterCallback = GetAccuracy;

            m_numberOfValidation.DisplayStateCallback = GetNumberOfValidationDisplayState;
            m_numberOfValidation.MaxGetterCallback = GetNumberOfValidationMax;
            m_numberOfValidation.MinGetterCallback = GetNumberOfValidationMin;
            m_numberOfValidation.ValueGetterCallback = GetNumberOfValidation;

            m_maximumRate.DisplayStateCallback = GetMaximumRateDisplayState;
            m_maximumRate.MaxGetterCallback = GetMaximumRateMax;
            m_maximumRate.MinGetterCallback = GetMaximumRateMin;
            m_maximumRate.ValueGetterCallback = GetMaximumRate;

            m_maximumRateFlow2.DisplayStateCallback = GetMaximumRateFlow2DisplayState;
            m_maximumRateFlow2.MaxGetterCallback = GetMaximumRateFlow2Max;
            m_maximumRateFlow2.MinGetterCallback = GetMaximumRateFlow2Min;
            m_maximumRateFlow2.ValueGetterCallback = GetMaximumRateFlow2;

            // Read-only statistic elements get only a display-state callback and a value callback.
            m_framesCountRx.DisplayStateCallback = GetFramesCountRxDisplayState;
            m_framesCountRx.ValueGetterCallback = GetFramesCountRx;

            m_framesCountRemoteRx.DisplayStateCallback = GetFramesCountRemoteRxDisplayState;
            m_framesCountRemoteRx.ValueGetterCallback = GetFramesCountRemoteRx;

            m_framesCountTx.DisplayStateCallback = GetFramesCountTxDisplayState;
            m_framesCountTx.ValueGetterCallback = GetFramesCountTx;

            m_framesCountRemoteTx.DisplayStateCallback = GetFramesCountRemoteTxDisplayState;
            m_framesCountRemoteTx.ValueGetterCallback = GetFramesCountRemoteTx;

            m_currentTrial.DisplayStateCallback = GetCurrentTrialDisplayState;
            m_currentTrial.ValueGetterCallback = GetCurrentTrial;

            m_currentValidation.DisplayStateCallback = GetCurrentValidationDisplayState;
            m_currentValidation.ValueGetterCallback = GetCurrentValidation;

            m_currentFrameSize.DisplayStateCallback = GetCurrentFrameSizeState;
            m_currentFrameSize.ValueGetterCallback = GetCurrentFrameSize;

            m_testState.DisplayStateCallback = GetTestStateDisplayState;
            m_testState.ValueGetterCallback = GetTestState;
            
            m_statusMessage.DisplayStateCallback = GetStatusMessageDisplayState;
            m_statusMessage.ValueGetterCallback = GetStatusMessage;
            
            m_elapsedTime.DisplayStateCallback = GetElapsedTimeDisplayState;
            m_elapsedTime.ValueGetterCallback = GetElapsedTime;
            #region hard coded list of ModelElement

            // The grid wiring below addresses slots 0 to 6 of rows 0 and 1 by hand. It therefore
            // requires at least two flow rows and seven columns; smaller grids throw
            // IndexOutOfRangeException here. The null checks only skip slots whose element was
            // never created.
            var flowIndex = 0;
            var frameSizeIndex = 0;

            #region Flow 1 Frame size

            #region FrameSize1
            frameSizeIndex = 0;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                // Each slot gets its own parameterless callback pair, because the element
                // callbacks take no flow or slot argument.
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize1;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize1;
            }

            #endregion

            #region FrameSize2
            frameSizeIndex = 1;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize2;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize2;
            }

            #endregion

            #region FrameSize3
            frameSizeIndex = 2;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize3;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize3;
            }

            #endregion

            #region FrameSize4
            frameSizeIndex = 3;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize4;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize4;
            }

            #endregion

            #region FrameSize5
            frameSizeIndex = 4;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize5;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize5;
            }

            #endregion

            #region FrameSize6
            frameSizeIndex = 5;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize6;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize6;
            }

            #endregion

            #region FrameSize7
            frameSizeIndex = 6;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize7;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize7;
            }

            #endregion
            #endregion

            #region Flow 1 Results

            #region FrameSize1
            frameSizeIndex = 0;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                // Result callbacks receive the displayed-result kind from the element and forward
                // it together with this slot's fixed flow and frame size.
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize1;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize1;
            }

            #endregion

            #region FrameSize2
            frameSizeIndex = 1;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize2;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize2;
            }

            #endregion

            #region FrameSize3
            frameSizeIndex = 2;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize3;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize3;
            }

            #endregion

            #region FrameSize4
            frameSizeIndex = 3;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize4;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize4;
            }

            #endregion

            #region FrameSize5
            frameSizeIndex = 4;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize5;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize5;
            }

            #endregion

            #region FrameSize6
            frameSizeIndex = 5;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize6;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize6;
            }

            #endregion

            #region FrameSize7
            frameSizeIndex = 6;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize7;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize7;
            }

            #endregion
            #endregion

            #region Flow 2

            // From here the same seven frame-size slots and seven result slots are wired for the
            // second flow row.
            flowIndex = 1;

            #region Flow 2 Frame size

            #region FrameSize1
            frameSizeIndex = 0;
            // Flow 2 slots use the Flow2 callback set, which reads statistics for
            // Rfc2544FlowDirectionFlow2.
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize1;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize1;
            }

            #endregion

            #region FrameSize2
            frameSizeIndex = 1;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize2;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize2;
            }

            #endregion

            #region FrameSize3
            frameSizeIndex = 2;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize3;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize3;
            }

            #endregion

            #region FrameSize4
            frameSizeIndex = 3;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize4;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize4;
            }

            #endregion

            #region FrameSize5
            frameSizeIndex = 4;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize5;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize5;
            }

            #endregion

            #region FrameSize6
            frameSizeIndex = 5;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize6;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize6;
            }

            #endregion

            #region FrameSize7
            frameSizeIndex = 6;
            if (m_lstFrameSize[flowIndex][frameSizeIndex] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIndex].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize7;
                m_lstFrameSize[flowIndex][frameSizeIndex].ValueGetterCallback = GetFrameSizeValueFlow2FrameSize7;
            }

            #endregion
            #endregion

            #region Flow 2 Results

            #region FrameSize1
            // Second-flow result slots, wired the same way as the first flow's result slots.
            frameSizeIndex = 0;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize1;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize1;
            }

            #endregion

            #region FrameSize2
            frameSizeIndex = 1;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize2;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize2;
            }

            #endregion

            #region FrameSize3
            frameSizeIndex = 2;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize3;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize3;
            }

            #endregion

            #region FrameSize4
            frameSizeIndex = 3;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize4;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize4;
            }

            #endregion

            #region FrameSize5
            frameSizeIndex = 4;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize5;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize5;
            }

            #endregion

            #region FrameSize6
            frameSizeIndex = 5;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize6;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize6;
            }

            #endregion

            #region FrameSize7
            frameSizeIndex = 6;
            if (m_lstAverageResults[flowIndex][frameSizeIndex] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize7;
                m_lstAverageResults[flowIndex][frameSizeIndex].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize7;
            }

            #endregion
            #endregion

            #endregion

            #endregion

        }

        /// <summary>
        /// Calls the base connect first, then registers the six single instances and every
        /// per-flow, per-slot throughput statistic. These are the same instances the clone locators
        /// look up. For example, 2 flows and 7 frame sizes register 14 statistics.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticInstanceRemote); 
            RegisterWrapperInstance(InterfaceLoader.Rfc2544ThroughputConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544ThroughputConfigurationFlow2Instance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544ThroughputTestStatisticInstance);

            int numberOfFlowDirection = InterfaceLoader.NumberOfFlowDirection;
			for (int i = 0; i < numberOfFlowDirection; i++)
			{
                for (uint j = 0; j < NumberOfFrames; j++)
				{
                    RegisterWrapperInstance(InterfaceLoader.GetRfc2544ThroughputStatisticInstance((Rfc2544FlowDirection)i, (Rfc2544UserFrameSize)j));				
				}
			}

        }

        /// <summary>
        /// The member metadata is returned untyped and cast to double here. The cast succeeds only
        /// if the metadata holds a boxed double.
        /// </summary>
        private double GetTestTimeMax()
        {

            return (double)GetRfc2544ThroughputTestConfigurationClone().GetMemberMaxValue("Duration");
        }

        private double GetTestTimeMin()
        {
            return (double)GetRfc2544ThroughputTestConfigurationClone().GetMemberMinValue("Duration");
        }

        private DisplayState GetTestTimeDisplayState()
        {
            // The raw member state is converted by a plain enum cast to DisplayState.
            var displayState = GetRfc2544ThroughputTestConfigurationClone().GetMemberState("Duration");

            return (DisplayState)(displayState);
        }

        private double GetTestTime()
        {
            return GetRfc2544ThroughputTestConfigurationClone().Duration;
        }

        /// <summary>
        /// The "ValidationCount" limits are unboxed as int; any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        private int GetNumberOfValidationMax()
        {
            return (int)GetRfc2544ThroughputTestConfigurationClone().GetMemberMaxValue("ValidationCount");
        }

        private int GetNumberOfValidationMin()
        {
            return (int)GetRfc2544ThroughputTestConfigurationClone().GetMemberMinValue("ValidationCount");
        }

        private DisplayState GetNumberOfValidationDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestConfigurationClone().GetMemberState("ValidationCount"));

            return displayState;
        }

        private int GetNumberOfValidation()
        {
            return GetRfc2544ThroughputTestConfigurationClone().ValidationCount;
        }

		/// <summary>
		/// Accuracy limits are cast to IBandwidthRate, so the bandwidth element receives an object
		/// that carries a unit as well as a value.
		/// </summary>
		private IBandwidthRate GetAccuracyMax()
		{
            return (IBandwidthRate)GetRfc2544ThroughputTestConfigurationClone().GetMemberMaxValue("Accuracy");
		}

		private IBandwidthRate GetAccuracyMin()
		{
            return (IBandwidthRate)GetRfc2544ThroughputTestConfigurationClone().GetMemberMinValue("Accuracy");
		}
		
		private DisplayState GetAccuracyDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestConfigurationClone().GetMemberState("Accuracy"));

			return displayState;
		}
		
		private IBandwidthRate GetAccuracy()
		{
            return GetRfc2544ThroughputTestConfigurationClone().GetAccuracy();
		}

		/// <summary>
		/// Flow 2 reads every value from the separate flow 2 configuration instance, so its limits
		/// can differ from flow 1.
		/// </summary>
		private IBandwidthRate GetMaximumRateFlow2Max()
		{
			return (IBandwidthRate)GetRfc2544ThroughputConfigurationFlow2Clone().GetMemberMaxValue("MaximumRate");
		}

        private IBandwidthRate GetMaximumRateFlow2Min()
        {
            return (IBandwidthRate)GetRfc2544ThroughputConfigurationFlow2Clone().GetMemberMinValue("MaximumRate");
        }

        private DisplayState GetMaximumRateFlow2DisplayState()
        {
            DisplayState displayState = (DisplayState)(GetRfc2544ThroughputConfigurationFlow2Clone().GetMemberState("MaximumRate"));

            return displayState;
        }

        private IBandwidthRate GetMaximumRateFlow2()
        {
            return GetRfc2544ThroughputConfigurationFlow2Clone().GetMaximumRate();
        }

		private IBandwidthRate GetMaximumRateMax()
		{
            return (IBandwidthRate)GetRfc2544ThroughputConfigurationClone().GetMemberMaxValue("MaximumRate");
		}

		private IBandwidthRate GetMaximumRateMin()
		{
            return (IBandwidthRate)GetRfc2544ThroughputConfigurationClone().GetMemberMinValue("MaximumRate");
		}
		
		private DisplayState GetMaximumRateDisplayState()
		{
            DisplayState displayState = (DisplayState)(GetRfc2544ThroughputConfigurationClone().GetMemberState("MaximumRate"));

			return displayState;
		}
		
		private IBandwidthRate GetMaximumRate()
		{
			return GetRfc2544ThroughputConfigurationClone().GetMaximumRate();
		}

		private DisplayState GetFramesCountRxDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState("RxFrameCount"));

			return displayState;
		}

		/// <summary>
		/// TotalCount is cast to long to fit the Int64 element.
		/// </summary>
		private long GetFramesCountRx()
		{
            return (long)GetRfc2544FlowStatisticClone().RxFrameCount.TotalCount;
		}
		
		private DisplayState GetFramesCountRemoteRxDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState("RxFrameCount"));

			return displayState;
		}
		
		/// <summary>
		/// Remote counters use the remote flow statistic locator but the same "RxFrameCount" and
		/// "TxFrameCount" member names as the local counters.
		/// </summary>
		private long GetFramesCountRemoteRx()
		{
            return (long)GetRfc2544FlowStatisticRemoteClone().RxFrameCount.TotalCount;
		}
		
		private DisplayState GetFramesCountTxDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState("TxFrameCount"));

			return displayState;
		}
		
		private long GetFramesCountTx()
		{
            return (long)GetRfc2544FlowStatisticClone().TxFrameCount.TotalCount;
		}
		
		private DisplayState GetFramesCountRemoteTxDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState("TxFrameCount"));

			return displayState;
		}
		
		private long GetFramesCountRemoteTx()
		{            
            return (long)GetRfc2544FlowStatisticRemoteClone().TxFrameCount.TotalCount;
        }
		
		private DisplayState GetCurrentTrialDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("CurrentTrial"));

			return displayState;
		}
		
		private int GetCurrentTrial()
		{
			return GetRfc2544ThroughputTestStatisticClone().CurrentTrial;
		}
		
		private DisplayState GetCurrentValidationDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("CurrentValidation"));

			return displayState;
		}
		
		private int GetCurrentValidation()
		{
			return GetRfc2544ThroughputTestStatisticClone().CurrentValidation;
		}
		
		private DisplayState GetCurrentFrameSizeState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("CurrentFrameIdx"));

			return displayState;
		}
		
		/// <summary>
		/// The raw index is cast to the frame-size enum with no range check, so an index with no
		/// named member still yields an enum value.
		/// </summary>
		private Rfc2544UserFrameSize GetCurrentFrameSize()
		{
		    return (Rfc2544UserFrameSize) GetRfc2544ThroughputTestStatisticClone().CurrentFrameIdx;
		}
		
		private DisplayState GetTestStateDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("TestState"));

			return displayState;
		}

		/// <summary>
		/// The enum state is turned into its name with ToString and then passed to the string
		/// loader, which returns the text shown on the page.
		/// </summary>
		private string GetTestState()
		{
		    return StringLoader.GetTestStateItem(GetRfc2544ThroughputTestStatisticClone().TestState.ToString());
		}

        /// <summary>
        /// The status message reuses the display state of the "TestState" member; no member is
        /// queried by the name "StatusMessage".
        /// </summary>
        private DisplayState GetStatusMessageDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("TestState"));

            return displayState;
        }

        /// <summary>
        /// Like the test state, the status message is converted to its name and then passed through
        /// the string loader.
        /// </summary>
        private string GetStatusMessage()
        {
            return StringLoader.GetStatusMessageItem(GetRfc2544ThroughputTestStatisticClone().StatusMessage.ToString());
        }

		private DisplayState GetElapsedTimeDisplayState()
		{
			DisplayState displayState = (DisplayState)(GetRfc2544ThroughputTestStatisticClone().GetMemberState("ElapsedTime"));

			return displayState;
		}
		
		/// <summary>
		/// Casts the interface to the concrete Rfc2544ThroughputTestStatistic type to reach
		/// ElapsedTime. Any other implementation throws InvalidCastException.
		/// </summary>
		private TimeSpan GetElapsedTime()
		{
			return ((Rfc2544ThroughputTestStatistic)GetRfc2544ThroughputTestStatisticClone()).ElapsedTime;
		}

		#region Flow 1 FrameSize callback methods
		/// <summary>
		/// Fixed-slot wrappers for flow 1 frame sizes. Each one pairs a hard-coded flow and slot
		/// with the shared GetFrameSizeState or GetFrameSizeValue helper.
		/// </summary>
		private DisplayState GetFrameSizeStateFlow1FrameSize1()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
		}

		private int GetFrameSizeValueFlow1FrameSize1()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize2()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
		}

		private int GetFrameSizeValueFlow1FrameSize2()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize3()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
		}

		private int GetFrameSizeValueFlow1FrameSize3()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize4()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
		}

		private int GetFrameSizeValueFlow1FrameSize4()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize5()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
		}

		private int GetFrameSizeValueFlow1FrameSize5()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize6()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
		}

		private int GetFrameSizeValueFlow1FrameSize6()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
		}

		private DisplayState GetFrameSizeStateFlow1FrameSize7()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
		}

		private int GetFrameSizeValueFlow1FrameSize7()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
		}
		#endregion

		#region Flow 1 Results callback methods

		/// <summary>
		/// Fixed-slot result wrappers for flow 1. The displayed-result kind comes from the element
		/// at call time.
		/// </summary>
		private DisplayState GetRfc2544ResultsStateFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }
        
        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }
		#endregion

		#region Flow 2 FrameSize callback methods
		/// <summary>
		/// Flow 2 frame-size wrappers, identical to the flow 1 set apart from the flow direction.
		/// </summary>
		private DisplayState GetFrameSizeStateFlow2FrameSize1()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
		}

		private int GetFrameSizeValueFlow2FrameSize1()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize2()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
		}

		private int GetFrameSizeValueFlow2FrameSize2()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize3()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
		}

		private int GetFrameSizeValueFlow2FrameSize3()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize4()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
		}

		private int GetFrameSizeValueFlow2FrameSize4()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize5()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
		}

		private int GetFrameSizeValueFlow2FrameSize5()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize6()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
		}

		private int GetFrameSizeValueFlow2FrameSize6()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
		}

		private DisplayState GetFrameSizeStateFlow2FrameSize7()
		{
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
		}

		private int GetFrameSizeValueFlow2FrameSize7()
		{
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
		}
		#endregion

		#region Flow 2 Results callback methods

		/// <summary>
		/// Flow 2 result wrappers. They depend on the flow 2 statistics registered in OnConnect, or
		/// on the live InterfaceLoader instances when no clone exists.
		/// </summary>
		private DisplayState GetRfc2544ResultsStateFlow2FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        private IRFC2544ThroughputResult GetRfc2544ResultValueFlow2FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }
		#endregion

		#endregion
        #region Setter methods
		/// <summary>
		/// Unboxes the setter arguments as double and writes the value straight to the live test
		/// configuration instance, not to a clone. Any other argument type throws
		/// InvalidCastException.
		/// </summary>
		private void SetTestTime(ISetterArgs setterArgs)
		{
            var args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance.Duration = args.Value;
        }

		/// <summary>
		/// Writes the validation count to the live test configuration; the arguments must be
		/// SetterArgs of int.
		/// </summary>
		private void SetNumberOfValidation(ISetterArgs setterArgs)
		{
            var args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance.ValidationCount = args.Value;
        }

		private void SetThresholdMaxRate(ISetterArgs setterArgs)
		{
            var args = (SetterArgs<int>)setterArgs;
		}
		
		/// <summary>
		/// Confirmation defaults to true, so without a confirmation manager the write goes ahead at
		/// once. A declined confirmation raises a model-changed notification and writes nothing. A
		/// COMException from the instrument is converted and passed to Guard.Throw.
		/// </summary>
		private void SetMaximumRate(EBandwidthRate bandwidthRateUnit, double bandwidthValue)
		{
			bool confirmed = true;
			if (m_maximumRate.OperationConfirmationManager != null)
			{
				confirmed = m_maximumRate.OperationConfirmationManager.GetConfirmation();
			}

			if (confirmed)
			{
				try
				{
                    InterfaceLoader.Rfc2544ThroughputConfigurationInstance.SetMaximumRate(bandwidthRateUnit, bandwidthValue);
				}
				catch (System.Runtime.InteropServices.COMException e1)
				{
					Guard.Throw(ComExceptionConverterService.Convert(e1));
				}
			}
			else
			{
				OnModelChanged(EventArgs.Empty);
			}
		}

        /// <summary>
        /// Same confirm-then-write sequence as SetMaximumRate, but it targets the flow 2
        /// configuration and checks the flow 2 element's confirmation manager.
        /// </summary>
        private void SetMaximumRateFlow2(EBandwidthRate bandwidthRateUnit, double bandwidthValue)
        {
            bool confirmed = true;
            if (m_maximumRateFlow2.OperationConfirmationManager != null)
            {
                confirmed = m_maximumRateFlow2.OperationConfirmationManager.GetConfirmation();
            }

            if (confirmed)
            {
                try
                {
                    InterfaceLoader.Rfc2544ThroughputConfigurationFlow2Instance.SetMaximumRate(bandwidthRateUnit, bandwidthValue);
                }
                catch (System.Runtime.InteropServices.COMException e1)
                {
                    Guard.Throw(ComExceptionConverterService.Convert(e1));
                }
            }
            else
            {
                OnModelChanged(EventArgs.Empty);
            }
        }

		/// <summary>
		/// Same confirm-then-write sequence, writing the accuracy to the live test configuration.
		/// It uses the accuracy element's own confirmation manager.
		/// </summary>
		private void SetAccuracy(EBandwidthRate bandwidthRateUnit, double bandwidthValue)
		{
			bool confirmed = true;
			if (m_accuracy.OperationConfirmationManager != null)
			{
				confirmed = m_accuracy.OperationConfirmationManager.GetConfirmation();
			}

			if (confirmed)
			{
				try
				{
                    InterfaceLoader.Rfc2544ThroughputTestConfigurationInstance.SetAccuracy(bandwidthRateUnit, bandwidthValue);
				}
				catch (System.Runtime.InteropServices.COMException e1)
				{
					Guard.Throw(ComExceptionConverterService.Convert(e1));
				}
			}
			else
			{
				OnModelChanged(EventArgs.Empty);
			}
		}

        #endregion
    }
}
