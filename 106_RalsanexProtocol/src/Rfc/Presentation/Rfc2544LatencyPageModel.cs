namespace Ralsanex.Protocol.Rfc.Presentation
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Rfc.Instrument;
    using Ralsanex.Protocol.Services.UI.Controls;

    /// <summary>
    /// Time and trials.
    /// </summary>
    public class Rfc2544LatencyPageModel : InstrumentPageModel<IRfc2544LatencyStringLoader, IRfc2544LatencyInterfaceLoader>
    {
        #region Fields


        /// <summary>
        /// Backed by the instrument configuration "Duration" member. It is read and written as a
        /// double, so fractional seconds pass through unchanged.
        /// </summary>
        private DoubleModelElement m_testTime;
        /// <summary>
        /// Backed by the configuration "TrialCount" member. Its range comes from the instrument
        /// through GetNumberOfTrialsMin and GetNumberOfTrialsMax.
        /// </summary>
        private Int32ModelElement m_numberOfTrials;
        /// <summary>
        /// Backed by the configuration "CopyFromThroughputResultStatus" member.
        /// </summary>
        private BoolModelElement m_copyFromThroughputTest;
        /// <summary>
        /// Reads and writes the configuration "SetAllToRate" value. Writing goes through
        /// SetSetAllToRate and then TriggerSetAllTo.
        /// </summary>
        private BandwidthModelElement m_maximumRateGlobal;
        /// <summary>
        /// Reads the Flow2 rate through GetAllRates. Writing goes through SetAllRates and then
        /// TriggerAllRates for Flow2.
        /// </summary>
        private BandwidthModelElement m_maximumRateRemote;
        /// <summary>
        /// Taken from the number of values in the Rfc2544FrameSize enum. Every inner results array
        /// is sized by it, and each slot is indexed by a Rfc2544UserFrameSize value cast to int. So
        /// the cast value of every Rfc2544UserFrameSize that callers pass must stay below this
        /// count, or the array lookups throw IndexOutOfRangeException.
        /// </summary>
        private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;
        /// <summary>
        /// Read-only display of the statistic "CurrentTrial" member. No setter is registered for
        /// it.
        /// </summary>
        private Int32ModelElement m_currentTrial;
        /// <summary>
        /// Holds the test state text from the string loader, looked up by the name of the statistic
        /// TestState enum value.
        /// </summary>
        private ValueModelElement<string> m_testState;
        /// <summary>
        /// Holds the status text from the string loader, looked up by the name of the statistic
        /// StatusMessage value.
        /// </summary>
        private ValueModelElement<string> m_statusMessage;
        /// <summary>
        /// Typed element. Its value is the statistic CurrentFrameIdx cast to Rfc2544UserFrameSize.
        /// </summary>
        private ValueModelElement<Rfc2544UserFrameSize> m_currentFrameSize;
        /// <summary>
        /// Read-only display of the statistic ElapsedTime.
        /// </summary>
        private TimeSpanModelElement m_elapsedTime;

        /// <summary>
        /// Jagged array indexed as [flow][frameSize]. The outer length is
        /// InterfaceLoader.NumberOfFlowDirection and each inner length is NumberOfFrames. It is
        /// filled by InitializeRfc2544Results.
        /// </summary>
        private RFC2544Int32ModelElement[][] m_lstFrameSize;

        /// <summary>
        /// Same [flow][frameSize] shape as m_lstFrameSize. Every slot is built with
        /// RfcDisplayedResults.Average.
        /// </summary>
        private Rfc2544LatencyResultsModelElement[][] m_lstAverageResults;


        #endregion


        #region Constructor


        /// <summary>
        /// Initializes a new instance of the Rfc2544LatencyPageModel class.
        /// </summary>
        /// <param name="exceptionObserver">Exception Observer.</param>
        /// <param name="pageModelID">The PageModel unique identification.</param>
        /// <param name="stringLoader">Used to load the strings.</param>
        /// <param name="configurationLoader">Used to load the configuration.</param>
        /// <param name="interfaceLoader">Used to load the interface.</param>
        public Rfc2544LatencyPageModel(
            IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            IRfc2544LatencyStringLoader stringLoader,
            IConfigurationLoader<Rfc2544LatencyPageModel, Protocol.Design.Instrument.ProtocolInstrument> configurationLoader,
            IRfc2544LatencyInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // All scalar elements are created before the configuration loader runs, so that they
            // already exist when the loader receives this instance.
            m_testTime = new DoubleModelElement(true, m_cloneAccessKey);
            m_numberOfTrials = new Int32ModelElement(true, m_cloneAccessKey);
            m_copyFromThroughputTest = new BoolModelElement(true, m_cloneAccessKey);
            m_currentTrial = new Int32ModelElement(true, m_cloneAccessKey);
            m_testState = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_statusMessage = new ValueModelElement<string>(true, m_cloneAccessKey);

            // The bandwidth elements take no leading flag argument, unlike the other elements.
            // Their setter is attached in OnInitialize through BandwidthValidationMethod rather
            // than through RegisterModelElement.
            m_maximumRateGlobal = new BandwidthModelElement(m_cloneAccessKey);
            m_maximumRateRemote = new BandwidthModelElement(m_cloneAccessKey);

            m_currentFrameSize = new ValueModelElement<Rfc2544UserFrameSize>(true, m_cloneAccessKey);
            m_elapsedTime = new TimeSpanModelElement(true, m_cloneAccessKey);

            // The configuration loader is optional. With null, no configuration step runs and
            // construction goes on straight to building the results arrays.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }

            // The results arrays are built last. This runs after the configuration load, so any
            // array the loader has already assigned is kept, but every element slot is always
            // replaced with a fresh instance.
            InitializeRfc2544Results();
        }


        #endregion


        #region Properties

        /// <summary>
        /// Gets the test length in seconds.
        /// </summary>
        public IRangeValueModelElement<string> TestTime
        {
            // The DoubleModelElement is exposed through the string-typed range interface. Value,
            // minimum and maximum are all supplied by the callbacks set in OnInitialize.
            get { return m_testTime; }
        }

        /// <summary>
        /// Gets the number of trials to average results.
        /// </summary>
        public IRangeValueModelElement<string> NumberOfTrials
        {
            get { return m_numberOfTrials; }
        }

        /// <summary>
        /// Gets the global maximum rate.
        /// </summary>
        public IBandwidthModelElement MaximumRateGlobal
        {
            get { return m_maximumRateGlobal; }
        }

        /// <summary>
        /// Gets the remote maximum rate.
        /// </summary>
        public IBandwidthModelElement MaximumRateRemote
        {
            get { return m_maximumRateRemote; }
        }

        /// <summary>
        /// Gets use the settings from the Rfc2544 throughput test obtained in the means of frame loss.
        /// </summary>
        public IRangeValueModelElement<string> CopyFromThroughputTest
        {
            // A bool element is exposed through the string range interface. Its value comes from
            // GetCopyFromThroughputTest.
            get { return m_copyFromThroughputTest; }
        }

        /// <summary>
        /// Gets the current test trial.
        /// </summary>
        public IValueModelElement<string> CurrentTrial
        {
            get { return m_currentTrial; }
        }

        /// <summary>
        /// Gets the Model Element for the current frame size.
        /// This property returns a typed model element.
        /// </summary>
        public IValueModelElement<Rfc2544UserFrameSize> CurrentFrameSizeTyped
        {
            // The same element backs every read of the current frame size. Only its typed view is
            // exposed here.
            get { return m_currentFrameSize; }
        }

        /// <summary>
        /// Gets the current status message.
        /// </summary>
        public IValueModelElement<string> StatusMessage
        {
            get { return m_statusMessage; }
        }

        /// <summary>
        /// Gets the current test state.
        /// </summary>
        public IValueModelElement<string> TestState
        {
            get { return m_testState; }
        }

        /// <summary>
        /// Gets the Elapsed Time.
        /// </summary>
        public IRangeValueModelElement<string> ElapsedTime
        {
            // The TimeSpan element is exposed through the string range interface. Its value comes
            // from GetElapsedTime.
            get { return m_elapsedTime; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Load the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // The base strings are loaded first, then the labels of this page's elements are
            // applied over them.
            base.LoadStrings();

            m_testTime.SetLabel(StringLoader.TestTime);
            m_numberOfTrials.SetLabel(StringLoader.NumberOfTrials);
            m_copyFromThroughputTest.SetLabel(StringLoader.CopyFromThroughputTest);

            // Only the global rate element receives the MaximumRate label here.
            m_maximumRateGlobal.SetLabel(StringLoader.MaximumRate);
            m_statusMessage.SetLabel(StringLoader.StatusMessage);

            m_currentTrial.SetLabel(StringLoader.CurrentTrial);
            m_elapsedTime.SetLabel(StringLoader.ElapsedTime);
        }

        /// <summary>
        /// This method will return the Model Element of the Frame Size .
        /// This method returns a typed Model Element .
        /// </summary>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the int32 Model Element.</returns>
        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Shortcut for Flow1. It returns the same element instance as the two-argument
            // overload.
            return GetFrameSizeModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }


        /// <summary>
        /// This method will return the Model Element of the Frame Size.
        /// This method returns a typed Model Element.
        /// </summary>
        /// <param name="flowDirection">Which Directional flow.</param>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the int32 Model Element.</returns>
        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Both indexes are plain enum casts with no range check. A flow at or above
            // NumberOfFlowDirection, or a frame size at or above NumberOfFrames, throws
            // IndexOutOfRangeException.
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// This method will return the Model Element of the Frame Size .
        /// This method returns a string Model Element .
        /// </summary>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the string Model Element with the Frame Size value.</returns>
        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Shortcut for Flow1. The string view and the typed view share one
            // RFC2544Int32ModelElement.
            return GetFrameSizeModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }


        /// <summary>
        /// This method will return the Model Element of the Frame Size.
        /// This method will return a string Model Element with a string filled with the Frame Size value.
        /// </summary>
        /// <param name="flowDirection">Which Directional flow.</param>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the string Model Element with the Frame Size value.</returns>
        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Returns the same object as GetFrameSizeModelElementTyped, here seen through its
            // string interface.
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// This method will return the Model Element of the RFC2544 Average result.
        /// </summary>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the Model Element with the RFC2544 Average result.</returns>
        public IRFC2544LatencyResultsModelElement GetAverageResultModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            // Shortcut for Flow1 average results.
            return GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }


        /// <summary>
        /// This method will return the Model Element of the RFC2544 Average result.
        /// </summary>
        /// <param name="flowDirection">Which Directional flow.</param>
        /// <param name="frameSizeIndex">This value indicates which index in the frame size list.</param>
        /// <returns>Returns the Model Element with the RFC2544 Average result.</returns>
        public IRFC2544LatencyResultsModelElement GetAverageResultModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Same indexing rules as the frame size lookup. Only the Flow1 elements get callbacks
            // in OnInitialize.
            return m_lstAverageResults[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// This method gets a clone for the IRFC2544LatencyTestConfiguration wrapper instance.
        /// </summary>
        /// <returns> Returns the clone.</returns>
        private IRFC2544LatencyTestConfiguration GetRfc2544LatencyTestConfigurationClone()
        {
            // Reads are meant to come from the clone registered for this wrapper in OnConnect.
            // When no clone is returned, the call falls back to the live instance, so callers
            // never receive null from here unless the loader instance is itself null.
            IRFC2544LatencyTestConfiguration clone = GetCloneForWrapper<IRFC2544LatencyTestConfiguration>(InterfaceLoader.Rfc2544LatencyTestConfigurationInstance);
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.Rfc2544LatencyTestConfigurationInstance;
        }

        /// <summary>
        /// This method gets a clone for the IRFC2544LatencyTestStatistic wrapper instance.
        /// </summary>
        /// <returns>Returns the clone.</returns>
        private IRFC2544LatencyTestStatistic GetRfc2544LatencyTestStatisticClone()
        {
            // Same clone-or-live rule as the configuration wrapper. The instance was registered in
            // OnConnect.
            IRFC2544LatencyTestStatistic clone = GetCloneForWrapper<IRFC2544LatencyTestStatistic>(InterfaceLoader.Rfc2544LatencyTestStatisticInstance);
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.Rfc2544LatencyTestStatisticInstance;
        }


        /// <summary>
        /// This method gets a clone for an IRFC2544LatencyStatistic wrapper instance.
        /// </summary>
        /// <param name="flowDirection">Which Directional flow.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <returns>Returns the clone.</returns>
        private IRFC2544LatencyStatistic GetRfc2544LatencyStatisticClone(
            Rfc2544FlowDirection flowDirection,
            Rfc2544UserFrameSize frameSizeIndex)
        {
            // The loader is asked for the instance twice when no clone exists. Each (flow,
            // frameSize) pair maps to its own wrapper, registered in OnConnect.
            IRFC2544LatencyStatistic clone = GetCloneForWrapper<IRFC2544LatencyStatistic>(InterfaceLoader.GetRfc2544LatencyStatisticInstance(flowDirection, frameSizeIndex));
            if (clone != null)
            {
                return clone;
            }

            return InterfaceLoader.GetRfc2544LatencyStatisticInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// This method will initialize the Mode Elements.
        /// </summary>
        private void InitializeRfc2544Results()
        {
            // The flow count comes from the interface loader and is not fixed here. OnConnect must
            // iterate over the same count so that every slot built here has a registered wrapper.
            int flows = InterfaceLoader.NumberOfFlowDirection;
            // Arrays that already exist are reused and only missing levels are created. This lets
            // a loader supply arrays ahead of time.
            if (m_lstFrameSize == null)
            {
                m_lstFrameSize = new RFC2544Int32ModelElement[flows][];
            }
            if (m_lstAverageResults == null)
            {
                m_lstAverageResults = new Rfc2544LatencyResultsModelElement[flows][];
            }
            for (int flow = 0; flow < flows; flow++)
            {
                if (m_lstFrameSize[flow] == null)
                {
                    // Inner arrays use NumberOfFrames, so every flow holds one slot per value of
                    // the Rfc2544FrameSize enum.
                    m_lstFrameSize[flow] = new RFC2544Int32ModelElement[NumberOfFrames];
                }
                if (m_lstAverageResults[flow] == null)
                {
                    m_lstAverageResults[flow] = new Rfc2544LatencyResultsModelElement[NumberOfFrames];
                }
                // Each slot is indexed by i, and the same i is cast to Rfc2544UserFrameSize. Slot
                // n therefore represents user frame size n. For example, i = 2 gives slot
                // [flow][2], tagged with (Rfc2544UserFrameSize)2.
                for (uint i = 0; i < NumberOfFrames; i++)
                {
                    var FrameSizeUserArrayIndex = (Rfc2544UserFrameSize)i;
                    // The element carries its own flow and frame size, which are taken from the
                    // loop indexes.
                    m_lstFrameSize[flow][i] = new RFC2544Int32ModelElement(true, m_cloneAccessKey, (Rfc2544FlowDirection)flow, FrameSizeUserArrayIndex);
                    // Every slot shows the Average result. The other RfcDisplayedResults kinds are
                    // reachable only through the callbacks' parameter.
                    m_lstAverageResults[flow][i] = new Rfc2544LatencyResultsModelElement(true, m_cloneAccessKey, RfcDisplayedResults.Average);
                }
            }
        }

        /// <summary>
        /// This method gets the state of the site statistic result value.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <param name="rfcDisplayedResults">The display results type.</param>
        /// <returns> Returns the DisplayState.</returns>
        private DisplayState GetRfc2544ResultsState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);
            if (statObj != null)
            {
                // The switch maps the result kind to the statistic member name passed to
                // GetMemberState. These strings must match the wrapper's member names exactly.
                string resultname = string.Empty;
                // A result kind not listed here leaves the name empty. That empty name is still
                // passed to GetMemberState.
                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        resultname = "Minimum";
                        break;
                    case RfcDisplayedResults.Maximum:
                        resultname = "Maximum";
                        break;
                    case RfcDisplayedResults.Average:
                        resultname = "Average";
                        break;
                    case RfcDisplayedResults.Current:
                        resultname = "Current";
                        break;
                }

                // The display state is read per member name, so Minimum, Maximum, Average and
                // Current can each report a different state.
                return (DisplayState)(statObj.GetMemberState(resultname));
            }
            else
            {
                // A missing statistic wrapper is reported with the flow and frame size in the
                // message. Because the clone helper falls back to the live instance, this branch
                // is reached only when the loader returns null.
                throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                    flowDirection, frameSizeIndex));
            }
        }

        /// <summary>
        /// This method gets the site statistic result value.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <param name="rfcDisplayedResults">The display results type.</param>
        /// <returns> Returns a IRFC2544LatencyResult.</returns>
        private IRFC2544LatencyResult GetRfc2544Results(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);
            if (statObj != null)
            {
                // Stays null for a result kind not covered by the switch, so callers can receive
                // null without an exception.
                IRFC2544LatencyResult retVal = null;
                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        retVal = statObj.Minimum;
                        break;
                    case RfcDisplayedResults.Maximum:
                        retVal = statObj.Maximum;
                        break;
                    case RfcDisplayedResults.Average:
                        retVal = statObj.Average;
                        break;
                    case RfcDisplayedResults.Current:
                        retVal = statObj.Current;
                        break;
                }

                // Returns the result object of the clone or the live wrapper, whichever the clone
                // helper returned.
                return retVal;
            }
            else
            {
                throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                    flowDirection, frameSizeIndex));
            }
        }

        /// <summary>
        /// This method gets the state of the Frame Size.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <returns> Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);

            if (statObj != null)
            {
                // The state of the "FrameSize" member controls whether the frame size cell is
                // shown. The value itself comes from GetFrameSizeValue.
                return (DisplayState)(statObj.GetMemberState("FrameSize"));
            }

            throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// This method gets the Frame Size value.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <returns> Returns the frame size.</returns>
        private int GetFrameSizeValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);

            if (statObj != null)
            {
                // This is the frame size the statistic reports for this slot. It is not derived
                // from the slot index.
                return statObj.FrameSize;
            }

            throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// This method gets the state of the Below Measurement Threshold.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <returns> Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);

            if (statObj != null)
            {
                // The state of "BelowMeasurementThreshold" is read separately from the latency
                // result state.
                return (DisplayState)(statObj.GetMemberState("BelowMeasurementThreshold"));
            }

            throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// This method gets the Below Measurement Threshold value.
        /// </summary>
        /// <param name="flowDirection">The flow direction. Either Up or Down.</param>
        /// <param name="frameSizeIndex">The frame size Index.</param>
        /// <returns> Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544LatencyStatistic statObj = GetRfc2544LatencyStatisticClone(flowDirection, frameSizeIndex);

            if (statObj != null)
            {
                // Returned as a double exactly as the statistic reports it.
                return statObj.BelowMeasurementThreshold;
            }

            throw new NullReferenceException(string.Format("RFC2544LatencyStatistic for flow {0} and  FrameSizeIndex {1} is null.",
                flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// This method triggers when the page model has been initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            // The base class runs first, then setters and getters are attached.
            // RegisterModelElement handles the writable scalar elements.
            base.OnInitialize();

            RegisterModelElement(m_testTime, SetTestTime);
            RegisterModelElement(m_numberOfTrials, SetNumberOfTrials);
            RegisterModelElement(m_copyFromThroughputTest, SetCopyFromThroughputTest);

            // Bandwidth elements route their writes through BandwidthValidationMethod, which
            // receives a unit and a value, instead of through RegisterModelElement.
            m_maximumRateGlobal.BandwidthValidationMethod = SetMaximumRateGlobal;
            m_maximumRateRemote.BandwidthValidationMethod = SetMaximumRateRemote;

            // Range, state and value are all pulled from the instrument on demand, with no local
            // copy of them here.
            m_testTime.DisplayStateCallback = GetTestTimeDisplayState;
            m_testTime.MaxGetterCallback = GetTestTimeMax;
            m_testTime.MinGetterCallback = GetTestTimeMin;
            m_testTime.ValueGetterCallback = GetTestTime;

            m_testState.DisplayStateCallback = GetTestStateDisplayState;
            m_testState.ValueGetterCallback = GetTestState;
            // The status message display state follows the "TestState" member.
            m_statusMessage.DisplayStateCallback = GetStatusMessageDisplayState;
            m_statusMessage.ValueGetterCallback = GetStatusMessage;

            m_maximumRateGlobal.DisplayStateCallback = GetMaximumRateGlobalDisplayState;
            m_maximumRateGlobal.MaxGetterCallback = GetMaximumRateGlobalMax;
            m_maximumRateGlobal.MinGetterCallback = GetMaximumRateGlobalMin;
            m_maximumRateGlobal.ValueGetterCallback = GetMaximumRateGlobal;

            // The remote range and display state read "SetAllToRate", while the remote value reads
            // the Flow2 rates.
            m_maximumRateRemote.DisplayStateCallback = GetMaximumRateRemoteDisplayState;
            m_maximumRateRemote.MaxGetterCallback = GetMaximumRateRemoteMax;
            m_maximumRateRemote.MinGetterCallback = GetMaximumRateRemoteMin;
            m_maximumRateRemote.ValueGetterCallback = GetMaximumRateRemote;

            m_numberOfTrials.DisplayStateCallback = GetNumberOfTrialsDisplayState;
            m_numberOfTrials.MaxGetterCallback = GetNumberOfTrialsMax;
            m_numberOfTrials.MinGetterCallback = GetNumberOfTrialsMin;
            m_numberOfTrials.ValueGetterCallback = GetNumberOfTrials;

            m_copyFromThroughputTest.DisplayStateCallback = GetCopyFromThroughputTestDisplayState;
            m_copyFromThroughputTest.ValueGetterCallback = GetCopyFromThroughputTest;

            m_currentTrial.DisplayStateCallback = GetCurrentTrialDisplayState;
            m_currentTrial.ValueGetterCallback = GetCurrentTrial;

            // The current frame size is read-only. It has a getter and a state callback but no
            // setter.
            m_currentFrameSize.DisplayStateCallback = GetCurrentFrameSizeState;
            m_currentFrameSize.ValueGetterCallback = GetCurrentFrameSize;

            m_elapsedTime.DisplayStateCallback = GetElapsedTimeDisplayState;
            m_elapsedTime.ValueGetterCallback = GetElapsedTime;


            // The local name UpStreamFlow stands for Flow1. Only Flow1 elements receive callbacks
            // below, so elements of any other flow stay without getters.
            const Rfc2544FlowDirection UpStreamFlow = Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
            int flow = (int)UpStreamFlow;
            // Each of the seven frame sizes is wired by hand to its own pair of methods, because
            // the callbacks take no arguments. A frame size added to the enum needs a new block
            // and new methods here.
            int i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;

            // The null check guards slots that a loader-supplied array might leave empty. Slots
            // built by InitializeRfc2544Results are never null.
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize1;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize1;
            }
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize2;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize2;
            }
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize3;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize3;
            }
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize4;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize4;
            }
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize5;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize5;
            }
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize6;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize6;
            }

            // The seventh size is the last one wired. Slots at or above it in the arrays get no
            // callbacks.
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
            if (m_lstFrameSize[flow][i] != null)
            {
                m_lstFrameSize[flow][i].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize7;
                m_lstFrameSize[flow][i].ValueGetterCallback = GetFrameSizeValueFlow1FrameSize7;
            }


            // The same Flow1 index is used again for the average results.
            flow = (int)UpStreamFlow;
            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;
            if (m_lstAverageResults[flow][i] != null)
            {
                // The result callbacks take the result kind as an argument. The threshold
                // callbacks take no argument and read the same statistic wrapper.
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize1;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize1;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize1;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize1;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize2;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize2;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize2;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize2;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize3;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize3;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize3;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize3;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize4;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize4;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize4;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize4;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize5;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize5;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize5;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize5;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize6;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize6;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize6;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize6;
            }

            i = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
            if (m_lstAverageResults[flow][i] != null)
            {
                m_lstAverageResults[flow][i].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize7;
                m_lstAverageResults[flow][i].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize7;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdDisplayStateCallback = GetBelowMeasurementThresholdStateFlow1FrameSize7;
                m_lstAverageResults[flow][i].BelowMeasurementThresholdValueCallback = GetBelowMeasurementThresholdFlow1FrameSize7;
            }
        }

        /// <summary>
        /// This method triggers when the model connected.
        /// </summary>
        protected override void OnConnect()
        {
            // The wrappers are registered after the base connect, so the clone lookups in the
            // getters can find them. Until then, reads fall back to the live instances.
            base.OnConnect();
            RegisterWrapperInstance(InterfaceLoader.Rfc2544LatencyTestConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544LatencyTestStatisticInstance);

            // Registers one statistic wrapper per (flow, frameSize) pair. For example, 2 flows × 7
            // sizes gives 14 registrations, plus the configuration and test statistic wrappers.
            int flows = InterfaceLoader.NumberOfFlowDirection;
            for (int flow = 0; flow < flows; flow++)
            {
                for (uint frameSize = 0; frameSize < NumberOfFrames; frameSize++)
                {
                    RegisterWrapperInstance(InterfaceLoader.GetRfc2544LatencyStatisticInstance(
                        (Rfc2544FlowDirection)flow,
                        (Rfc2544UserFrameSize)frameSize));
                }
            }
        }

        #region GetElement



        /// <summary>
        /// This is a method used to retrieve the test time maximum value.
        /// </summary>
        /// <returns>The test time maximum value.</returns>
        private double GetTestTimeMax()
        {
            // The bound is returned as an object and unboxed to double. If the instrument reports
            // a boxed type other than double, the cast throws InvalidCastException.
            return (double)GetRfc2544LatencyTestConfigurationClone().GetMemberMaxValue("Duration");
        }

        /// <summary>
        /// This is a method used to retrieve the test time minimum value.
        /// </summary>
        /// <returns>The test time minimum value.</returns>
        private double GetTestTimeMin()
        {
            return (double)GetRfc2544LatencyTestConfigurationClone().GetMemberMinValue("Duration");
        }

        /// <summary>
        /// This is a method used to retrieve the test time display state of the model element.
        /// </summary>
        /// <returns>The test time display state of the model element.</returns>
        private DisplayState GetTestTimeDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetRfc2544LatencyTestConfigurationClone().GetMemberState("Duration"));
            return displayState;
        }

        /// <summary>
        /// This is a method used to retrieve the test time value.
        /// </summary>
        /// <returns>The test time value.</returns>
        private double GetTestTime()
        {
            // Taken from the clone, so the value reflects the registered snapshot whenever one
            // exists.
            return GetRfc2544LatencyTestConfigurationClone().Duration;
        }

        /// <summary>
        /// This is a method used to retrieve the test state display state.
        /// </summary>
        /// <returns>The test state display state.</returns>
        private DisplayState GetTestStateDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestStatisticClone().GetMemberState("TestState"));
        }

        /// <summary>
        /// This is a method used to retrieve the test state value.
        /// </summary>
        /// <returns>The test state value.</returns>
        private string GetTestState()
        {
            // The TestState enum name is used as the key into the string loader. Renaming an enum
            // member changes which string is found.
            return StringLoader.GetTestStateItem(GetRfc2544LatencyTestStatisticClone().TestState.ToString());
        }

        /// <summary>
        /// This is a method used to retrieve the status message display state.
        /// </summary>
        /// <returns>The status message display state.</returns>
        private DisplayState GetStatusMessageDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestStatisticClone().GetMemberState("TestState"));
        }

        /// <summary>
        /// This is a method used to retrieve the status message value.
        /// </summary>
        /// <returns>The status message value.</returns>
        private string GetStatusMessage()
        {
            // The StatusMessage value's ToString result is the lookup key into the string loader.
            return StringLoader.GetStatusMessageItem(GetRfc2544LatencyTestStatisticClone().StatusMessage.ToString());
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit toward the receive maximum value.
        /// </summary>
        /// <returns>The maximum transmit toward the receive maximum value.</returns>
        private IBandwidthRate GetMaximumRateGlobalMax()
        {
            // Unboxed to IBandwidthRate, so the instrument must report an object that implements
            // it.
            return (IBandwidthRate)GetRfc2544LatencyTestConfigurationClone().GetMemberMaxValue("SetAllToRate");
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit from the receive minimum value.
        /// </summary>
        /// <returns>The maximum transmit from the receive minimum value.</returns>
        private IBandwidthRate GetMaximumRateGlobalMin()
        {
            return (IBandwidthRate)GetRfc2544LatencyTestConfigurationClone().GetMemberMinValue("SetAllToRate");
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit toward the receive display state.
        /// </summary>
        /// <returns>The maximum transmit toward the receive display state.</returns>
        private DisplayState GetMaximumRateGlobalDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestConfigurationClone().GetMemberState("SetAllToRate"));
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit toward the receive value.
        /// </summary>
        /// <returns>The maximum transmit toward the receive value.</returns>
        private IBandwidthRate GetMaximumRateGlobal()
        {
            // The global value comes from GetSetAllToRate rather than from the member reflection
            // used for the range.
            return GetRfc2544LatencyTestConfigurationClone().GetSetAllToRate();
        }

        /// <summary>
        /// This is a method used to retrieve the number of trials maximum value.
        /// </summary>
        /// <returns>The number of trials maximum value.</returns>
        private int GetNumberOfTrialsMax()
        {
            // Unboxed to int. A bound of any other boxed type throws InvalidCastException.
            return (int)GetRfc2544LatencyTestConfigurationClone().GetMemberMaxValue("TrialCount");
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit from the receive maximum value.
        /// </summary>
        /// <returns>The maximum transmit from the receive maximum value.</returns>
        private IBandwidthRate GetMaximumRateRemoteMax()
        {
            return (IBandwidthRate)GetRfc2544LatencyTestConfigurationClone().GetMemberMaxValue("SetAllToRate");
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit from the receive minimum value.
        /// </summary>
        /// <returns>The maximum transmit from the receive minimum value.</returns>
        private IBandwidthRate GetMaximumRateRemoteMin()
        {
            return (IBandwidthRate)GetRfc2544LatencyTestConfigurationClone().GetMemberMinValue("SetAllToRate");
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit from the receive display state.
        /// </summary>
        /// <returns>The maximum transmit from the receive display state.</returns>
        private DisplayState GetMaximumRateRemoteDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestConfigurationClone().GetMemberState("SetAllToRate"));
        }

        /// <summary>
        /// This is a method used to retrieve the maximum transmit from the receive value.
        /// </summary>
        /// <returns>The maximum transmit from the receive value.</returns>
        private IBandwidthRate GetMaximumRateRemote()
        {
            // The remote value is read for Flow2.
            return GetRfc2544LatencyTestConfigurationClone().GetAllRates(ERFC2544FlowDirection.RFC2544FlowDirectionFlow2);
        }

        /// <summary>
        /// This is a method used to retrieve the number of trials minimum value.
        /// </summary>
        /// <returns>The number of trials minimum value.</returns>
        private int GetNumberOfTrialsMin()
        {
            return (int)GetRfc2544LatencyTestConfigurationClone().GetMemberMinValue("TrialCount");
        }

        /// <summary>
        /// This is a method used to retrieve the number of trials display state.
        /// </summary>
        /// <returns>The number of trials display state.</returns>
        private DisplayState GetNumberOfTrialsDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestConfigurationClone().GetMemberState("TrialCount"));
        }

        /// <summary>
        /// This is a method used to retrieve the number of trials value.
        /// </summary>
        /// <returns>The number of trials value.</returns>
        private int GetNumberOfTrials()
        {
            return GetRfc2544LatencyTestConfigurationClone().TrialCount;
        }

        /// <summary>
        /// This is a method used to retrieve the elapsed time display state.
        /// </summary>
        /// <returns>The elapsed time display state.</returns>
        private DisplayState GetElapsedTimeDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestStatisticClone().GetMemberState("ElapsedTime"));
        }

        /// <summary>
        /// This is a method used to retrieve the elapsed time value.
        /// </summary>
        /// <returns>The elapsed time value.</returns>
        private TimeSpan GetElapsedTime()
        {
            // Cast to the concrete Rfc2544LatencyTestStatistic to reach ElapsedTime. If the clone
            // or the live instance is any other implementation, this throws InvalidCastException.
            return ((Rfc2544LatencyTestStatistic)GetRfc2544LatencyTestStatisticClone()).ElapsedTime;
        }

        /// <summary>
        /// This is a method used to retrieve the copy from Throughput test display state.
        /// </summary>
        /// <returns>The copy from Throughput test display state.</returns>
        private DisplayState GetCopyFromThroughputTestDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestConfigurationClone().GetMemberState("CopyFromThroughputResultStatus"));
        }

        /// <summary>
        /// This is a method used to retrieve the copy from Throughput test value.
        /// </summary>
        /// <returns>The copy from Throughput test value.</returns>
        private bool GetCopyFromThroughputTest()
        {
            return GetRfc2544LatencyTestConfigurationClone().CopyFromThroughputResultStatus;
        }

        /// <summary>
        ///  This method will return the display state for the current trial value.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetCurrentTrialDisplayState()
        {
            return (DisplayState)(GetRfc2544LatencyTestStatisticClone().GetMemberState("CurrentTrial"));
        }

        /// <summary>
        /// This method will return the current trial value.
        /// </summary>
        /// <returns>Returns the current trial.</returns>
        private int GetCurrentTrial()
        {
            return GetRfc2544LatencyTestStatisticClone().CurrentTrial;
        }

        /// <summary>
        /// This method will return the display state for the current frame size index value.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetCurrentFrameSizeState()
        {
            // The state is keyed by "CurrentFrameIdx", the same member that GetCurrentFrameSize
            // reads.
            return (DisplayState)(GetRfc2544LatencyTestStatisticClone().GetMemberState("CurrentFrameIdx"));
        }

        /// <summary>
        /// This method will return the current frame size.
        /// </summary>
        /// <returns>Returns the current frame size.</returns>
        private Rfc2544UserFrameSize GetCurrentFrameSize()
        {
            // The index is cast straight to the enum without a range check, so a value outside the
            // defined members passes through as an undefined enum value.
            return (Rfc2544UserFrameSize)GetRfc2544LatencyTestStatisticClone().CurrentFrameIdx;
        }

        #region Get Flow1FrameSizeElements

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize1Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize1()
        {
            // Fixed to Flow1, frame size 1. It is attached in OnInitialize as a parameterless
            // callback.
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        /// <summary>
        /// This method will return the FrameSize1Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize1()
        {
            // Fixed to Flow1, frame size 1. It throws NullReferenceException if no statistic
            // wrapper exists.
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize2Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize2()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        /// <summary>
        /// This method will return the FrameSize2Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize2()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize3Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize3()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        /// <summary>
        /// This method will return the FrameSize3Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize3()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize4Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize4()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        /// <summary>
        /// This method will return the FrameSize4Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize4()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize5Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize5()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        /// <summary>
        /// This method will return the FrameSize5Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize5()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize6Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize6()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        /// <summary>
        /// This method will return the FrameSize6Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize6()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        /// <summary>
        ///  This method will return the DisplayState for the FrameSize7Direction1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetFrameSizeStateFlow1FrameSize7()
        {
            return GetFrameSizeState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        /// <summary>
        /// This method will return the FrameSize7Direction1 value.
        /// </summary>
        /// <returns>Returns the frame size.</returns>
        private int GetFrameSizeValueFlow1FrameSize7()
        {
            return GetFrameSizeValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        #endregion

        #region GetBelowMeasurementThresholdElements




        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 1.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize1()
        {
            // Fixed to Flow1, frame size 1. It shares the wrapper lookup with the result
            // callbacks.
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 1 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize1()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 2.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize2()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 2 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize2()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 3.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize3()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 3 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize3()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 4.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize4()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 4 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize4()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 5.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize5()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 5 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize5()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 6.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize6()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 6 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize6()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6);
        }

        /// <summary>
        ///  This method will return the DisplayState for the Below Measurement Threshold for FrameSize 7.
        /// </summary>
        /// <returns>Returns the DisplayState.</returns>
        private DisplayState GetBelowMeasurementThresholdStateFlow1FrameSize7()
        {
            return GetBelowMeasurementThresholdState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        /// <summary>
        /// This method will return the Below Measurement Threshold for FrameSize 7 value.
        /// </summary>
        /// <returns>Returns the Below Measurement Threshold.</returns>
        private double GetBelowMeasurementThresholdFlow1FrameSize7()
        {
            return GetBelowMeasurementThresholdValue(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7);
        }

        #endregion

        #region GetRfc2544LatencyResultsElements

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize1 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize1 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            // Fixed to Flow1, frame size 1. The result kind is supplied by the results element.
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize1 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize1 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            // May return null for a result kind that GetRfc2544Results does not map.
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize2 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize2 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize2 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize2 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize3 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize3 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize3 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize3 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize4 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize4 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize4 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize4 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize5 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize5 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize5 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize5 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize6 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize6 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize6 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize6 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize7 result display state.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize7 result display state.</returns>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        /// <summary>
        /// This is a method used to retrieve the latency for the FrameSize7 result value.
        /// </summary>
        /// <param name="rfcDisplayedResultsType">The type of result.</param>
        /// <returns>The latency for the FrameSize7 result value.</returns>
        private IRFC2544LatencyResult GetRfc2544ResultValueFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        #endregion

        #endregion

        #region SetElement


        /// <summary>
        /// This is a method used to set the test time value to an instrument.
        /// </summary>
        /// <param name="setterArgs">An object that represents the context for the setter callback.</param>
        private void SetTestTime(ISetterArgs setterArgs)
        {
            // The cast assumes the element registered with this setter is the double-typed
            // m_testTime. Any other args type throws InvalidCastException.
            SetterArgs<double> setArgs = (SetterArgs<double>)setterArgs;
            // Writes go to the live instance, not to the clone used for reads. The displayed value
            // follows on the next read.
            InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.Duration = setArgs.Value;
        }

        /// <summary>
        /// This is a method used to set the number of trial to an instrument.
        /// </summary>
        /// <param name="setterArgs">An object that represents the context for the setter callback.</param>
        private void SetNumberOfTrials(ISetterArgs setterArgs)
        {
            // The cast assumes SetterArgs<int> from m_numberOfTrials.
            SetterArgs<int> setArgs = (SetterArgs<int>)setterArgs;
            InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.TrialCount = setArgs.Value;
        }

        /// <summary>
        /// This is a method used to set the copy from Throughput test value to an instrument.
        /// </summary>
        /// <param name="setterArgs">An object that represents the context for the setter callback.</param>
        private void SetCopyFromThroughputTest(ISetterArgs setterArgs)
        {
            // The cast assumes SetterArgs<bool> from m_copyFromThroughputTest.
            SetterArgs<bool> setArgs = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.CopyFromThroughputResultStatus = setArgs.Value;
        }

        /// <summary>
        /// This is a method used to set the maximum transmit from the receive value to an instrument.
        /// </summary>
        /// <param name="unit">The unit value to set.</param>
        /// <param name="value">The value to set.</param>
        private void SetMaximumRateRemote(EBandwidthRate unit, double value)
        {
            // The change is approved by default. It needs explicit confirmation only when a
            // confirmation manager is attached.
            bool retValue = true;
            if (m_maximumRateRemote.OperationConfirmationManager != null)
            {
                retValue = m_maximumRateRemote.OperationConfirmationManager.GetConfirmation();
            }

            if (retValue == true)
            {
                try
                {
                    // The Flow2 rate is set first and then triggered. The trigger is the step that
                    // applies what SetAllRates stored.
                    InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.SetAllRates(unit, value, ERFC2544FlowDirection.RFC2544FlowDirectionFlow2);
                    InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.TriggerAllRates(ERFC2544FlowDirection.RFC2544FlowDirectionFlow2);
                }
                catch (COMException ex)
                {
                    // COM errors from the instrument are converted and rethrown through Guard.
                    // Other exception types propagate unchanged.
                    Guard.Throw(ComExceptionConverterService.Convert(ex));
                }
            }
            else
            {
                // When the change is declined, nothing is written and a model change is raised.
                // The view then re-reads the instrument value and drops the rejected input.
                OnModelChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is a method used to set the maximum transmit toward the receive value to an instrument.
        /// </summary>
        /// <param name="unit">The unit value to set.</param>
        /// <param name="value">The value to set.</param>
        private void SetMaximumRateGlobal(EBandwidthRate unit, double value)
        {
            // Same confirmation rule as the remote rate: approved unless a confirmation manager
            // declines it.
            bool retValue = true;
            if (m_maximumRateGlobal.OperationConfirmationManager != null)
            {
                retValue = m_maximumRateGlobal.OperationConfirmationManager.GetConfirmation();
            }

            if (retValue == true)
            {
                try
                {
                    // SetSetAllToRate stores the rate and TriggerSetAllTo applies it, so the two
                    // calls must stay in this order.
                    InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.SetSetAllToRate(unit, value);
                    InterfaceLoader.Rfc2544LatencyTestConfigurationInstance.TriggerSetAllTo();
                }
                catch (COMException ex)
                {
                    Guard.Throw(ComExceptionConverterService.Convert(ex));
                }
            }
            else
            {
                // Raising the change after a declined change lets the view fall back to the
                // current instrument value.
                OnModelChanged(EventArgs.Empty);
            }
        }


        #endregion

        #endregion

    }

}
