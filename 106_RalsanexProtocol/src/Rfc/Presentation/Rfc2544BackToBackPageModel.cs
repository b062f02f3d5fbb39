/*
 * Presents an RFC 2544 back-to-back test on a protocol instrument as UI model elements. It covers
 * three editable settings (burst duration, accuracy and trial count), live run statistics, and a
 * grid of frame-size and result elements for each flow direction and frame size. The constructor
 * builds the elements and the grids, OnInitialize attaches getter, display-state and setter
 * callbacks, and OnConnect registers the instrument objects those callbacks read. Every getter
 * goes through a helper that takes the clone from GetCloneForWrapper and falls back to the live
 * instance from InterfaceLoader when that is null. The three setters write straight to the live
 * configuration instance.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Services.UI.Controls;



namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Page model over a string loader, which supplies labels and localized texts, and an interface
    /// loader, which hands out the configuration instance, the test statistic, the local and remote
    /// flow statistics and one back-to-back statistic per flow and frame size.
    /// </summary>
    public class Rfc2544BackToBackPageModel : InstrumentPageModel <IRfc2544BackToBackStringLoader, IRfc2544BackToBackInterfaceLoader>
    {
        #region Members

        /// <summary>
        /// Editable settings, wired in OnInitialize to the configuration members BurstDuration,
        /// Accuracy and TrialCount, including their min, max and display state.
        /// </summary>
        private DoubleModelElement m_maxBurstDuration;
        private Int32ModelElement m_accuracyFrames;
        private Int32ModelElement m_numberOfTrials;

        private DoubleModelElement m_transmitRateMbps;
        /// <summary>
        /// Read-only run progress, filled from the CurrentTrial member of the test statistic.
        /// </summary>
        private Int32ModelElement m_currentTrial;

        /// <summary>
        /// Frame counters. The plain pair reads the local flow statistic and the Remote pair reads
        /// the remote one, each taking the TotalCount of RxFrameCount or TxFrameCount.
        /// </summary>
        private Int64ModelElement m_framesCountRx;
        private Int64ModelElement m_framesCountRemoteRx;
        private Int64ModelElement m_framesCountTx;
        private Int64ModelElement m_framesCountRemoteTx;
        /// <summary>
        /// String elements whose text is looked up in StringLoader, using the textual form of the
        /// statistic's TestState or StatusMessage as the key.
        /// </summary>
        private ValueModelElement<string> m_testState;
        private ValueModelElement<string> m_statusMessage;
        /// <summary>
        /// Frame size the run is currently on, taken from the statistic's CurrentFrameIdx cast to
        /// Rfc2544UserFrameSize.
        /// </summary>
        private ValueModelElement<Rfc2544UserFrameSize> m_currentFrameSize;

        /// <summary>
        /// Grid indexed first by (int) flow direction and then by (int) frame-size index. The
        /// number of rows comes from InterfaceLoader.NumberOfFlowDirection, and each row holds
        /// NumberOfFrames cells.
        /// </summary>
        private Int32ModelElement[][] m_lstFrameSize;
        /// <summary>
        /// Result elements in the same grid shape as m_lstFrameSize. Every one is created with
        /// RfcDisplayedResults.Average, while its callbacks can still be asked for any result kind.
        /// </summary>
        private Rfc2544BackToBackResultsModelElement[][] m_lstAverageResults;
        /// <summary>
        /// Row length for both grids: the count of Rfc2544FrameSize values. It is evaluated in the
        /// field initializer, so it is set before the constructor body and InitializeRfc2544Results
        /// run.
        /// </summary>
        private readonly int NumberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        /// <summary>
        /// Elapsed run time, read from the test statistic through a cast to its concrete class.
        /// </summary>
        private TimeSpanModelElement m_elapsedTime;

        #endregion


        #region constructors
        /// <summary>
        /// Builds every scalar element with the shared clone access key, lets the optional
        /// configuration loader act on the page, and then builds the grids. None of the callbacks
        /// in this class are attached yet at this point; that happens in OnInitialize.
        /// </summary>
        public Rfc2544BackToBackPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IRfc2544BackToBackStringLoader stringLoader, IConfigurationLoader<Rfc2544BackToBackPageModel, ProtocolInstrument> configurationLoader, IRfc2544BackToBackInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Create page model elements
            m_maxBurstDuration      = new DoubleModelElement(true, m_cloneAccessKey);
            m_accuracyFrames        = new Int32ModelElement(true, m_cloneAccessKey);
            m_numberOfTrials        = new Int32ModelElement(true, m_cloneAccessKey);

            m_transmitRateMbps      = new DoubleModelElement(true, m_cloneAccessKey);
            m_currentTrial          = new Int32ModelElement(true, m_cloneAccessKey);

            m_framesCountRx         = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteRx   = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountTx         = new Int64ModelElement(true, m_cloneAccessKey);
            m_framesCountRemoteTx   = new Int64ModelElement(true, m_cloneAccessKey);

            m_testState             = new ValueModelElement<string>(true, m_cloneAccessKey);
            m_statusMessage         = new ValueModelElement<string>(true, m_cloneAccessKey);

            m_currentFrameSize      = new ValueModelElement<Rfc2544UserFrameSize>(true, m_cloneAccessKey);

            m_elapsedTime           = new TimeSpanModelElement(true, m_cloneAccessKey);


            // A null configuration loader simply skips loading. When a loader is present it runs
            // before InitializeRfc2544Results, so both grid fields are still null while
            // LoadConfiguration works on this page.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
              
            }

            // Builds the grids last. OnInitialize indexes into them directly, so this has to have
            // run before the callbacks are wired.
            InitializeRfc2544Results();

        }
        #endregion

        #region public property

        /// <summary>
        /// String view of the burst duration element, for text display and entry.
        /// MaxBurstDurationTyped returns the same object through its double interface, so both
        /// views share value, range and display state.
        /// </summary>
        public IRangeValueModelElement<string> MaxBurstDuration
        {
            get { return m_maxBurstDuration; }
        }

        public IRangeValueModelElement<double> MaxBurstDurationTyped
        {
            get { return m_maxBurstDuration; }
        }
        /// <summary>
        /// Exposed only through the string range interface. Its int range comes from
        /// GetAccuracyFramesMin and GetAccuracyFramesMax, which read the configuration's member
        /// metadata.
        /// </summary>
        public IRangeValueModelElement<string> AccuracyFrames
        {
            get { return m_accuracyFrames; }
        }

        /// <summary>
        /// String range view of the trial count. The bounds come from the TrialCount metadata of
        /// the configuration, not from constants in this class.
        /// </summary>
        public IRangeValueModelElement<string> NumberOfTrials
        {
            get { return m_numberOfTrials; }
        }
		
        public IValueModelElement<string> TransmitRateMbps
        {
            get { return m_transmitRateMbps; }
        }

        /// <summary>
        /// Read-only progress value; only a value callback and a display-state callback are
        /// attached to it.
        /// </summary>
        public IValueModelElement<string> CurrentTrial
        {
            get { return m_currentTrial; }
        }

        /// <summary>
        /// Typed view only; no string variant of the current frame size is exposed.
        /// </summary>
        public IValueModelElement<Rfc2544UserFrameSize> CurrentFrameSizeTyped
        {
            get { return m_currentFrameSize; }
        }

        /// <summary>
        /// TransmittedFrames and ReceivedFrames report the local flow statistic, and the Remote
        /// variants report the remote flow statistic.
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

        /// <summary>
        /// Localized test state text, already translated through StringLoader by GetTestState.
        /// </summary>
        public IValueModelElement<string> TestState
        {
            get { return m_testState; }
        }

        /// <summary>
        /// Localized status text, translated through StringLoader.GetStatusMessageItem.
        /// </summary>
        public IValueModelElement<string> StatusMessage
        {
            get { return m_statusMessage; }
        }


        /// <summary>
        /// Exposed as a string range element over a TimeSpan value that comes from the test
        /// statistic.
        /// </summary>
        public IRangeValueModelElement<string> ElapsedTime
        {
            get { return m_elapsedTime; }
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Calls the base first and then sets labels from StringLoader. Only the local receive and
        /// transmit counters get the ReceivedFrames and TransmittedFrames labels; the remote
        /// counters, test state and current frame size get no label here.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();
            m_maxBurstDuration.SetLabel(StringLoader.MaxBurstDuration);
            m_accuracyFrames.SetLabel(StringLoader.Accuracy);
            m_numberOfTrials.SetLabel(StringLoader.NumberOfTrials);
            m_transmitRateMbps.SetLabel(StringLoader.TransmitRate);
            m_currentTrial.SetLabel(StringLoader.CurrentTrial);

            m_framesCountRx.SetLabel(StringLoader.ReceivedFrames);
            m_framesCountTx.SetLabel(StringLoader.TransmittedFrames);

            m_statusMessage.SetLabel(StringLoader.StatusMessage);
            m_elapsedTime.SetLabel(StringLoader.ElapsedTime);
        }

     
        /// <summary>
        /// Flow1 shortcut. Use the two-argument overload to reach any other flow direction.
        /// </summary>
        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetFrameSizeModelElementTyped(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,frameSizeIndex);
        }

        public IValueModelElement<int> GetFrameSizeModelElementTyped(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            // Plain jagged-array indexing: a flow or frame-size value outside the grid throws
            // IndexOutOfRangeException. For example, Flow2 with frame size 3 returns
            // m_lstFrameSize[(int)Flow2][(int)Size3].
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// Flow1 shortcut for the string view of a frame-size cell.
        /// </summary>
        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetFrameSizeModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }

        /// <summary>
        /// Returns the same cell object as the typed overload, seen through its string interface.
        /// </summary>
        public IValueModelElement<string> GetFrameSizeModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_lstFrameSize[(int)flowDirection][(int)frameSizeIndex];
        }

        /// <summary>
        /// Flow1 shortcut for a result element.
        /// </summary>
        public IRFC2544ResultModelElement GetAverageResultModelElement(Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetAverageResultModelElement(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSizeIndex);
        }


        /// <summary>
        /// Returns the result element of one cell. Which result kind it shows is decided by the
        /// RfcDisplayedResults passed to its callbacks, not by this lookup.
        /// </summary>
        public IRFC2544ResultModelElement GetAverageResultModelElement(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            return m_lstAverageResults[(int)flowDirection][(int)frameSizeIndex];
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Takes the clone GetCloneForWrapper returns for the live configuration instance, or the
        /// live instance itself when that call yields null. Every read callback for the three
        /// settings goes through here.
        /// </summary>
        private IRFC2544BackToBackTestConfiguration GetRfc2544BackToBackTestConfigurationClone()
        {
            return GetCloneForWrapper<IRFC2544BackToBackTestConfiguration>(InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance) ??
              InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance;
        }

        /// <summary>
        /// Same clone-or-live lookup, applied to the local flow statistic that feeds the local
        /// frame counters.
        /// </summary>
        private IRFC2544FlowStatistic GetRfc2544FlowStatisticClone()
        {
            return GetCloneForWrapper<IRFC2544FlowStatistic>(InterfaceLoader.Rfc2544FlowStatisticInstance) ??
               InterfaceLoader.Rfc2544FlowStatisticInstance;
        }


        /// <summary>
        /// Same lookup, applied to the remote flow statistic that feeds the Remote counters.
        /// </summary>
        private IRFC2544FlowStatistic GetRfc2544FlowStatisticRemoteClone()
        {
            return GetCloneForWrapper<IRFC2544FlowStatistic>(InterfaceLoader.Rfc2544FlowStatisticRemoteInstance) ??
               InterfaceLoader.Rfc2544FlowStatisticRemoteInstance;
        }

        /// <summary>
        /// Same lookup, applied to the test statistic that feeds current trial, elapsed time,
        /// current frame size, test state and status message.
        /// </summary>
        private IRFC2544BackToBackTestStatistic GetRfc2544BackToBackTestStatisticClone()
        {
            return GetCloneForWrapper<IRFC2544BackToBackTestStatistic>(InterfaceLoader.Rfc2544BackToBackTestStatisticInstance) ??
               InterfaceLoader.Rfc2544BackToBackTestStatisticInstance;
        }


        /// <summary>
        /// Asks InterfaceLoader for the statistic of one cell; on the fallback path the loader is
        /// called a second time with the same flow and frame size. The result can still be null
        /// when the loader has none, and the callers turn that into an exception.
        /// </summary>
        private IRFC2544BackToBackStatistic GetRfc2544BackToBackStatisticClone(
            Rfc2544FlowDirection flowDirection,
            Rfc2544UserFrameSize frameSizeIndex)
        {
            return GetCloneForWrapper<IRFC2544BackToBackStatistic>(InterfaceLoader.GetRfc2544BackToBackStatisticInstance(flowDirection, frameSizeIndex)) ??
              InterfaceLoader.GetRfc2544BackToBackStatisticInstance(flowDirection, frameSizeIndex);
        }

        /// <summary>
        /// Allocates the outer array only when it is still null, and a row only when that row is
        /// null, but replaces every cell with a fresh element on each call. For example, with 2
        /// flows and 7 frame-size values each grid gets two rows of 7 cells, which means 28 new
        /// elements in all.
        /// </summary>
        private void InitializeRfc2544Results()
        {
            // The flow count comes from the interface loader, so the number of rows follows the
            // instrument interface rather than the flow direction enum.
            int numberOfFlows = InterfaceLoader.NumberOfFlowDirection;
  
            if (m_lstFrameSize == null)
            {
                m_lstFrameSize = new Int32ModelElement[numberOfFlows][];
            }
            if (m_lstAverageResults == null)
            {
                m_lstAverageResults = new Rfc2544BackToBackResultsModelElement[numberOfFlows][];
            }

            // Fills each flow row, creating it first if it is missing.
            for(int flowIndex = 0; flowIndex < numberOfFlows; flowIndex++)
            {
                if(m_lstFrameSize[flowIndex] == null)
                {
                    m_lstFrameSize[flowIndex] = new Int32ModelElement[NumberOfFrames];
                }
                if (m_lstAverageResults[flowIndex] == null)
                {
                    m_lstAverageResults[flowIndex] = new Rfc2544BackToBackResultsModelElement[NumberOfFrames];
                }

                // frameIndex is a uint, compared against the int NumberOfFrames and cast directly
                // to Rfc2544UserFrameSize, so cell i stands for the enum value whose number is i.
                for (uint frameIndex = 0;  frameIndex < NumberOfFrames; frameIndex++)
                {
                    Rfc2544UserFrameSize frameSizeIndex = (Rfc2544UserFrameSize) frameIndex;
                    // The cell is a RFC2544Int32ModelElement that also records its flow and
                    // frame-size index. It is stored through the Int32ModelElement element type of
                    // the array.
                    m_lstFrameSize[flowIndex][frameIndex] = new RFC2544Int32ModelElement(true, m_cloneAccessKey, (Rfc2544FlowDirection) flowIndex, frameSizeIndex);
                    // Each result cell gets RfcDisplayedResults.Average at creation.
                    m_lstAverageResults[flowIndex][frameIndex] = new Rfc2544BackToBackResultsModelElement(true, m_cloneAccessKey, RfcDisplayedResults.Average);
                }
            }
        }

      

        #endregion


        #region Protected methods

        /// <summary>
        /// Allows the derived page models to add new member callback to model elements.
        /// </summary>
        protected override void OnInitialize()
        {
            // Calls the base before wiring, so any callbacks the base registers are in place
            // first.
            base.OnInitialize();
            
            // Only these three elements are registered with a SetMemberCallback here. Each setter
            // casts the incoming args to the value type of its element.
            RegisterModelElement(m_maxBurstDuration     ,new SetMemberCallback(SetMaxBurstDuration));
            RegisterModelElement(m_accuracyFrames       ,new SetMemberCallback(SetAccuracyFrames));
            RegisterModelElement(m_numberOfTrials       ,new SetMemberCallback(SetNumberOfTrials));

            // Value, min, max and display state all come from the configuration through the clone
            // helper. The shown range therefore follows the instrument's member metadata.
            m_maxBurstDuration.DisplayStateCallback     = GetMaxBurstDurationState;
            m_maxBurstDuration.MaxGetterCallback        = GetMaxBurstDurationMax;
            m_maxBurstDuration.MinGetterCallback        = GetMaxBurstDurationMin;
            m_maxBurstDuration.ValueGetterCallback      = GetMaxBurstDuration;

            m_accuracyFrames.DisplayStateCallback       = GetAccuracyFramesState;
            m_accuracyFrames.MaxGetterCallback          = GetAccuracyFramesMax;
            m_accuracyFrames.MinGetterCallback          = GetAccuracyFramesMin;
            m_accuracyFrames.ValueGetterCallback        = GetAccuracyFrames;
          
            // Trial count is wired in the same four-callback pattern as burst duration and
            // accuracy.
            m_numberOfTrials.DisplayStateCallback       = GetNumberOfTrialsState;
            m_numberOfTrials.MaxGetterCallback          = GetNumberOfTrialsMax;
            m_numberOfTrials.MinGetterCallback          = GetNumberOfTrialsMin;
            m_numberOfTrials.ValueGetterCallback        = GetNumberOfTrials;

            // Statistic elements get only a display-state callback and a value callback; they are
            // not registered for setting.
            m_currentTrial.DisplayStateCallback         = GetCurrentTrialState;
            m_currentTrial.ValueGetterCallback          = GetCurrentTrial;

            m_currentFrameSize.DisplayStateCallback     = GetCurrentFrameSizeState;
            m_currentFrameSize.ValueGetterCallback      = GetCurrentFrameSize;

            // The local counters read the flow statistic returned by GetRfc2544FlowStatisticClone.
            m_framesCountRx.DisplayStateCallback        = GetFramesCountRxState;
            m_framesCountRx.ValueGetterCallback         = GetFramesCountRx;

            // The remote counters read the statistic returned by
            // GetRfc2544FlowStatisticRemoteClone, using the same member names as the local ones.
            m_framesCountRemoteRx.DisplayStateCallback  = GetFramesCountRemoteRxState;
            m_framesCountRemoteRx.ValueGetterCallback   = GetFramesCountRemoteRx;

            m_framesCountTx.DisplayStateCallback        = GetFramesCountTxState;
            m_framesCountTx.ValueGetterCallback         = GetFramesCountTx;

            m_framesCountRemoteTx.DisplayStateCallback  = GetFramesCountRemoteTxState;
            m_framesCountRemoteTx.ValueGetterCallback   = GetFramesCountRemoteTx;

            // Test state, status and elapsed time all read the test statistic.
            m_testState.DisplayStateCallback            = GetTestStateDisplayState;
            m_testState.ValueGetterCallback             = GetTestState;

            m_statusMessage.DisplayStateCallback        = GetStatusMessageState;
            m_statusMessage.ValueGetterCallback         = GetStatusMessage;

            m_elapsedTime.DisplayStateCallback          = GetElapsedTimeDisplayState;
            m_elapsedTime.ValueGetterCallback           = GetElapsedTime;

#region Flow 1
            // The wiring for each cell is written out for Flow1 and Flow2 and frame sizes 1 to 7,
            // and each cell gets a parameterless method that fixes its flow and size. These
            // indexes require both grids to have rows for both flows with at least seven cells;
            // the null checks only skip a cell that holds no element.
            int flowIndex    = (int) Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
            int frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize1;

            // A null cell is left without callbacks rather than causing a failure during
            // initialization.
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize1;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize1;
            }

            // Each following block moves to the next frame-size index within the same flow row.
            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize2;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize2;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize2;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize3;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize3;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize3;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize4;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize4;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize4;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize5;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize5;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize5;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize6;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize6;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize6;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize7;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow1FrameSize7;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow1FrameSize7;
            }


#endregion


#region Flow 2
            // The second flow direction is wired the same way. Adding a frame size or a flow means
            // adding a block here and a matching pair of adapter methods.
            flowIndex = (int) Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2;
            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize1;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize1;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize1;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize2;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize2;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize3;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize3;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize4;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize4;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize5;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize5;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize6;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize6;
            }

            frameSizeIdx = (int) Rfc2544UserFrameSize.Rfc2544UserFrameSize7;

            if (m_lstFrameSize[flowIndex][frameSizeIdx] != null)
            {
                m_lstFrameSize[flowIndex][frameSizeIdx].DisplayStateCallback = GetFrameSizeStateFlow2FrameSize7;
                m_lstFrameSize[flowIndex][frameSizeIdx].ValueGetterCallback  = GetFrameSizeValueFlow2FrameSize7;
            }
#endregion

#region Average results

#region Flow 1

            // Each result cell gets a state callback and a value callback. Both take a
            // RfcDisplayedResults, so one cell can be asked for minimum, maximum, average or
            // current.
            flowIndex = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1;
            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize1;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize1;
            }

            // The remaining frame sizes of Flow1 repeat the pattern, each binding its own adapter
            // pair.
            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize2;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize2;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize3;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize3;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize4;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize4;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize5;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize5;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize6;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize6;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow1FrameSize7;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow1FrameSize7;

            }
           
#endregion

#region Flow2

            // The result cells of the second flow are wired with the Flow2 adapters, mirroring the
            // Flow1 blocks.
            flowIndex = (int)Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2;
            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize1;

            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize1;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize1;
            }


            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize2;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize2;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize2;

            }


            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize3;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize3;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize3;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize4;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize4;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize4;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize5;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize5;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize5;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize6;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize6;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize6;

            }

            frameSizeIdx = (int)Rfc2544UserFrameSize.Rfc2544UserFrameSize7;
            if (m_lstAverageResults[flowIndex][frameSizeIdx] != null)
            {
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultDisplayStateCallback = GetRfc2544ResultsStateFlow2FrameSize7;
                m_lstAverageResults[flowIndex][frameSizeIdx].ResultValueCallback = GetRfc2544ResultValueFlow2FrameSize7;

            }

#endregion

#endregion
        }

        protected override void OnConnect()
        {
            // Calls the base connect handling before registering this page's instrument objects.
            base.OnConnect();

            // Registers the four single instances that the clone helpers later hand to
            // GetCloneForWrapper.
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544FlowStatisticRemoteInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance);
            RegisterWrapperInstance(InterfaceLoader.Rfc2544BackToBackTestStatisticInstance);


            // The flow count is read again here; it matches the grids only if the loader reports
            // the same count as it did at construction.
            int numberOfFlows = InterfaceLoader.NumberOfFlowDirection;

            for(int flowIndex = 0; flowIndex < numberOfFlows; flowIndex++)
            {
                // Registers one back-to-back statistic per flow and frame size, walking the same
                // grid shape that InitializeRfc2544Results built.
                for (uint frameSizeIndex = 0; frameSizeIndex < NumberOfFrames; frameSizeIndex++)
                {
                    RegisterWrapperInstance(InterfaceLoader.GetRfc2544BackToBackStatisticInstance((Rfc2544FlowDirection) flowIndex, (Rfc2544UserFrameSize) frameSizeIndex));
                }
            }

        }

        #endregion


        #region Specific callbacks
        
        /// <summary>
        /// Reads the upper bound from the configuration's metadata for the member named
        /// BurstDuration and casts it to double. That name has to match the configuration member.
        /// </summary>
        private double GetMaxBurstDurationMax()
        {
            return (double) GetRfc2544BackToBackTestConfigurationClone().GetMemberMaxValue(@"BurstDuration");
        }

        /// <summary>
        /// Lower bound, taken from the same metadata entry as the upper bound.
        /// </summary>
        private double GetMaxBurstDurationMin()
        {
            return (double)GetRfc2544BackToBackTestConfigurationClone().GetMemberMinValue("BurstDuration");
        }

        /// <summary>
        /// The member state from the configuration is cast to DisplayState and decides how the
        /// element is shown.
        /// </summary>
        private DisplayState GetMaxBurstDurationState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestConfigurationClone().GetMemberState(@"BurstDuration"));
                return state;
        }

        /// <summary>
        /// Current burst duration, read from the clone when one exists.
        /// </summary>
        private double GetMaxBurstDuration()
        {
             return GetRfc2544BackToBackTestConfigurationClone().BurstDuration;
        }


        /// <summary>
        /// Accuracy bounds come from the metadata entry named Accuracy, cast to int for the Int32
        /// element.
        /// </summary>
        private int GetAccuracyFramesMax()
        {
            return (int) GetRfc2544BackToBackTestConfigurationClone().GetMemberMaxValue(@"Accuracy");
        }


        private int GetAccuracyFramesMin()
        {
            return (int) GetRfc2544BackToBackTestConfigurationClone().GetMemberMinValue(@"Accuracy");
        }

        /// <summary>
        /// Display state of the Accuracy member.
        /// </summary>
        private DisplayState GetAccuracyFramesState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestConfigurationClone().GetMemberState(@"Accuracy"));
            return state;
        }

        /// <summary>
        /// Current accuracy value from the configuration clone or the live instance.
        /// </summary>
        private int GetAccuracyFrames()
        {
            return GetRfc2544BackToBackTestConfigurationClone().Accuracy;
        }


        /// <summary>
        /// Trial count bounds come from the metadata entry named TrialCount.
        /// </summary>
        private int GetNumberOfTrialsMax()
        {
            return (int) GetRfc2544BackToBackTestConfigurationClone().GetMemberMaxValue(@"TrialCount");
        }

        private int GetNumberOfTrialsMin()
        {
            return (int) GetRfc2544BackToBackTestConfigurationClone().GetMemberMinValue("TrialCount");
        }

        /// <summary>
        /// Display state of the TrialCount member.
        /// </summary>
        private DisplayState GetNumberOfTrialsState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestConfigurationClone().GetMemberState(@"TrialCount"));
                return state;
        }

        /// <summary>
        /// Configured number of trials.
        /// </summary>
        private int GetNumberOfTrials()
        {
            return GetRfc2544BackToBackTestConfigurationClone().TrialCount;
        }

        /// <summary>
        /// Progress values read the test statistic, not the configuration, so they change while a
        /// run is going.
        /// </summary>
        private DisplayState GetCurrentTrialState()
        {
                DisplayState state = (DisplayState)(GetRfc2544BackToBackTestStatisticClone().GetMemberState(@"CurrentTrial"));
                return state;
        }

        /// <summary>
        /// Current trial number as reported by the test statistic.
        /// </summary>
        private int GetCurrentTrial()
        {
                return GetRfc2544BackToBackTestStatisticClone().CurrentTrial;
        }

        /// <summary>
        /// Display state of the ElapsedTime member of the test statistic.
        /// </summary>
        private DisplayState GetElapsedTimeDisplayState()
        {
                DisplayState state = (DisplayState)(GetRfc2544BackToBackTestStatisticClone().GetMemberState(@"ElapsedTime"));
                return state;
        }

        /// <summary>
        /// Casts the interface to the concrete Rfc2544BackToBackTestStatistic to reach ElapsedTime;
        /// any other implementation makes this throw InvalidCastException.
        /// </summary>
        private TimeSpan GetElapsedTime()
        {
                return ((Rfc2544BackToBackTestStatistic) GetRfc2544BackToBackTestStatisticClone()).ElapsedTime;
        }

        /// <summary>
        /// State comes from the statistic's CurrentFrameIdx member.
        /// </summary>
        private DisplayState GetCurrentFrameSizeState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestStatisticClone().GetMemberState(@"CurrentFrameIdx"));
            return state;
        }

        /// <summary>
        /// The numeric CurrentFrameIdx is cast straight to Rfc2544UserFrameSize, so index 0 becomes
        /// the enum value numbered 0. No range check is made.
        /// </summary>
        private Rfc2544UserFrameSize GetCurrentFrameSize()
        {
            return (Rfc2544UserFrameSize)GetRfc2544BackToBackTestStatisticClone().CurrentFrameIdx;
        }
        
        /// <summary>
        /// Display state of the local RxFrameCount member.
        /// </summary>
        private DisplayState GetFramesCountRxState()
        {
            DisplayState state = (DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState(@"RxFrameCount"));
            return state;
        }

        /// <summary>
        /// Takes TotalCount of the local receive counter and casts it explicitly to long for the
        /// Int64 element.
        /// </summary>
        private long GetFramesCountRx()
        {
                return (long) GetRfc2544FlowStatisticClone().RxFrameCount.TotalCount;
        }


        /// <summary>
        /// Same member name as the local counter, read from the remote flow statistic.
        /// </summary>
        private DisplayState GetFramesCountRemoteRxState()
        {
            DisplayState state = (DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState(@"RxFrameCount"));
            return state;
        }

        /// <summary>
        /// Receive total of the remote flow statistic, cast to long.
        /// </summary>
        private long GetFramesCountRemoteRx()
        {
                return (long)GetRfc2544FlowStatisticRemoteClone().RxFrameCount.TotalCount;
        }

        /// <summary>
        /// Display state of the local TxFrameCount member.
        /// </summary>
        private DisplayState GetFramesCountTxState()
        {
            DisplayState state = (DisplayState)(GetRfc2544FlowStatisticClone().GetMemberState(@"TxFrameCount"));
            return state;
        }

        /// <summary>
        /// Transmit total of the local flow statistic, cast to long.
        /// </summary>
        private long GetFramesCountTx()
        {
                return (long)GetRfc2544FlowStatisticClone().TxFrameCount.TotalCount;
        }

        /// <summary>
        /// Display state of TxFrameCount on the remote statistic.
        /// </summary>
        private DisplayState GetFramesCountRemoteTxState()
        {
            DisplayState state = (DisplayState)(GetRfc2544FlowStatisticRemoteClone().GetMemberState(@"TxFrameCount"));
            return state;
        }

        /// <summary>
        /// Transmit total of the remote flow statistic, cast to long.
        /// </summary>
        private long GetFramesCountRemoteTx()
        {
                return (long)GetRfc2544FlowStatisticRemoteClone().TxFrameCount.TotalCount;
        }

        /// <summary>
        /// Display state of the TestState member of the test statistic.
        /// </summary>
        private DisplayState GetTestStateDisplayState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestStatisticClone().GetMemberState(@"TestState"));
            return state;
        }

        /// <summary>
        /// Turns TestState into text with ToString and uses that string as the key for
        /// StringLoader.GetTestStateItem, so the shown text depends on how TestState renders as a
        /// string.
        /// </summary>
        private string GetTestState()
        {
                return StringLoader.GetTestStateItem(GetRfc2544BackToBackTestStatisticClone().TestState.ToString());
        }


        /// <summary>
        /// Display state of the StatusMessage member.
        /// </summary>
        private DisplayState GetStatusMessageState()
        {
            DisplayState state = (DisplayState)(GetRfc2544BackToBackTestStatisticClone().GetMemberState(@"StatusMessage"));
            return state;
        }

        /// <summary>
        /// Same pattern as GetTestState: the textual form of StatusMessage is the lookup key for
        /// the localized text.
        /// </summary>
        private string GetStatusMessage()
        {
                return StringLoader.GetStatusMessageItem(GetRfc2544BackToBackTestStatisticClone().StatusMessage.ToString());
        }


        /// <summary>
        /// Shared by all fourteen GetFrameSizeState adapters. It reads the display state of the
        /// FrameSize member for one cell, and a null statistic throws NullReferenceException naming
        /// the flow and index instead of returning a default.
        /// </summary>
        private DisplayState GetFrameSizeState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544BackToBackStatistic statObject = GetRfc2544BackToBackStatisticClone(flowDirection, frameSizeIndex);
            if(statObject != null)
            {
                return (DisplayState)(statObject.GetMemberState("FrameSize"));
            }

            throw new NullReferenceException(String.Format("RFC2544BackToBackStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex)); 
        }
       
        /// <summary>
        /// Value counterpart of GetFrameSizeState. It returns the cell statistic's FrameSize, or
        /// throws the same exception when the statistic is null.
        /// </summary>
        private int GetFrameSizeValue(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex)
        {
            IRFC2544BackToBackStatistic statObject = GetRfc2544BackToBackStatisticClone(flowDirection, frameSizeIndex);
            if (statObject != null)
            {
                return statObject.FrameSize;
            }

            throw new NullReferenceException(String.Format("RFC2544BackToBackStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }


        #region Lists
#region Flow 1


        /// <summary>
        /// Fixed-argument adapter. The element callbacks take no arguments, so each cell needs its
        /// own method that supplies the flow and frame size.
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

        /// <summary>
        /// Result adapters pass on the caller's RfcDisplayedResults and add the flow and frame size
        /// of their cell.
        /// </summary>
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }
        
        private DisplayState GetRfc2544ResultsStateFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType) 
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow1FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }
        
#endregion

#region Flow 2


        /// <summary>
        /// Flow2 adapters, bound in OnInitialize to the second row of m_lstFrameSize.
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

        /// <summary>
        /// Flow2 result adapters, bound to the second row of m_lstAverageResults.
        /// </summary>
        private DisplayState GetRfc2544ResultsStateFlow2FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize1(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize1, rfcDisplayedResultsType);
        }
        
        private DisplayState GetRfc2544ResultsStateFlow2FrameSize2(RfcDisplayedResults rfcDisplayedResultsType) 
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize2(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize2, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize3(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize3, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize4(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize4, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize5(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize5, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize6(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize6, rfcDisplayedResultsType);
        }

        private DisplayState GetRfc2544ResultsStateFlow2FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544ResultsState(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }

        private IRFC2544BackToBackResult GetRfc2544ResultValueFlow2FrameSize7(RfcDisplayedResults rfcDisplayedResultsType)
        {
            return GetRfc2544Results(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, Rfc2544UserFrameSize.Rfc2544UserFrameSize7, rfcDisplayedResultsType);
        }
        

#endregion
#endregion

        #region Current Results
        /// <summary>
        /// Maps the requested result kind to the statistic member of the same name and returns that
        /// member's display state. For example, Maximum reads the state of member Maximum. Only
        /// these four kinds are mapped.
        /// </summary>
        private DisplayState GetRfc2544ResultsState(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544BackToBackStatistic statObject = GetRfc2544BackToBackStatisticClone(flowDirection, frameSizeIndex);
            if (statObject != null)
            {
                // Starts empty and receives a name only in the matching case; an unmapped kind
                // reaches GetMemberState unchanged.
                string type = String.Empty;

                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        type = @"Minimum";
                        break;
                    case RfcDisplayedResults.Maximum:
                        type = @"Maximum";
                        break;
                    case RfcDisplayedResults.Average:
                        type = @"Average";
                        break;
                    case RfcDisplayedResults.Current:
                        type = @"Current";
                        break;
                }

                return (DisplayState)(statObject.GetMemberState(type));
            }

            // Reached only when the cell statistic is null; it uses the same message as the
            // frame-size lookups.
            throw new NullReferenceException(String.Format("RFC2544BackToBackStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        /// <summary>
        /// Returns the result object for the requested kind from the cell statistic. A kind outside
        /// the four cases returns null, while a null statistic throws NullReferenceException.
        /// </summary>
        private IRFC2544BackToBackResult GetRfc2544Results(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSizeIndex, RfcDisplayedResults rfcDisplayedResults)
        {
            IRFC2544BackToBackStatistic statObject = GetRfc2544BackToBackStatisticClone(flowDirection, frameSizeIndex);
            if (statObject != null)
            {
                IRFC2544BackToBackResult result = null;

                switch (rfcDisplayedResults)
                {
                    case RfcDisplayedResults.Minimum:
                        result = statObject.Minimum;
                        break;
                    case RfcDisplayedResults.Maximum:
                        result = statObject.Maximum;
                        break;
                    case RfcDisplayedResults.Average:
                        result = statObject.Average;
                        break;
                    case RfcDisplayedResults.Current:
                        result = statObject.Current;
                        break;
                }

                return result;
            }

            throw new NullReferenceException(String.Format("RFC2544BackToBackStatistic for flow {0} and  FrameSizeIndex {1} is null.", flowDirection, frameSizeIndex));
        }

        #endregion

        /// <summary>
        /// Casts the setter args to SetterArgs&lt;double&gt;, so the element must deliver a double
        /// or the cast throws. The value goes to the live configuration instance, not through the
        /// clone helper that the getters use.
        /// </summary>
        private void SetMaxBurstDuration(ISetterArgs setterArgs)
        {
            SetterArgs<double> args = (SetterArgs<double>)setterArgs;
            InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance.BurstDuration = args.Value;
        }


        /// <summary>
        /// Same pattern for accuracy with SetterArgs&lt;int&gt;, writing the live configuration's
        /// Accuracy.
        /// </summary>
        private void SetAccuracyFrames(ISetterArgs setterArgs)
        {
            SetterArgs<int> args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance.Accuracy = args.Value;
        }

        /// <summary>
        /// Writes the trial count to the live configuration; the args must be
        /// SetterArgs&lt;int&gt;.
        /// </summary>
        private void SetNumberOfTrials(ISetterArgs setterArgs)
        {
            SetterArgs<int> args = (SetterArgs<int>)setterArgs;
            InterfaceLoader.Rfc2544BackToBackTestConfigurationInstance.TrialCount = args.Value;
        }

        #endregion
    }
}
