/*
 * Diagnoses a fiber link measurement by comparing its detected elements, connector losses,
 * reflectances and test cord lengths against fixed and configured thresholds, then attaching link
 * reports that describe each problem. One instance wraps a single OlmMeasurement and a calibration
 * mode. CheckLink runs a fixed sequence: connectivity checks, launch/receive/loop cord checks,
 * per-element checks, link end and special-mode checks, and finally SetSolutions, which derives
 * follow-up reports from those already attached. Reports land on the element pair concerned in
 * normal mode and on the measurement's global report list during calibration, because
 * AddLinkReport routes by calibration. Most check methods first remove the report types they own,
 * so running them again replaces earlier findings instead of stacking them.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.LinkReports;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// The class holds the measurement and calibration mode as shared state. Every check method
    /// reads the measurement's link elements, results and test cord limits through that state and
    /// writes reports back into the same measurement.
    /// </summary>
    internal class OlmDiagnosis
    {
        /// <summary>
        /// Failure flags gathered for one connector or jumper. In every check in this class a
        /// severe flag is set only after its base flag has been set, so Fail tests only the two
        /// base flags.
        /// </summary>
        private struct ConnectionState
        {
            public bool lossFail;
            public bool reflectanceFail;
            public bool reflectanceSevereFail;
            public bool lossSevereFail;
            /// <summary>
            /// True when either loss or reflectance exceeded its ordinary threshold. The severe
            /// flags do not change this value.
            /// </summary>
            public bool Fail
            {
                get
                {
                    return lossFail | reflectanceFail;
                }
            }

            /// <summary>
            /// Merges two states field by field with OR. The calibration branch of
            /// CheckOtdrConnectivity uses it to fold every jumper's result into the OTDR
            /// connector's state.
            /// </summary>
            public static ConnectionState operator | (ConnectionState state1, ConnectionState state2)
            {
              ConnectionState state = new ConnectionState();
              state.lossFail = state1.lossFail | state2.lossFail;
              state.reflectanceFail = state1.reflectanceFail | state2.reflectanceFail;
              state.reflectanceSevereFail = state1.reflectanceSevereFail | state2.reflectanceSevereFail;
              state.lossSevereFail = state1.lossSevereFail | state2.lossSevereFail;
              return state;
            }
        }

        /// <summary>
        /// Selects the cord that GetJumperElement searches. ReceiveFiber allows only one jumper and
        /// does not attach ShortJumperDetected reports. LaunchFiber allows two jumpers and also
        /// stops at the link start even during calibration.
        /// </summary>
        internal enum TestCord
        { 
            None,
            LaunchFiber,
            ReceiveFiber,
            LoopFiber
        }

        /// <summary>
        /// None means an ordinary link test. Every other value means a test cord is being
        /// calibrated. This sends reports to the global list through AddLinkReport and also changes
        /// several thresholds and early exits.
        /// </summary>
        internal enum CalibrationType
        {
          None,
          LaunchFiber,
          ReceiveFiber,
          LoopFiber
        }
        
        /// <summary>
        /// Upper bound on the gap within which an element after a reference counts as a jumper.
        /// MaximumJumperZoneLength lowers it further to the launch fiber length.
        /// </summary>
        public const double maximumJumperAmbiguityLength = 11.0;
        /// <summary>
        /// Number of jumpers tolerated on the launch side. GetMaximumAllowedJumpers reduces it to
        /// one for the receive cord.
        /// </summary>
        private const int maximumAllowedJumpers = 2;
        /// <summary>
        /// In CheckWaterPeakAttenuation, a preceding fiber section shorter than this is still
        /// treated as a launch fiber.
        /// </summary>
        public const double maximumLaunchFiberLength = 5000.0;
        
        /// <summary>
        /// Smallest spacing accepted between a test cord's two connectors in
        /// CheckTestCordFreeLength. MPO measurements use the smaller value on the next line.
        /// </summary>
        private const double minimumTestCordFreeLength = 5.0;
        private const double minimumTestCordFreeLengthMPO = 3.0;
        /// <summary>
        /// Minimum lengths for each kind of test cord. A configured or measured cord shorter than
        /// its minimum fails the length checks.
        /// </summary>
        private const double minimumLaunchFiberLength = 8.5;
        private const double minimumReceiveFiberLength = 8.5;
        private const double minimumLoopFiberLength = 8.5;

        /// <summary>
        /// Reflectance thresholds in dB. A value above the good threshold raises a warning or
        /// failure, and a value above the strong threshold marks it severe. The multimode values
        /// are less strict than the single-mode ones.
        /// </summary>
        private const double goodReflectanceThresholdSM = -45.0;
        private const double goodReflectanceThresholdMM = -32.0;
        private const double strongReflectanceThresholdSM = -35.0;
        private const double strongReflectanceThresholdMM = -25.0;
        /// <summary>
        /// Besides its MPO use, this value is also the default single-mode reflectance threshold
        /// returned by GetOtdrConnectorReflectanceThreshold.
        /// </summary>
        private const double launchReflectanceThresholdMPO = -45.0;
        /// <summary>
        /// Loss above these values at the OTDR connector sets lossFail in CheckOtdrConnectorFail.
        /// </summary>
        private const double OtdrConnectorLossThresholdSM = 1.25;
        private const double OtdrConnectorLossThresholdMM = 1.25;
        /// <summary>
        /// Severe-loss thresholds. The first applies in normal tests and launch calibration, and
        /// the second in receive and loop calibration; see GetOtdrConnectorStrongLossThreshold.
        /// </summary>
        private const double OtdrConnectorLaunchCalibrationStrongLossThreshold = 5.0;
        private const double OtdrConnectorTestCordCalibrationStrongLossThreshold = 3.0;
        /// <summary>
        /// Loss above these values at a test cord connector sets lossFail in
        /// CheckTestCordConnectorFail and RiseDiagnosisForTestCordConnexion.
        /// </summary>
        private const double TestCordConnectorLossThresholdSM = 0.75;
        private const double TestCordConnectorLossThresholdMM = 0.75;
        private const double TestCordConnectorLossThresholdMPO = 1.0;
        /// <summary>
        /// Added to the multimode connector threshold when the module's fiber code differs from the
        /// measured fiber's code. It is also the minimum section loss for the water peak check.
        /// </summary>
        private const double TypicalDFiberToCFiberLoss = 1.5;
        private const double OtdrConnectorSubAdditionalLossThreshold = 0.50;
        
        // LinkLossMinReceiveLength[x][1] is minimum recommended receive length
        // based on LinkLossMinReceiveLength[x][0] maximum link loss measured for standard measurement
        //
        internal static readonly double[,] LinkLossMinReceiveLength = new double[,]
        { 
            { 3.0,  15.0},
            { 5.0,  40.0},
            {10.0, 350.0},
            {11.3, 500.0},
            {15.0, 1000.0}, // standard measurement max loss for 15.0dB
            {17.8,1200.0},
            {20.0,1700.0},
            {22.0,2200.0},
            {25.0,3000.0}
        }; 
        /// <summary>
        /// Any event loss below this negative value marks the element as a gainer in CheckGainer.
        /// </summary>
        public const double minGainerLossValue = -0.35;
        
        
        
        /// <summary>
        /// The measurement every check reads and writes. It must be non-null before the constructor
        /// finishes, because IsOntEnabled reads its custom elements.
        /// </summary>
        private OlmMeasurement olmMeasurement;
        /// <summary>
        /// Current calibration mode. It starts as None and callers set it through the Calibration
        /// property before running calibration checks.
        /// </summary>
        private CalibrationType calibration;
        /// <summary>
        /// When true, CheckLinkEnd does not report an untested end element even when no receive
        /// fiber is configured.
        /// </summary>
        private bool measurementModeWithoutReceive;

        public bool MeasurementModeWithoutReceive
        {
            get { return measurementModeWithoutReceive; }
            set { measurementModeWithoutReceive = value; }
        }

        /// <summary>
        /// The measurement is stored before IsOntEnabled runs, because that method reads the
        /// measurement's custom elements.
        /// </summary>
        public OlmDiagnosis(OlmMeasurement olmMeasurement)
        {
            this.olmMeasurement = olmMeasurement;
            calibration = CalibrationType.None;
            MeasurementModeWithoutReceive = IsOntEnabled();
        }
        
        #region Properties
        
        public OlmMeasurement OlmMeasurement
        {
            get { return olmMeasurement; }
            set { olmMeasurement = value; }
        }

        public CalibrationType Calibration
        {
            get { return calibration; }
            set { calibration = value; }
        }

        /// <summary>
        /// Starts from the ambiguity limit and, when a launch fiber length is configured, takes the
        /// smaller value. For example, an 8.0 launch fiber gives min(11.0, 8.0) = 8.0, while 0.0
        /// leaves 11.0.
        /// </summary>
        public double MaximumJumperZoneLength 
        {
            get
            {
                double maximumJumperZoneLength = maximumJumperAmbiguityLength;
                if(olmMeasurement.LaunchFiberLength > 0.0)
                    maximumJumperZoneLength = Math.Min(maximumJumperZoneLength, olmMeasurement.LaunchFiberLength);
                return maximumJumperZoneLength;
            }
        }
        
        /// <summary>
        /// The receive cord tolerates one jumper, and every other cord tolerates the class-wide
        /// limit of two.
        /// </summary>
        private int GetMaximumAllowedJumpers(TestCord testedCord)
        {
            int maximumAllowedJumpers = OlmDiagnosis.maximumAllowedJumpers;
            if(testedCord == TestCord.ReceiveFiber)
                maximumAllowedJumpers = 1;
            return maximumAllowedJumpers;
        }

        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Runs the full diagnosis on the measurement's own link elements, with no module
        /// information.
        /// </summary>
        public void CheckLink()
        {
            CheckLink(this.olmMeasurement.LinkElements);
        }
        
        public void CheckLink(LinkElementCollection linkElements)
        {
            CheckLink(linkElements, null);
        }

        /// <summary>
        /// The order matters. Connectivity runs first so that connector-failure reports are written
        /// even when the port is not connected, and the method stops there in that case.
        /// SetSolutions runs last because it derives InspectAndClean reports from the reports the
        /// earlier steps added.
        /// </summary>
        public void CheckLink(LinkElementCollection linkElements, Module7000DInformation moduleInfo)
        {
            CheckConnectivity(true);
            if(!IsOtdrPortConnected(olmMeasurement)) return;
            CheckLaunchAndReceiveFiber();
            CheckElements(linkElements);
            CheckLinkEnd();
            CheckSpecializedMode(moduleInfo);
            SetSolutions(linkElements);
            SetSolutions(olmMeasurement.LinkReports);
        }

        /// <summary>
        /// Applies loss limits specific to MPO, short-link close-events and PON last-mile
        /// measurements. Each applicable mode adds LinkLossToHigh reports at the link end element.
        /// </summary>
        private void CheckSpecializedMode(Module7000DInformation moduleInfo)
        {
            // Clears the previous run's reports of this type first, so a result that now passes no
            // longer carries one.
            RemoveLinkReport(typeof(LinkLossToHighForMeasurementTypeLinkReport));
            if (this.olmMeasurement.IsMPO)
            {
                LinkElementPair linkEnd = GetLinkEndElement();
                if (linkEnd.LinkElement != null)
                {
                    // MPO limit: any link result with loss above 3.0 + 0.25 = 3.25 dB adds the
                    // report to the link end and to the global list.
                    double tolerance = 0.25;
                    foreach (var linkResult in this.olmMeasurement.LinkResults)
                    {
                        // The report is added once per failing result. Repeated results rely on
                        // AddUnique in the add helpers.
                        if (linkResult.Loss > 3.0 + tolerance)
                        {
                            AddLinkReportToElement(linkEnd, new LinkLossToHighForMeasurementTypeLinkReport());
                            AddGlobalLinkReport(new LinkLossToHighForMeasurementTypeLinkReport());
                        }
                    }
                }
            }
            
            // Short-link close-events mode allows 8 dB of link loss, or 10 dB when the module's
            // power level is High or above.
            if (OlmAnalysis.IsShortLinkCloseEventsMeasurement(this.olmMeasurement))
            {
              LinkElementPair linkEnd = GetLinkEndElement();

              foreach (var linkResult in this.olmMeasurement.LinkResults)
              {
                  double maximumExpectedLoss = 8.0;

                  // When no module information was passed in, it is taken from the first
                  // single-pulse trace's unit A. Because the parameter itself is reassigned, the
                  // lookup happens only once across loop iterations.
                  if ((null == moduleInfo) && this.olmMeasurement.SinglePulseTraces.Count > 0)
                  {
                      moduleInfo = this.olmMeasurement.SinglePulseTraces[0].UnitA as Module7000DInformation;
                  }
                  if (null != moduleInfo && moduleInfo.PowerLevel >= PowerLevel.High)
                  {
                      maximumExpectedLoss = 10.0;
                  }

                  if (linkResult.Loss > maximumExpectedLoss)
                  {
                      // This mode adds the report only to the link end element, not to the global
                      // list. When the link end is missing, the null check in
                      // AddLinkReportToElement makes this a no-op.
                      OlmDiagnosis.AddLinkReportToElement(linkEnd, new LinkLossToHighForMeasurementTypeLinkReport());
                  }
              }
            }

            // PON last-mile limit is 2.5 dB per link result. The report records whether this is a
            // PON connect measurement.
            if (OlmAnalysis.IsPonLastMileMeasurement(OlmMeasurement))
            {
              LinkElementPair linkEnd = GetLinkEndElement();
              if (linkEnd.LinkElement != null)
              {
                  foreach (var linkResult in this.olmMeasurement.LinkResults)
                  {
                      if (linkResult.Loss > 2.5)
                      {
                          bool isConn = OlmAnalysis.IsPonConnectMeasurement(this.olmMeasurement);
                          AddLinkReportToElement(linkEnd, new LinkLossToHighForMeasurementTypeLinkReport(isConn));
                          AddGlobalLinkReport(new LinkLossToHighForMeasurementTypeLinkReport(isConn));
                      }
                  }
                  // An OTDR communication fault at the link end gets a PON fault report. Outside
                  // PON connect mode it also gets advice to use the standard mode.
                  if (linkEnd.LinkElement.Type == LinkElementType.OtdrComFault)
                  {
                      AddLinkReportToElement(linkEnd, new LastMilePonFaultLinkReport());
                      if (!OlmAnalysis.IsPonConnectMeasurement(olmMeasurement))
                      {
                          AddLinkReportToElement(linkEnd, new UseStandardModeLinkReport());
                      }
                  }
                  if (linkEnd.LinkElement.Type == LinkElementType.Macrobend)
                  {
                      AddLinkReportToElement(linkEnd, new LastMilePonMacrobendLinkReport());
                  }
              }
            }
        }

        /// <summary>
        /// Runs the OTDR port check and then the test cord check, and ignores both results. Callers
        /// that need the outcome use CheckCalibrationConnectivity.
        /// </summary>
        public void CheckConnectivity(bool finalAnalysis)
        {
            CheckOtdrConnectivity();
            CheckTestCordConnectivity(finalAnalysis);
        }
        
        /// <summary>
        /// Copies every sub-element report up to its parent element, so a group shows all of its
        /// members' findings.
        /// </summary>
        public static void UpdateGroupLinkReports(LinkElementCollection linkElements)
        {
            foreach (LinkElement linkElement in linkElements)
            {
                foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                {
                      foreach (LinkReport linkReport in subElement.LinkReports)
                        linkElement.LinkReports.AddUnique(linkReport);
                }
            }
        }

        /// <summary>
        /// The compound &amp;= still evaluates CheckTestCordConnectivity when the first check
        /// failed, so both sets of reports are always written. SetSolutions then derives follow-up
        /// reports from the global list only.
        /// </summary>
        public bool CheckCalibrationConnectivity()
        {
            bool result = CheckOtdrConnectivity();
            result &= CheckTestCordConnectivity(true);
            SetSolutions(this.olmMeasurement.LinkReports);
            return result;
        }
        #endregion
        #region CheckConnectivity

        /// <summary>
        /// Checks the OTDR connector, an optional MPO switch, the short jumpers and the launch free
        /// length. It returns false when there are no elements, no connector, no signal past the
        /// port, or a calibration failure. In normal mode it returns true even when problems were
        /// reported.
        /// </summary>
        private bool CheckOtdrConnectivity()
        {
            // Any calibration mode sends reports to the global list and changes which connector
            // failures count.
            bool isCalibration = calibration != CalibrationType.None;

            // Removes global reports from a previous pass before new ones can be added.
            RemoveLinkReport(typeof(OtdrConnectorFailLinkReport));
            RemoveLinkReport(typeof(ShortJumperDetectedLinkReport));
            RemoveLinkReport(typeof(OtdrConnectorWarningLinkReport));
            RemoveLinkReport(typeof(SwitchConnectionLinkReport));
            
            bool isLaunchFiber = this.olmMeasurement.LaunchFiberLength > 0.0;
            
            // Free length available on the launch side. On MPO it may shrink to the distance
            // between the switch and the link start.
            double freeLaunchLength = this.olmMeasurement.LaunchFiberLength;
            Module7000DInformation mi = this.olmMeasurement.UnitA as Module7000DInformation;

            // Only modules with several output ports get the extra advice to verify the selected
            // port.
            bool isMultiPortModule = (null != mi && mi.NumberOfOutputPorts > 1);

            LinkElementCollection linkElements = this.olmMeasurement.LinkElements;

            // An empty element list means nothing was detected past the port, so a global
            // connector failure is reported.
            if (linkElements.Count == 0)
            {
                AddGlobalLinkReport(new OtdrConnectorFailLinkReport(isMultiPortModule));
                return false;
            }

            LinkElementPair otdrConnector = GetOtdrConnectorElement();

            if (null == otdrConnector.LinkElement)
            {
                AddGlobalLinkReport(new OtdrConnectorFailLinkReport(isMultiPortModule));
                return false;
            }

            // Per-element reports owned by this check are cleared on the connector pair before the
            // new findings are added.
            RemoveLinkReport(otdrConnector, typeof(OtdrConnectorWarningLaunchFiberLinkReport));
            RemoveLinkReport(otdrConnector, typeof(OtdrConnectorWarningLinkReport));
            RemoveLinkReport(otdrConnector, typeof(OtdrConnectorFailLaunchFiberLinkReport));
            RemoveLinkReport(otdrConnector, typeof(OtdrConnectorFailLinkReport));
            RemoveLinkReport(otdrConnector, typeof(VerifySelectedPortLinkReport));
            RemoveLinkReport(otdrConnector, typeof(SwitchConnectionLinkReport));
            RemoveLinkReport(otdrConnector, typeof(SwitchConnectionWorsenLinkReport));
            
            // When no signal follows the port, the connector and its group are flagged and no
            // further check runs. Calibration reports go to the global list; otherwise the report
            // type depends on whether a launch fiber is configured.
            if (!IsOtdrPortConnected(this.olmMeasurement))
            {
                otdrConnector.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                otdrConnector.GroupElement.Status |= LinkElementStatus.OtdrConnectorFail;

                if (isCalibration)
                {
                    AddGlobalLinkReport(new OtdrConnectorFailLinkReport());
                    if (isMultiPortModule) AddGlobalLinkReport(new VerifySelectedPortLinkReport());
                    return false;
                }

                if (isLaunchFiber)
                {
                    AddLinkReport(otdrConnector, new OtdrConnectorFailLaunchFiberLinkReport());
                }
                else
                {
                    AddLinkReport(otdrConnector, new OtdrConnectorFailLinkReport());
                }

                if (isMultiPortModule) AddLinkReport(otdrConnector, new VerifySelectedPortLinkReport());

                return false;
            }
            
            // Loss and reflectance state of the OTDR connector itself. It is used later in both
            // normal and calibration diagnosis.
            ConnectionState state = CheckOtdrConnectorFail(otdrConnector);

            // The jumper search starts from the element that begins the launch cord. This is the
            // connector, or the switch on MPO measurements that have one.
            LinkElementPair firstElement = otdrConnector;
            if (this.olmMeasurement.IsMPO)
            {
                LinkElementPair switchPos = GetSwitchElement(this.olmMeasurement.LinkElements);
                LinkElementPair linkStart = GetLinkStartElement();
                if (null != switchPos.LinkElement)
                {
                    // Example: with the switch at 4.0 and the link start at 30.0, the free length
                    // becomes min(launch length, 26.0).
                    freeLaunchLength = Math.Min(freeLaunchLength, linkStart.LinkElement.Position - switchPos.LinkElement.Position);
                    firstElement = switchPos;
                    // A failing switch gets a plain connection report during launch calibration
                    // and a worsen report otherwise. Multi-port modules also get advice to verify
                    // the port.
                    if (CheckSwitch(switchPos, otdrConnector, linkStart).Fail)
                    {
                        if (this.calibration == CalibrationType.LaunchFiber)
                        {
                            AddLinkReport(switchPos, new SwitchConnectionLinkReport());
                        }
                        else
                        {
                            AddLinkReport(switchPos, new SwitchConnectionWorsenLinkReport());
                        }
                        if (isMultiPortModule) AddLinkReport(switchPos, new VerifySelectedPortLinkReport());
                    }
                }
            }

            // When a receive or loop cord is calibrated behind a launch fiber on a non-MPO
            // measurement, the method returns success before the jumper and free-length checks.
            if ((calibration == CalibrationType.ReceiveFiber || calibration == CalibrationType.LoopFiber) && this.olmMeasurement.LaunchFiberLength > 0.0 && !olmMeasurement.IsMPO)
            {
                return true;
            }


            LinkElementPair jumper;
            List<LinkElementPair> jumperElements;
            // Looks for short jumpers right after the first element. GetJumperElement also
            // attaches ShortJumperDetected reports to the jumpers it finds.
            jumper = GetJumperElement(firstElement.LinkElement, out jumperElements, TestCord.LaunchFiber);
            // During non-MPO calibration, any jumper adds a global report. Launch calibration
            // distinguishes one jumper from several; the other calibrations use one report for any
            // count.
            if (isCalibration && jumper.LinkElement != null && !olmMeasurement.IsMPO)
            {
                if (this.calibration == CalibrationType.LaunchFiber)
                {
                    if (jumperElements.Count > 1)
                    {
                        AddGlobalLinkReport(new ShortJumpersDetectedLaunchCalibrationLinkReport());
                    }
                    else
                    {
                        AddGlobalLinkReport(new ShortJumperDetectedLinkReport());
                    }
                }
                else
                {
                    AddGlobalLinkReport(new ShortJumpersDetectedTestCordCalibrationLinkReport());
                }
            }

            LinkElementPair testCordLastElement;
            // The launch cord normally ends at the link start. When a receive or loop cord is
            // calibrated without a launch fiber, the cord under test runs to the fiber end
            // instead.
            if (this.OlmMeasurement.LaunchFiberLength != 0.0 || (calibration != CalibrationType.ReceiveFiber && calibration != CalibrationType.LoopFiber))
            {
                testCordLastElement = GetLinkStartElement();
            }
            else
            {
                testCordLastElement = GetFiberEndElementPair();
            }

            // Free length is measured from the last jumper found, since the cord effectively
            // starts after it.
            if (jumper.LinkElement != null)
            {
                firstElement = jumper;
            }
            // A free-length failure means the two ends of the cord are closer than
            // CheckTestCordFreeLength allows.
            bool freeLengthFail = !CheckTestCordFreeLength(firstElement, testCordLastElement, freeLaunchLength);

            bool connected = true;

            // In normal mode each jumper is diagnosed on its own element. A jumper is told about
            // the free-length failure only when the jumper itself also failed.
            if (this.calibration == CalibrationType.None)
            {
                bool allJumperPortConnected = false;
                foreach (LinkElementPair jumperElement in jumperElements)
                {
                    ConnectionState jumperState = CheckOtdrConnectorFail(jumperElement);
                    RiseDiagnosisForOtdrConnection(jumperElement, jumperState, freeLengthFail && jumperState.Fail, testCordLastElement);
                    // Despite its name, this flag becomes true as soon as any jumper's state
                    // fails.
                    allJumperPortConnected |= jumperState.Fail;
                }

                // The OTDR connector is diagnosed when it fails itself, or when the free length
                // fails and no jumper has already carried a failure.
                if (state.Fail || (freeLengthFail && !allJumperPortConnected))
                {
                    RiseDiagnosisForOtdrConnection(otdrConnector, state, freeLengthFail, testCordLastElement);
                }
            }
            else // Calibration case
            {
                // In calibration the connector and all jumpers are judged together as one merged
                // state.
                foreach (LinkElementPair jumperElement in jumperElements)
                {
                    state |= CheckOtdrConnectorFail(jumperElement);
                }
                RiseCalibrationDiagnosisForOtdrConnection(state, freeLengthFail);
                // Receive and loop calibration ignore severe reflectance. Launch calibration also
                // fails on it, because there the connector reflectance is part of the cord being
                // qualified.
                if (this.calibration == CalibrationType.LoopFiber || this.calibration == CalibrationType.ReceiveFiber)
                {
                    connected = !freeLengthFail && !state.lossSevereFail;
                }
                else
                {
                    connected = !freeLengthFail && !state.reflectanceSevereFail && !state.lossSevereFail; 
                }
            }
            
            return connected;
        }

        /// <summary>
        /// Writes connector reports for one element pair in normal mode. Without a launch fiber,
        /// loss and reflectance are reported directly. With a launch fiber, a free-length failure
        /// replaces any reflectance report with a cord-length report.
        /// </summary>
        private void RiseDiagnosisForOtdrConnection(LinkElementPair connectorElement, ConnectionState connectorState,
            bool freeLengthFail, LinkElementPair testCordLastElement)
        {
            // Clears every report type this method can add, so a rerun reflects only the current
            // state.
            RemoveLinkReport(connectorElement, typeof(OtdrConnectorLossFailLinkReport));
            RemoveLinkReport(connectorElement, typeof(OtdrConnectorReflectanceFailLinkReport));
            RemoveLinkReport(connectorElement, typeof(OtdrConnectorReflectanceWarningLinkReport));
            RemoveLinkReport(connectorElement, typeof(OtdrConnectorLossFailLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordTooShortForReflectanceLinkReport));
            RemoveLinkReport(connectorElement, typeof(LaunchFiberTooShortLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordFirstConnectorReflectanceFailLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordFirstConnectorReflectanceWarningLinkReport));   

            if (this.olmMeasurement.LaunchFiberLength == 0.0)
            {
                if (connectorState.lossFail)
                {
                    AddLinkReport(connectorElement, new OtdrConnectorLossFailLinkReport());
                }
                if (connectorState.reflectanceFail)
                {
                    if (connectorState.reflectanceSevereFail)
                    {
                        AddLinkReport(connectorElement, new OtdrConnectorReflectanceFailLinkReport());
                    }
                    else
                    {
                        AddLinkReport(connectorElement, new OtdrConnectorReflectanceWarningLinkReport());
                    }
                }
            }
            else
            {
                if (connectorState.lossFail)
                {
                    AddLinkReport(connectorElement, new OtdrConnectorLossFailLinkReport());
                }

                // With a launch fiber and a failing free length, high reflectance is blamed on the
                // short cord. Otherwise a launch-too-short report is placed on the cord's last
                // element, or on the connector when that element is missing.
                if (freeLengthFail)
                {
                    if (connectorState.reflectanceFail)
                    {
                        AddLinkReport(connectorElement, new TestCordTooShortForReflectanceLinkReport());
                    }
                    else
                    {
                        LinkElementPair rl = testCordLastElement;
                        if (rl.LinkElement == null)
                        {
                            rl = connectorElement;
                        }
                        AddLinkReport(rl, new LaunchFiberTooShortLinkReport(this.olmMeasurement.TestCordLengthLimits.MinimumLaunch));
                    }
                }
                else
                {
                    // When the free length passes, reflectance is reported against the cord's
                    // first connector. It is a failure or a warning depending on the severe flag.
                    if (connectorState.reflectanceFail)
                    {
                        if (connectorState.reflectanceSevereFail)
                        {
                            AddLinkReport(connectorElement, new TestCordFirstConnectorReflectanceFailLinkReport());
                        }
                        else
                        {
                            AddLinkReport(connectorElement, new TestCordFirstConnectorReflectanceWarningLinkReport());
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Calibration version of the connector diagnosis. It writes global reports only, using the
        /// merged state of the connector and its jumpers.
        /// </summary>
        private void RiseCalibrationDiagnosisForOtdrConnection(ConnectionState connectorState, bool freeLengthFail)
        {
            // On MPO, any failure while calibrating a receive or loop cord adds a global report
            // that the switch connection worsened.
            if (this.OlmMeasurement.IsMPO)
            {
                if (connectorState.Fail || freeLengthFail)
                {
                    if (this.calibration == CalibrationType.LoopFiber || this.calibration == CalibrationType.ReceiveFiber)
                    {
                        AddGlobalLinkReport(new SwitchConnectionWorsenLinkReport());
                    }
                }
            }
            // A severe loss asks for inspection; a non-severe loss gives a warning.
            if (connectorState.lossFail)
            {
                if (connectorState.lossSevereFail)
                {
                    AddGlobalLinkReport(new InspectAndCleanLinkReport());
                }
                else
                {
                    AddGlobalLinkReport(new OtdrConnectorLossWarningLinkReport());
                }
            }
            // A short free length with high reflectance gets the reflectance-specific report.
            // Without high reflectance, receive and loop calibration report a short test cord and
            // launch calibration reports a short launch fiber.
            if (freeLengthFail)
            {
                if (connectorState.reflectanceFail)
                {
                    AddGlobalLinkReport(new TestCordTooShortForReflectanceLinkReport());
                }
                else
                {
                    if (this.calibration == CalibrationType.ReceiveFiber ||
                        this.calibration == CalibrationType.LoopFiber)
                    {
                        AddGlobalLinkReport(new TestCordTooShortLinkReport());
                    }
                    else
                    {
                        AddGlobalLinkReport(
                          new LaunchFiberTooShortLinkReport(this.olmMeasurement.TestCordLengthLimits.MinimumLaunch));
                    }
                }
            }
            else
            {
                if (connectorState.reflectanceFail)
                {
                    if (connectorState.reflectanceSevereFail)
                    {
                        AddGlobalLinkReport(new TestCordFirstConnectorReflectanceFailLinkReport());
                    }
                    else
                    {
                        AddGlobalLinkReport(new TestCordFirstConnectorReflectanceWarningLinkReport());
                    }
                }
            }
        }

        /// <summary>
        /// Checks the connectors and lengths of the launch, loop and receive cords. Launch
        /// calibration and an unconnected port return true at once, because this check has nothing
        /// to judge in those cases.
        /// </summary>
        private bool CheckTestCordConnectivity(bool finalAnalysis)
        {
            if(calibration == CalibrationType.LaunchFiber)
                return true;
            if(!IsOtdrPortConnected(olmMeasurement))
                return true;
            bool connected = true;

            bool isLaunchFiber = this.olmMeasurement.LaunchFiberLength > 0.0;
            if (!isLaunchFiber)
            {
                // Even without a configured launch length, a link start that is not the OTDR
                // connector shows that a launch cord is present.
                isLaunchFiber = !OlmAnalysis.IsOtdrConnector(GetLinkStartElement().LinkElement);
            }
            Module7000DInformation mi = this.olmMeasurement.UnitA as Module7000DInformation;
            bool isMultiPortModule = (null != mi && mi.NumberOfOutputPorts > 1);

            LinkElementCollection linkElements = this.olmMeasurement.LinkElements;

            // In normal mode the link start connector is checked first. Its old reports are
            // removed whenever the element exists.
            if (this.calibration == CalibrationType.None)
            {
                LinkElementPair linkStartElement = GetLinkStartElement();
                if (isLaunchFiber)
                {
                    if (linkStartElement.LinkElement != null)
                    {
                        RemoveLinkReport(linkStartElement, typeof(LaunchFiberLinkConnectionLinkReport));
                        RemoveLinkReport(linkStartElement, typeof(TestCordConnectorLossLinkReport));
                        RemoveLinkReport(linkStartElement, typeof(TestCordLastConnectorReflectanceLinkReport));
                    }
                    if (linkStartElement.GroupElement != null)
                    {
                        // Connection between the OTDR and the first element of the launch fiber
                        bool noLossMeasured = true;
                        // Stays true only when every event's loss is NaN, and also when the group
                        // has no events.
                        foreach (OlmPhysicalEvent physicalEvent in linkStartElement.GroupElement.PhysicalEvents)
                        {
                            noLossMeasured &= Double.IsNaN(physicalEvent.PhysicalEvent.Loss);
                        }

                        // If the link start is also the link end, none of its losses were
                        // measured, and it is not a splitter, the launch cord seems to connect to
                        // nothing. Otherwise its loss and reflectance are checked against the test
                        // cord thresholds.
                        if ((noLossMeasured && ((linkStartElement.LinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))) && !OlmAnalysis.IsSplitterType(linkStartElement.GroupElement)) 
                        {
                            AddLinkReport(linkStartElement, new LaunchFiberLinkConnectionLinkReport());
                        }
                        else
                        {
                            ConnectionState state = CheckTestCordConnectorFail(linkStartElement);
                            // Gainers are excluded from the loss report because their measured
                            // loss is negative.
                            if (state.lossFail && linkStartElement.GroupElement.Type != LinkElementType.Gainer)
                            {
                                AddLinkReport(linkStartElement, new TestCordConnectorLossLinkReport());
                            }
                            if (state.reflectanceFail)
                            {
                                AddLinkReport(linkStartElement, new TestCordLastConnectorReflectanceLinkReport());
                            }
                        }
                    }
                }
            }
            
            // Loop cord checks run only in the final normal-mode analysis. The non-short-circuit &
            // gives the same result here as && would.
            if(calibration == CalibrationType.None & finalAnalysis)
            {
                LinkElementPair loopStartElement = GetElementByStatus(LinkElementStatus.LoopStart);
                LinkElementPair loopEndElement = GetElementByStatus(LinkElementStatus.EndOfFiber);    // loop and start and end are needed for calculation

                if(loopStartElement.LinkElement != null && loopEndElement.LinkElement != null)
                {
            
                    // these lengths are computed based on fibers ends, no considering free lengths (i.e. fiber between connector and fiber end)
                    double fiberLength = 0.0;
                    
                    
                    double minimumRecommendedLoopLength = GetMinimumRecommendedLoopLength();

                    fiberLength = loopEndElement.LinkElement.Position - loopStartElement.LinkElement.Position;
                    
                    // The loop start is checked against the element that follows it. The loop
                    // fails when the connectors are too close or the loop fiber is shorter than
                    // 8.5.
                    LinkElementPair lastLoopElement = loopStartElement.GetNextElement(this.olmMeasurement.LinkElements);
                    bool loopFail = false;
                    // With no loop length configured, or no following element, loopFail stays
                    // false.
                    if((null != lastLoopElement.LinkElement) && (0.0 != this.OlmMeasurement.LoopLength))
                    {
                        // Calibration is None on this path, so the free-length minimum is the
                        // plain 5.0 (3.0 on MPO) with no 10% rule.
                        loopFail = !CheckTestCordFreeLength(loopStartElement, lastLoopElement, this.OlmMeasurement.LoopLength) || fiberLength < minimumLoopFiberLength;
                    }

                    connected &= RiseDiagnosisForTestCordConnexion(loopStartElement, loopFail, this.olmMeasurement.LoopLength, minimumRecommendedLoopLength);

                    // The loop end is checked the same way against the element just before it.
                    // Both results must pass for connected to stay true.
                    LinkElementPair linkLastElement = loopEndElement.GetPreviousElement(this.olmMeasurement.LinkElements);
                    loopFail = false;
                    if ((null != linkLastElement.LinkElement) && (0.0 != this.OlmMeasurement.LoopLength))
                    {
                        loopFail = !CheckTestCordFreeLength(linkLastElement, loopEndElement, this.OlmMeasurement.LoopLength) || fiberLength < minimumLoopFiberLength;
                    }
                    connected &= RiseDiagnosisForTestCordConnexion(loopEndElement, loopFail, this.olmMeasurement.LoopLength, minimumRecommendedLoopLength);
                }
            }
         
            // When a receive or loop cord is calibrated behind a launch, its start (link end or
            // link start) is measured against the fiber end.
            if(isLaunchFiber)
            {
                if ((calibration == CalibrationType.LoopFiber) || (calibration == CalibrationType.ReceiveFiber))
                {
                    LinkElementPair rl;
                    if (calibration == CalibrationType.ReceiveFiber)
                    {
                        rl = GetLinkEndElement();
                    }
                    else
                    {
                        rl = GetLinkStartElement();
                    }
                    LinkElementPair fl = GetFiberEndElementPair();
                    // Without a fiber end the cord length cannot be measured, so calibration
                    // fails.
                    if (fl.LinkElement == null)
                    {
                        return false;
                    }
                    // Example: a link end at 20.0 and a fiber end at 520.0 give a 500.0 cord,
                    // which passes the 8.5 minimum.
                    double RLFiberLength = fl.LinkElement.Position - rl.LinkElement.Position;
                    bool RLfail = (!CheckTestCordFreeLength(rl, fl, this.OlmMeasurement.EffectiveReceiveFiberLength) ||
                                   RLFiberLength < minimumReceiveFiberLength);
                    double minimumRecommendedReceiveCordLength = GetMinimumRecommendedReceiveCordLength();


                    bool RLdiagnosisConnected = RiseDiagnosisForTestCordConnexion(rl, RLfail, RLFiberLength,
                                                    minimumRecommendedReceiveCordLength);
                    // MPO calibration accepts the cord on length alone. Other calibrations also
                    // require the connector diagnosis to pass.
                    if (olmMeasurement.IsMPO)
                    {
                        connected &= !RLfail;
                    }
                    else
                    {
                        connected &= RLdiagnosisConnected;
                    }
                }
            }
            
            // This returns early in calibration when no launch cord is seen, skipping the
            // normal-mode receive check that follows.
            if(!isLaunchFiber && calibration != CalibrationType.None && !((calibration == CalibrationType.ReceiveFiber) && isLaunchFiber == true))
            {
                return connected;
            }
            
            LinkElementPair receiveEndElement = GetLinkEndElement();

            // Checks the receive cord in the final normal-mode analysis. It needs a configured
            // receive length and a link end element, and returns false when there is no fiber end.
            if(this.olmMeasurement.EffectiveReceiveFiberLength > 0.0 && (null != receiveEndElement.LinkElement) && calibration == CalibrationType.None  && finalAnalysis)
            {
                LinkElementPair fl = GetFiberEndElementPair();
                
                if(fl.LinkElement == null)
                {
                    return false;
                }
                // these lengths are computed based on fibers ends, no considering free lengths (i.e. fiber between connector and fiber end)
                double receiveFiberLength = 0.0;
                                
                double minimumRecommendedReceiveCordLength = GetMinimumRecommendedReceiveCordLength();

                // Cord length runs from the link end to the fiber end. It fails below 8.5, or when
                // CheckTestCordFreeLength rejects the connector spacing.
                receiveFiberLength = fl.LinkElement.Position - receiveEndElement.LinkElement.Position;
                
                bool receiveFiberFail = (!CheckTestCordFreeLength(receiveEndElement, fl, this.OlmMeasurement.EffectiveReceiveFiberLength) || receiveFiberLength < minimumReceiveFiberLength);
                
                connected &= RiseDiagnosisForTestCordConnexion(receiveEndElement, receiveFiberFail, this.olmMeasurement.EffectiveReceiveFiberLength, minimumRecommendedReceiveCordLength);
            }
            
            return connected;
        }
        
        /// <summary>
        /// Reports on one test cord connector from its worst loss and reflectance and a length
        /// verdict. It returns false on excess loss, a failed length, or a launch-calibration cord
        /// that is not connected.
        /// </summary>
        private bool RiseDiagnosisForTestCordConnexion(
                                LinkElementPair connectorElement, bool lengthIsFail, 
                                double testCordLength, double minimumRecommandedLength)
        {
            bool connected = true;
            RemoveLinkReport(connectorElement, typeof(TestCordFirstConnectorReflectanceFailLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordFirstConnectorReflectanceWarningLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordConnectorLossLinkReport));
            RemoveLinkReport(connectorElement, typeof(RecommendTestCordLengthLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordLastConnectorReflectanceLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordTooShortPossibleLossLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordTooShortForReflectanceLinkReport));
            RemoveLinkReport(connectorElement, typeof(TestCordTooShortLinkReport));

            // Worst values are the maxima of loss and reflectance over the element's
            // per-wavelength events.
            PhysicalEvent worstEvent = GetConnectorWorstMeasurement(connectorElement);
            // True when a receive or loop cord is being calibrated with a launch fiber in front of
            // it.
            bool isLaunchCalibration = this.OlmMeasurement.LaunchFiberLength > 0.0 &&
                                       (calibration == CalibrationType.ReceiveFiber ||
                                        Calibration == CalibrationType.LoopFiber);

            if (isLaunchCalibration)
            {
                // In that case a cord shorter than 0.5 counts as not connected, and the method
                // stops before any other report.
                if (testCordLength < 0.5)
                {
                    AddGlobalLinkReport(new TestCordNotConnectedLinkReport());
                    return false;
                }
            }
            
            bool lossPassed = true;
            bool reflectancePassed = true;
            
            // The MPO link end in normal mode gets neither loss nor reflectance judgment here.
            if (this.OlmMeasurement.IsMPO && (calibration == CalibrationType.None) && ((connectorElement.LinkElement.Status & LinkElementStatus.LinkEnd) != 0))
            {
                lossPassed = false;
                reflectancePassed = false;
            }
            
            // A gainer's negative loss is meaningless against a positive threshold, so its loss is
            // skipped.
            if (connectorElement.GroupElement.Type == LinkElementType.Gainer)
            {
                lossPassed = false;
            }

            if (lossPassed)
            {
                // Splitters are exempt because their loss is expected to be high. The threshold
                // depends on fiber type and, on MPO, on the reference cord's recorded loss.
                double lossThreshold = GetTestCordConnectorLossThreshold(connectorElement.LinkElement);
                if (worstEvent.Loss > lossThreshold && !OlmAnalysis.IsSplitterType(connectorElement.LinkElement))
                {
                    if (isLaunchCalibration)
                    {
                        AddGlobalLinkReport(new TestCordLossCalibrationFailLinkReport(lossThreshold));
                    }
                    else
                    {
                        // In normal mode, the link start or end gets a connector loss report; any
                        // other element gets InspectAndClean. In calibration, AddLinkReport sends
                        // either report to the global list.
                        if (calibration == CalibrationType.None && ((connectorElement.LinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) != 0))
                            AddLinkReport(connectorElement, new TestCordConnectorLossLinkReport());
                        else
                            AddLinkReport(connectorElement, new InspectAndCleanLinkReport());
                    }
                    connected = false;
                }
            }

            // Reflectance is judged only when the length passed, because a short cord gets its own
            // reflectance reports below.
            if (reflectancePassed && !lengthIsFail)
            {
                if (worstEvent.Reflectance > GetConnectorGoodReflectanceThreshold())
                {
                    // In normal mode the link start is skipped here, since
                    // CheckTestCordConnectivity already reported its reflectance.
                    if (((connectorElement.LinkElement.Status & LinkElementStatus.LinkStart) == 0) || (calibration != CalibrationType.None))
                    {
                        // During launch calibration, reflectance above the strong threshold fails.
                        // A loop start or link end fails above the strong threshold and warns
                        // below it. Any other element gets the last-connector report.
                        if (isLaunchCalibration && worstEvent.Reflectance > GetOtdrConnectorStrongReflectanceThreshold())
                        {
                            AddLinkReport(connectorElement, new TestCordFirstConnectorReflectanceFailLinkReport());
                        }
                        else if ((connectorElement.LinkElement.Status & (LinkElementStatus.LoopStart | LinkElementStatus.LinkEnd)) != 0)
                        {
                            if (worstEvent.Reflectance > GetOtdrConnectorStrongReflectanceThreshold())
                            {
                                AddLinkReport(connectorElement, new TestCordFirstConnectorReflectanceFailLinkReport());
                            }
                            else
                            {
                                AddLinkReport(connectorElement, new TestCordFirstConnectorReflectanceWarningLinkReport());
                            }
                        }
                        else
                        {
                            AddLinkReport(connectorElement, new TestCordLastConnectorReflectanceLinkReport());
                        }
                    }
                }
            }

            // A failed length always makes the connection fail. The reports then depend on whether
            // the cord meets the recommended length and on its reflectance.
            if (lengthIsFail)
            {
                connected = false;
                
                double minimumRecommendedReceiveCordLength = minimumRecommandedLength;
                
                // A cord longer than the recommended length but still failing means the
                // free length is too short, not the cord. Example: a 600 m cord where 500 m is
                // recommended still fails if its connectors are less than 5 m apart.
                if(testCordLength > minimumRecommendedReceiveCordLength)
                {
                    // If the worst reflectance is NaN, neither comparison holds, so no report is
                    // added in this branch.
                    if(worstEvent.Reflectance <= GetConnectorGoodReflectanceThreshold())
                    {
                        AddLinkReport(connectorElement, new TestCordTooShortLinkReport());
                        AddLinkReport(connectorElement, new TestCordTooShortPossibleLossLinkReport());
                    }
                    else if(worstEvent.Reflectance > GetConnectorGoodReflectanceThreshold())
                    {
                        AddLinkReport(connectorElement, new TestCordTooShortLinkReport());
                        if ((connectorElement.LinkElement.Status & (LinkElementStatus.LoopStart | LinkElementStatus.LinkEnd)) != 0)
                        {
                            AddLinkReport(connectorElement, new TestCordTooShortForReflectanceLinkReport());
                        }
                    }
                }
                else
                {
                    // For a cord shorter than recommended, high reflectance gets a too-short
                    // report in normal mode. A loop start, link end or any calibration also gets
                    // the reflectance-specific report.
                    if(worstEvent.Reflectance > GetConnectorGoodReflectanceThreshold())
                    {
                        if(calibration == CalibrationType.None)
                        {
                            AddLinkReport(connectorElement, new TestCordTooShortLinkReport());
                        }
                        
                        if(((connectorElement.LinkElement.Status & (LinkElementStatus.LoopStart | LinkElementStatus.LinkEnd)) != 0) 
                            || calibration != CalibrationType.None)
                        {
                            AddLinkReport(connectorElement, new TestCordTooShortForReflectanceLinkReport());
                        }
                    }
                    else
                    {
                        // Low or NaN reflectance adds a too-short report plus the recommended
                        // length. The second argument marks the calibration variant of the
                        // recommendation.
                        AddLinkReport(connectorElement, new TestCordTooShortLinkReport());

                        if (calibration == CalibrationType.None)
                        {
                            AddLinkReport(connectorElement, new RecommendTestCordLengthLinkReport(minimumRecommendedReceiveCordLength));
                        }
                        else
                        {
                            AddLinkReport(connectorElement, new RecommendTestCordLengthLinkReport(minimumRecommendedReceiveCordLength, true));
                        }
                    }
                }
            }
            return connected;
        }

        /// <summary>
        /// Derives follow-up reports for every element and every sub-element, one report list at a
        /// time.
        /// </summary>
        public static void SetSolutions(LinkElementCollection linkElements)
        {
            foreach(LinkElement linkElement in linkElements)
            {
                SetSolutions(linkElement);
                foreach(SubLinkElement subElement in linkElement.SubLinkElements)
                {
                    SetSolutions(subElement);
                }
            }
        }

        private static void SetSolutions(BaseLinkElement linkElement)
        {
           SetSolutions(linkElement.LinkReports);
        }        

        /// <summary>
        /// Each Error-type report of the listed connector and cord kinds adds an InspectAndClean
        /// report at the same position. The list is then sorted by ThresholdsValidator.
        /// </summary>
        private static void SetSolutions(LinkReportCollection linkReports)
        {
            // The count is read before the loop, so reports added during the loop are not examined
            // again.
            int len = linkReports.Count;

            for (int i = 0; i < len; i++ )
            {
                LinkReport report = linkReports[i];
                if (report.Type == LinkReportType.Error)
                {
                    if (typeof(OtdrConnectorLossFailLinkReport).IsInstanceOfType(report) ||
                        typeof(OtdrConnectorLossWarningLinkReport).IsInstanceOfType(report) ||
                        typeof(OtdrConnectorReflectanceWarningLinkReport).IsInstanceOfType(report) ||
                        typeof(OtdrConnectorReflectanceFailLinkReport).IsInstanceOfType(report) ||
                        typeof(LaunchFiberLinkConnectionLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordConnectorLossLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordFirstConnectorReflectanceWarningLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordFirstConnectorReflectanceFailLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordLastConnectorReflectanceLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordLossCalibrationFailLinkReport).IsInstanceOfType(report) ||
                        typeof(TestCordTooShortForReflectanceLinkReport).IsInstanceOfType(report) ||
                        typeof(SwitchConnectionLinkReport).IsInstanceOfType(report) ||
                        typeof(SwitchConnectionWorsenLinkReport).IsInstanceOfType(report))
                    {
                        LinkReport newLinkReport = new InspectAndCleanLinkReport();
                        newLinkReport.Position = report.Position;
                        linkReports.AddUnique(newLinkReport);
                    }
                }
            }

            ThresholdsValidator.SortDiagnosis(linkReports);
        }

        /// <summary>
        /// Removes the report type from both members of the pair. Both members are dereferenced, so
        /// the pair must have non-null element and group.
        /// </summary>
        private void RemoveLinkReport(LinkElementPair element, Type linkReportType)
        {
            element.LinkElement.LinkReports.RemoveLinkReport(linkReportType);

            element.GroupElement.LinkReports.RemoveLinkReport(linkReportType);
        }

        private void RemoveLinkReport(Type linkReportType)
        {
            this.olmMeasurement.LinkReports.RemoveLinkReport(linkReportType);
        }

        /// <summary>
        /// Judges the OTDR connector, or a jumper, against OTDR connector thresholds. It sets the
        /// OtdrConnectorFail status bit on failing elements and returns which limits were exceeded.
        /// </summary>
        private ConnectionState CheckOtdrConnectorFail(LinkElementPair element)
        {
            ConnectionState state = new ConnectionState();
            state.reflectanceFail = false;
            state.lossFail = false;
            state.lossSevereFail = false;
            state.reflectanceSevereFail = false;
            bool authorizeHighLoss = true;

            //reset the otdr connector fail status bit.
            element.GroupElement.Status &= ~LinkElementStatus.OtdrConnectorFail;
            element.LinkElement.Status &= ~LinkElementStatus.OtdrConnectorFail;

            // Accept high otdr loss if there is only one group element. (no link)
            bool OutOfgroupOnly = (2 == element.GroupElement.SubLinkElements.Count) && (1 == this.olmMeasurement.LinkElements.Count);

            //Check if the otdr connector is a multi port splitter
            if (OlmAnalysis.IsSplitterType(element.GroupElement) && !OutOfgroupOnly)
                    authorizeHighLoss = false;
            foreach (SubLinkElement sle in element.GroupElement.SubLinkElements)
            {
                if (OlmAnalysis.IsSplitterType(sle) && !OutOfgroupOnly)
                    authorizeHighLoss = false;
            }

            if (authorizeHighLoss)
            {
                bool isLaunchLevel = OlmAnalysis.IsOtdrConnector(element.LinkElement);
                double threshold = GetOtdrConnectorLossThreshold(isLaunchLevel);
                foreach (OlmPhysicalEvent physicalEvent in element.LinkElement.PhysicalEvents)
                {
                    double connLoss = physicalEvent.PhysicalEvent.Loss;
                    // When the event carries a detection trace, the expected injection offset is
                    // added to the raw loss before comparison.
                    MultiPulseEventAttribute mpa = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (null != mpa && null != mpa.DetectionTrace)
                    {
                        connLoss += mpa.DetectionTrace.AcquisitionDataAtInjection.ExpectedInjectionOffset;
                    }
                    if (!Double.IsNaN(connLoss) && connLoss > threshold)
                    {
                        element.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                        element.GroupElement.Status |= LinkElementStatus.OtdrConnectorFail;
                        state.lossFail = true;

                        if (connLoss > GetOtdrConnectorStrongLossThreshold(isLaunchLevel))
                        {
                            state.lossSevereFail = true;
                        }
                    }

                    // For a group without overflow, the group loss at the same wavelength is also
                    // checked. A NaN group loss counts as a failure but can never be severe.
                    if (element.IsGroup && 0 == (element.GroupElement.Status & LinkElementStatus.Overflow))
                    {
                        OlmPhysicalEvent groupEvent = element.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                        if (groupEvent != null)
                        {
                            double groupLoss = groupEvent.PhysicalEvent.Loss;

                            // Each sub-element beyond the first adds 0.5 dB. Example: three
                            // sub-elements with a 1.25 threshold give 1.25 + 0.5 × 2 = 2.25.
                            double groupThreshold = threshold + 0.5* (element.GroupElement.SubLinkElements.Count - 1);
                            double groupStrongThreshold =
                                GetOtdrConnectorStrongLossThreshold(isLaunchLevel) + 0.5* (element.GroupElement.SubLinkElements.Count - 1);
                            // handling of switch case for which the switch loss is authorized instead of the typical 0.5dB group allowance
                            bool switchCase = false;
                            foreach (SubLinkElement subLinkElement in element.GroupElement.SubLinkElements)
                            {
                                if (subLinkElement.Type == LinkElementType.Switch)
                                {
                                    switchCase = true;
                                }
                            }

                            // When the group holds a switch, the switch's loss allowance replaces
                            // one 0.5 dB share in both thresholds.
                            if (switchCase)
                            {
                                groupThreshold -= 0.5;
                                groupThreshold += GetSwitchLossThreshold(physicalEvent.Wavelength);
                                groupStrongThreshold -= 0.5;
                                groupStrongThreshold += GetSwitchLossThreshold(physicalEvent.Wavelength);
                            }

                            if (Double.IsNaN(groupLoss) || groupLoss > groupThreshold)
                            {
                                element.GroupElement.Status |= LinkElementStatus.OtdrConnectorFail;
                                state.lossFail = true;

                                if (groupLoss > groupStrongThreshold)
                                {
                                    state.lossSevereFail = true;
                                }
                            }
                        }
                    }
                    else if (!element.IsGroup && Double.IsNaN(connLoss))
                    {
                        element.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    }
                }
            }

            // Reflectance is checked even when loss checking was disabled for splitters.
            double reflectanceThreshold = GetOtdrConnectorReflectanceThreshold();
            foreach(OlmPhysicalEvent physicalEvent in element.LinkElement.PhysicalEvents)
            {
                double reflectance = physicalEvent.PhysicalEvent.Reflectance;
                if(reflectance > reflectanceThreshold)
                {
                    element.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    element.GroupElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    state.reflectanceFail = true;
                    
                    if(reflectance > GetOtdrConnectorStrongReflectanceThreshold())
                    {
                        state.reflectanceSevereFail = true;
                    }
                }
            }

            return state;
        }
        
        /// <summary>
        /// Judges a test cord connector. Switches are exempt from loss as well as splitters.
        /// Element loss uses the test cord threshold, and group loss uses the OTDR connector
        /// thresholds plus 0.5 dB per extra sub-element.
        /// </summary>
        private ConnectionState CheckTestCordConnectorFail(LinkElementPair element)
        {
            ConnectionState state = new ConnectionState();
            state.reflectanceSevereFail = false;
            state.reflectanceFail = false;
            bool authorizeHighLoss = true;

            if (OlmAnalysis.IsSplitterType(element.GroupElement))
                authorizeHighLoss = false;
            
            if (element.GroupElement.Type == LinkElementType.Switch) 
              authorizeHighLoss = false;
            
            foreach (SubLinkElement sle in element.GroupElement.SubLinkElements)
            {
                if (OlmAnalysis.IsSplitterType(sle) || (sle.Type == LinkElementType.Switch))
                    authorizeHighLoss = false;
            }
                                
            if (authorizeHighLoss)
            {
                foreach(OlmPhysicalEvent physicalEvent in element.LinkElement.PhysicalEvents)
                {
                    // The launch-level flag comes from each event's status rather than from the
                    // element type, and it chooses the multimode adjustment for that wavelength.
                    bool isLaunchLevel = (physicalEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
                    
                    double threshold = GetTestCordConnectorLossThreshold(element.LinkElement);
                    double connLoss = physicalEvent.PhysicalEvent.Loss;
                    if(!Double.IsNaN(connLoss) && connLoss > threshold)
                    {
                        state.lossFail = true;
                        if (connLoss > GetOtdrConnectorStrongLossThreshold(isLaunchLevel))
                        {
                            state.lossSevereFail = true;
                        }
                    }
                    
                    if(element.IsGroup)
                    {
                        OlmPhysicalEvent groupEvent = element.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                        if(groupEvent != null)
                        {
                            double groupLoss = groupEvent.PhysicalEvent.Loss;
                            
                            double groupThreshold = GetOtdrConnectorLossThreshold(isLaunchLevel) + 0.5 * (element.GroupElement.SubLinkElements.Count - 1);
                            double groupStrongThreshold = GetOtdrConnectorStrongLossThreshold(isLaunchLevel) + 0.5 * (element.GroupElement.SubLinkElements.Count - 1);
                            
                            if(Double.IsNaN(groupLoss) || groupLoss > groupThreshold)
                            {
                                element.GroupElement.Status |= LinkElementStatus.OtdrConnectorFail;
                                state.lossFail = true;

                                if(groupLoss > groupStrongThreshold)
                                {
                                    state.lossSevereFail = true;
                                }
                            }
                        }
                    }
                }
            }
            
            // Reflectance uses only the good threshold, so reflectanceSevereFail stays false for
            // test cord connectors.
            foreach(OlmPhysicalEvent physicalEvent in element.LinkElement.PhysicalEvents)
            {
                double reflectance = physicalEvent.PhysicalEvent.Reflectance;
                if(reflectance > GetConnectorGoodReflectanceThreshold())
                {
                    state.reflectanceFail = true;
                }
            }
            
            return state;
        }

        /// <summary>
        /// Checks an MPO switch per wavelength. Loss is checked three ways: the level drop from the
        /// connector group to the link start group, the switch's own loss, and the group loss.
        /// Reflectance is then checked on every element before the link start.
        /// </summary>
        private ConnectionState CheckSwitch(LinkElementPair switchElement, LinkElementPair otdrConnector, LinkElementPair linkStart)
        {
            ConnectionState state = new ConnectionState();

            // Without a switch the state stays all false.
            if (null == switchElement.LinkElement)
                return state;
            

            foreach (OlmPhysicalEvent physicalEvent in switchElement.LinkElement.PhysicalEvents)
            {
                // The variable holds the switch loss threshold for this wavelength despite its
                // name.
                double isLaunchLevel = GetSwitchLossThreshold(physicalEvent.Wavelength);

                double reflectanceConnectorToSwitch = Double.NaN;
                if (null != otdrConnector.GroupElement && null != linkStart.GroupElement)
                {
                    // The difference in curve level between the OTDR connector group and the link
                    // start group at one wavelength. Example: 3.0 against a 2.4 threshold fails,
                    // and a NaN difference also fails.
                    reflectanceConnectorToSwitch = otdrConnector.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength).PhysicalEvent.CurveLevel - linkStart.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength).PhysicalEvent.CurveLevel;
                }
                
                if (Double.IsNaN(reflectanceConnectorToSwitch) || reflectanceConnectorToSwitch > isLaunchLevel)
                {
                    switchElement.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    state.lossFail = true;
                }

                double connLoss = physicalEvent.PhysicalEvent.Loss;
                if (!Double.IsNaN(connLoss) && connLoss > isLaunchLevel)
                {
                    switchElement.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    state.lossFail = true;
                }

                // Group loss gets 0.5 dB per extra sub-element on top of the switch threshold. A
                // non-group switch with NaN loss fails.
                if (switchElement.IsGroup)
                {
                    OlmPhysicalEvent groupEvent =
                      switchElement.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                    if (groupEvent != null)
                    {
                        double groupLoss = groupEvent.PhysicalEvent.Loss;

                        double groupThreshold = isLaunchLevel + 0.5* (switchElement.GroupElement.SubLinkElements.Count - 1);

                        if (Double.IsNaN(groupLoss) || groupLoss > groupThreshold)
                        {
                            switchElement.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                            state.lossFail = true;
                        }
                    }
                }
                else if (Double.IsNaN(connLoss))
                {
                    switchElement.LinkElement.Status |= LinkElementStatus.OtdrConnectorFail;
                    state.lossFail = true;
                }

                // Reflectance high for this wavelength ?
                LinkElement relatedGroup = null;
                double reflectanceThreshold = GetLaunchReflectanceThresholdForMPO(physicalEvent.Wavelength);
                // Walks elements in order until the first non-group LinkStart element, skipping
                // OTDR connectors. relatedGroup tracks the current group so a reflective
                // sub-element flags its parent too.
                foreach (BaseLinkElement baseElement in this.OlmMeasurement.LinkElements.GetLinkElementsEnumerator())
                {
                    if (BaseLinkElement.IsGroup(baseElement))
                    {
                        relatedGroup = baseElement as LinkElement;
                    }
                    else if (!BaseLinkElement.IsSub(baseElement))
                    {
                        relatedGroup = null;
                    }
                    if (!OlmAnalysis.IsOtdrConnector(baseElement))
                    {
                        if (!BaseLinkElement.IsGroup(baseElement))
                        {
                            if (0 != (baseElement.Status & LinkElementStatus.LinkStart)) break;
                        }
                        
                        if (!BaseLinkElement.IsGroup(baseElement))
                        {
                            OlmPhysicalEvent port = baseElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                            if (port.PhysicalEvent.Reflectance > reflectanceThreshold)
                            {
                                baseElement.Status |= LinkElementStatus.OtdrConnectorFail;
                                if (null != relatedGroup)
                                    relatedGroup.Status |= LinkElementStatus.OtdrConnectorFail;
                                state.reflectanceFail = true;
                            }
                        }      
                    }
                }
                
            }

            return state;
        }
        
        /// <summary>
        /// Builds a synthetic event holding the maximum reflectance and maximum loss over the
        /// connector's per-wavelength events, both folded with DspTools.Max from a NaN start.
        /// </summary>
        private PhysicalEvent GetConnectorWorstMeasurement(LinkElementPair connectorElement)
        {
            PhysicalEvent measurement = new PhysicalEvent();
            measurement.Reflectance = Double.NaN;
            measurement.Loss = Double.NaN;
            
            double groupLoss = Double.NaN;
            
            foreach(OlmPhysicalEvent physicalEvent in connectorElement.LinkElement.PhysicalEvents)
            {
                measurement.Reflectance = DspTools.Max(measurement.Reflectance, physicalEvent.PhysicalEvent.Reflectance);
                measurement.Loss = DspTools.Max(measurement.Loss, physicalEvent.PhysicalEvent.Loss);
                
                if(BaseLinkElement.IsGroup(connectorElement.GroupElement))
                {
                    OlmPhysicalEvent groupEvent = ((BaseLinkElement)connectorElement.GroupElement).PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                    if(groupEvent != null)
                    {
                        groupLoss = DspTools.Max(groupLoss, groupEvent.PhysicalEvent.Loss);
                    }
                }
            }
                        
            return measurement;
        }

        #endregion

        #region Check Others Measurements
        
        public void CheckLaunchAndReceiveFiber()
        {
            CheckLaunchAndReceiveFiber(true);
        }
        
        /// <summary>
        /// Checks for unexpected elements in the test cords and the launch length limits. It then
        /// compares measured cord spans with the configured launch and receive lengths, to report
        /// cords longer than the link or connections that were not found.
        /// </summary>
        public void CheckLaunchAndReceiveFiber(bool finalAnalysis)
        {
            RemoveLinkReport(typeof(LaunchFiberUnexpectedElementsLinkReport));
            RemoveLinkReport(typeof(ReceiveFiberUnexpectedElementsLinkReport));
            // Unexpected-element checks run only in normal mode, since calibration has its own
            // versions.
            if(calibration == CalibrationType.None)
            {
                bool unexpectedInLaunch = FindElementsInLaunchFiber();
                if(unexpectedInLaunch)
                     AddGlobalLinkReport(new LaunchFiberUnexpectedElementsLinkReport());

                bool unexpectedInLoop = FindElementsInLoopFiber();
                if (unexpectedInLoop)
                    AddGlobalLinkReport(new LoopFiberUnexpectedElementsLinkReport());

                bool unexpectedInReceive = FindElementsInReceiveFiber();
                if(unexpectedInReceive)
                     AddGlobalLinkReport(new ReceiveFiberUnexpectedElementsLinkReport());
            }

            // The launch length limits are checked even when the port is not connected, and the
            // method only then returns.
            CheckLaunchFiberLengthIsInsideLimits();
            
            if(!IsOtdrPortConnected(olmMeasurement))
                return;
            
            LinkElementPair otdrConnectorElement = GetOtdrConnectorElement();
            LinkElementPair linkStartElement = GetLinkStartElement(); 

            // On multimode with a fiber code that differs from the module's, a link start sharing
            // the OTDR connector's group is reported as excluded.
            if (OlmAnalysis.IsMultiModeMeasurement(this.OlmMeasurement) && OlmAnalysis.GetFiberCode(olmMeasurement) != OlmAnalysis.GetModuleFiberCode(olmMeasurement) && otdrConnectorElement.GroupElement == linkStartElement.GroupElement)
                AddLinkReportToElement(linkStartElement, new LinkStartExcludedLinkReport(this.olmMeasurement.TestCordLengthLimits.MinimumLaunch));
            
            // True means no launch-longer report. It becomes false only when a launch length is
            // configured and every wavelength's measured distance plus tolerances falls short of
            // it.
            bool freeLengthTestedAndFail = true;
            if(olmMeasurement.LaunchFiberLength > 0.0 && linkStartElement.GroupElement != null)
            {
                freeLengthTestedAndFail = false;
                double free = OlmAnalysis.GetConnexionFiberLengthTolerance(olmMeasurement.LaunchFiberLength);
                foreach(OlmPhysicalEvent physicalEvent in linkStartElement.LinkElement.PhysicalEvents)
                {
                    // A fiber end detected at the link start means the launch cord's far connector
                    // was not seen. On non-MPO this is reported, and the longer-than-link test is
                    // skipped.
                    if((physicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber) // OTDR connector was the end of fiber
                    {
                        if (!olmMeasurement.IsMPO)
                            AddLinkReportToElement(linkStartElement.LinkElement, new LaunchFiberConnectionNotFoundLinkReport(OlmAnalysis.IsOlxMeasurement(OlmMeasurement)));
                        freeLengthTestedAndFail = true;
                        break;
                    }
                    OlmPhysicalEvent otdrConnectorPhysicalEvent = otdrConnectorElement.LinkElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);                        
                    double distance = physicalEvent.PhysicalEvent.Position - otdrConnectorPhysicalEvent.PhysicalEvent.Position;
                    // Example: distance 980 + tolerance 2 + allowance 10 = 992, which is below a
                    // 1000 launch length, so the flag can stay false.
                    if((distance + physicalEvent.PositionTolerance + free) >= olmMeasurement.LaunchFiberLength)
                    {
                        freeLengthTestedAndFail = true;
                        break;
                    }
                }
            }

            // A fiber end detected at either loop connector means that connection was not found.
            if(!Double.IsNaN(olmMeasurement.LoopLength))
            {
                LinkElementPair loopStart = GetElementByStatus(LinkElementStatus.LoopStart);
                if(loopStart.LinkElement != null)
                {
                    foreach(OlmPhysicalEvent physicalEvent in loopStart.LinkElement.PhysicalEvents)
                    {
                        if((physicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber) // fiber end is at the loop start
                        {
                            AddLinkReportToElement(loopStart.LinkElement, new LoopFiberConnectionNotFoundLinkReport());
                            break;
                        }
                    }
                }                
                LinkElementPair loopEnd = GetElementByStatus(LinkElementStatus.EndOfFiber);
                if(loopEnd.LinkElement != null)
                {
                    foreach(OlmPhysicalEvent physicalEvent in loopEnd.LinkElement.PhysicalEvents)
                    {
                        if((physicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber) // fiber end is at the loop end
                        {
                            AddLinkReportToElement(loopEnd.LinkElement, new LoopFiberConnectionNotFoundLinkReport());
                            break;
                        }
                    }
                }
            }
            
            bool freeLengthReceivedTestedAndFail = true;
            LinkElementPair linkEndElement = GetLinkEndElement();
            double free2 = OlmAnalysis.GetConnexionFiberLengthTolerance(olmMeasurement.EffectiveReceiveFiberLength);
            // With no link end, the link start stands in for it.
            if (linkEndElement.GroupElement == null) linkEndElement = linkStartElement;
            if(olmMeasurement.EffectiveReceiveFiberLength > 0.0 && linkEndElement.GroupElement != null)
            {
                BaseLinkElement receiveEndElement = GetFiberEndElement();
                // When no overflow element marks the fiber end, the last element is used instead,
                // unless it is a splitter or a plain fiber.
                if (null == receiveEndElement && !OlmAnalysis.IsSplitterType(olmMeasurement.LinkElements[olmMeasurement.LinkElements.Count - 1]))
                {
                    if (((LinkElement)olmMeasurement.LinkElements[olmMeasurement.LinkElements.Count - 1]).Type != LinkElementType.Fiber)
                        receiveEndElement = olmMeasurement.LinkElements[olmMeasurement.LinkElements.Count - 1]; // if fiber end not set and last element is not a fiber, use it 
                }
                if (receiveEndElement != null)
                {
                    freeLengthReceivedTestedAndFail = false;
                    if (linkEndElement.GroupElement != null)
                    {
                        // Distance from the link end group to the receive end, compared with the
                        // effective receive length after adding both position tolerances and the
                        // allowance.
                        double distance = receiveEndElement.Position - linkEndElement.GroupElement.Position;

                        foreach (OlmPhysicalEvent physicalEvent in receiveEndElement.PhysicalEvents)
                        {
                            // The link end's event at the same wavelength supplies the link end's
                            // own tolerance.
                            OlmPhysicalEvent linkEndEvent =
                              linkEndElement.GroupElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                            if ((distance + physicalEvent.PositionTolerance + linkEndEvent.PositionTolerance +
                                 free2) >= olmMeasurement.EffectiveReceiveFiberLength)
                            {
                                freeLengthReceivedTestedAndFail = true;
                                break;
                            }
                        }
                    }
                }

                linkEndElement = GetLinkEndElement();
                if(linkEndElement.LinkElement != null)
                {
                    foreach(OlmPhysicalEvent physicalEvent in linkEndElement.LinkElement.PhysicalEvents)
                    {
                        // A fiber end detected at the link end forces the flag true. On non-MPO it
                        // also reports that the receive connection was not found.
                        if((physicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber) // OTDR connector was the end of fiber
                        {
                            freeLengthReceivedTestedAndFail = true;
                            if (olmMeasurement.IsMPO) break;
                            AddLinkReportToElement(linkEndElement.LinkElement, new ReceiveFiberConnectionNotFoundLinkReport());
                            break;
                        }
                    }
                }
            }

            // Longer-cord reports are made only in the final analysis, and only when the link
            // length is NaN, below 1.0, or (with no link end) shorter than the receive length plus
            // its allowance.
            linkEndElement = GetLinkEndElement();
            if((Double.IsNaN(olmMeasurement.LinkLength) || olmMeasurement.LinkLength < 1.0 || (null == linkEndElement.GroupElement && 
              ((olmMeasurement.EffectiveReceiveFiberLength + free2) > olmMeasurement.LinkLength))) && finalAnalysis)
                        
            {
                // If both cords look longer than configured, one combined report goes on the link
                // start. Otherwise each cord gets its own report, and the receive report falls
                // back to the link start when there is no link end.
                if(!freeLengthTestedAndFail  && !freeLengthReceivedTestedAndFail)
                {
                    AddLinkReport(linkStartElement, new LaunchReceiveFiberLongerLinkReport());
                }
                else
                {
                    if(!freeLengthTestedAndFail)
                        AddLinkReport(linkStartElement, new LaunchFiberLongerLinkReport());
                    if(!freeLengthReceivedTestedAndFail)
                    {
                        LinkElementPair elementToUse = linkEndElement;
                        if(elementToUse.LinkElement == null)
                            elementToUse = linkStartElement;
                        AddLinkReport(elementToUse, new ReceiveFiberLongerLinkReport());
                    }
                }
            }
        }
        
        /// <summary>
        /// Merges connection problems from both directions into the bidirectional result. Listed
        /// reports at the A→B link start mark the link start, and those at the B→A link start mark
        /// the link end.
        /// </summary>
        public static void CheckConnectivity(OlmBidirectionalMeasurement measurement)
        {
            bool launchConnection = false;
            bool receiveConnection = false;
            
            if(null != measurement.MeasurementAB)
            {
                LinkElementPair linkStartElement = LinkElementCollectionTools.GetLinkStartElement(measurement.MeasurementAB.LinkElements);
                if(linkStartElement.LinkElement != null)
                {
                    foreach(LinkReport report in linkStartElement.LinkElement.LinkReports)
                    {
                        if(report is LaunchFiberConnectionLinkReport
                            || report is OtdrConnectorFailLinkReport
                            || report is OtdrConnectorWarningLinkReport
                            || report is OtdrConnectorFailLaunchFiberLinkReport
                            || report is OtdrConnectorReflectanceFailLinkReport
                            || report is OtdrConnectorLossFailLinkReport
                            || report is TestCordTooShortForReflectanceLinkReport
                            || report is TestCordFirstConnectorReflectanceFailLinkReport
                            || report is TestCordConnectorLossLinkReport
                            || report is TestCordLastConnectorReflectanceLinkReport)
                        {
                            launchConnection = true;
                            break;
                        }
                    }
                }
            }
            
            if(null != measurement.MeasurementBA)
            {
                LinkElementPair linkStartElement = LinkElementCollectionTools.GetLinkStartElement(measurement.MeasurementBA.LinkElements);
                if(linkStartElement.LinkElement != null)
                {
                    foreach(LinkReport report in linkStartElement.LinkElement.LinkReports)
                    {
                        if(report is LaunchFiberConnectionLinkReport
                            || report is OtdrConnectorFailLinkReport
                            || report is OtdrConnectorWarningLinkReport
                            || report is OtdrConnectorFailLaunchFiberLinkReport
                            || report is OtdrConnectorReflectanceFailLinkReport
                            || report is OtdrConnectorLossFailLinkReport
                            || report is TestCordTooShortForReflectanceLinkReport
                            || report is TestCordFirstConnectorReflectanceFailLinkReport
                            || report is TestCordConnectorLossLinkReport
                            || report is TestCordLastConnectorReflectanceLinkReport)
                        {
                            receiveConnection = true;
                            break;
                        }
                    }
                }
            }
            
            if(launchConnection)
            {
                LinkElementPair linkStartElement = LinkElementCollectionTools.GetLinkStartElement(measurement.LinkElements);
                if(linkStartElement.LinkElement != null)
                {
                    linkStartElement.LinkElement.LinkReports.Add(new LinkConnectionLinkReport());
                    if(linkStartElement.IsGroup)
                    {
                        linkStartElement.GroupElement.LinkReports.Add(new LinkConnectionLinkReport());
                    }
                }
            }
            if(receiveConnection)
            {
                LinkElementPair linkEndElement = LinkElementCollectionTools.GetLinkEndElement(measurement.LinkElements);
                if(linkEndElement.LinkElement != null)
                {
                    linkEndElement.LinkElement.LinkReports.Add(new LinkConnectionLinkReport());
                    if(linkEndElement.IsGroup)
                    {
                        linkEndElement.GroupElement.LinkReports.Add(new LinkConnectionLinkReport());
                    }
                }
            }
        }
        
        #region Check Calibration
        
        /// <summary>
        /// Returns true when no launch length is configured. A length below 8.5 is reported and
        /// fails. A length above the maximum plus 5% is reported, and fails only in calibration.
        /// </summary>
        private bool CheckLaunchFiberLengthIsInsideLimits()
        {
            if(olmMeasurement.LaunchFiberLength == 0.0)
                return true;

            double free = 0.0;
            // MPO launch lengths get a 25.0 allowance before the comparison with the maximum.
            if (olmMeasurement.IsMPO)
                free = 25.0;

            bool result = true;
            
            const double tolerancePercent = 5.0;
            
            LinkElementPair linkStart = GetLinkStartElement();
            
            if(olmMeasurement.LaunchFiberLength < minimumLaunchFiberLength)
            {
                AddLinkReport(linkStart, new LaunchFiberTooShortLinkReport(this.olmMeasurement.TestCordLengthLimits.MinimumLaunch));
                return false;
            }

            // Example: maximum 1000 gives 1050. An MPO launch of 1070 becomes 1045 after the
            // allowance and passes.
            double maximumWithTolerance = olmMeasurement.TestCordLengthLimits.MaximumLaunch * (1.0 + tolerancePercent/100.0);
            
            if((olmMeasurement.LaunchFiberLength-free) > maximumWithTolerance)
            {
                AddLinkReport(linkStart, new LaunchFiberTooLongLinkReport(this.olmMeasurement.TestCordLengthLimits.MinimumLaunch, this.olmMeasurement.TestCordLengthLimits.MaximumLaunch));
                if(calibration != CalibrationType.None)
                    result = false;
            }
            
            return result;
        }
        
        /// <summary>
        /// Only calibration judges the receive length: below 8.5 is too short, and beyond the
        /// maximum plus a 25.0 allowance is too long.
        /// </summary>
        private bool CheckReceiveFiberLengthIsInsideLimits()
        {
            if(calibration == CalibrationType.None)
                return true;

            if(olmMeasurement.ReceiveFiberLength < minimumReceiveFiberLength)
            {
                AddGlobalLinkReport(new TestCordTooShortLinkReport());
                return false;
            }
            
            double free = 25;

            if((olmMeasurement.ReceiveFiberLength - free) > this.olmMeasurement.TestCordLengthLimits.MaximumReceive)
            {
                AddGlobalLinkReport(new TestCordTooLongLinkReport(this.olmMeasurement.TestCordLengthLimits.MaximumReceive));
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// A loop length of 0.0 is accepted. Otherwise the length must lie between 8.5 and the
        /// configured maximum loop.
        /// </summary>
        private bool CheckLoopFiberLengthIsInsideLimits()
        {
            if(olmMeasurement.LoopLength == 0.0)
                return true;


            if(olmMeasurement.LoopLength < minimumLoopFiberLength)
            {
                AddGlobalLinkReport(new TestCordTooShortLinkReport());
                return false;
            }
            
            if(olmMeasurement.LoopLength > olmMeasurement.TestCordLengthLimits.MaximumLoop)
            {
                AddGlobalLinkReport(new TestCordTooLongLinkReport(this.olmMeasurement.TestCordLengthLimits.MaximumLoop));
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Reports unexpected elements in the launch cord, but the return value reflects only the
        /// length check.
        /// </summary>
        public bool CheckLaunchFiberForCalibration()
        {
            RemoveLinkReport(typeof(LaunchFiberCalibrationUnexpectedElementsLinkReport));
            bool unexpectedInLaunch = FindElementsInLaunchFiber();
            if(unexpectedInLaunch)
                AddGlobalLinkReport(new LaunchFiberCalibrationUnexpectedElementsLinkReport());
            bool lengthOk = CheckLaunchFiberLengthIsInsideLimits();
            return lengthOk;
        }
        
        /// <summary>
        /// Passes only when the receive cord has no unexpected elements and its length is within
        /// limits.
        /// </summary>
        public bool CheckReceiveFiberForCalibration()
        {
            RemoveLinkReport(typeof(ReceiveFiberCalibrationUnexpectedElementsLinkReport));
            bool unexpectedInReceive = FindElementsInReceiveFiber();
            if(unexpectedInReceive)
                AddGlobalLinkReport(new ReceiveFiberCalibrationUnexpectedElementsLinkReport());
            bool lengthOk = CheckReceiveFiberLengthIsInsideLimits();
            return lengthOk && !unexpectedInReceive;
        }
        
        public bool CheckLoopFiberForCalibration()
        {
            RemoveLinkReport(typeof(LoopFiberCalibrationUnexpectedElementLinkReport));
            
            bool unexpectedInLoop = false;

            // The test-cord scan runs for any loop length that is not negative or NaN, including
            // 0.0.
            if (olmMeasurement.LoopLength >= 0.0)
                unexpectedInLoop = FindElementsInTestCord();
            if (unexpectedInLoop)
                AddGlobalLinkReport(new LoopFiberCalibrationUnexpectedElementLinkReport());

            bool lengthOk = CheckLoopFiberLengthIsInsideLimits();
            return lengthOk && !unexpectedInLoop;
        }
        #endregion
        #region Check and remove diagnostic for element handled by user
        
        public void ApplyDiagnosisAfterChangeElement(BaseLinkElement originalLinkElement, BaseLinkElement changedLinkElement)
        {
            ApplyDiagnosisAfterChangeElement(originalLinkElement, changedLinkElement, null); 
        }

        /// <summary>
        /// After the user edits an element, clears the dynamic-range reports on the element (or on
        /// its parent and siblings) and recomputes them. It then reruns the link end and 2×N
        /// splitter checks.
        /// </summary>
        public void ApplyDiagnosisAfterChangeElement(BaseLinkElement originalLinkElement, BaseLinkElement changedLinkElement, LinkElement parentLinkElement)
        {
            // Once a splitter has been edited, the report about its unspecified ratio is removed.
            if(originalLinkElement.Type == LinkElementType.Splitter)
            {
                changedLinkElement.LinkReports.RemoveLinkReport(typeof(SplitterRatioNotSpecifiedLinkReport));
            }
            
            if(null == parentLinkElement)
            {
                LinkElement linkElement = changedLinkElement as LinkElement;
                if (null != linkElement)
                {
                  linkElement.LinkReports.RemoveLinkReport(typeof (LinkLossOutOfRangeLinkReport));
                  linkElement.LinkReports.RemoveLinkReport(typeof (ElementLossNotMeasuredLinkReport));
                  foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                  {
                    subElement.LinkReports.RemoveLinkReport(typeof (LinkLossOutOfRangeLinkReport));
                    subElement.LinkReports.RemoveLinkReport(typeof (ElementLossNotMeasuredLinkReport));
                  }
                    
                  CheckDynamicRange(linkElement, olmMeasurement.Line != null);
                }
            }
            else
            {
                SubLinkElement subLinkElement = changedLinkElement as SubLinkElement;
                if (null != subLinkElement)
                {
                  parentLinkElement.LinkReports.RemoveLinkReport(typeof (LinkLossOutOfRangeLinkReport));
                  parentLinkElement.LinkReports.RemoveLinkReport(typeof (ElementLossNotMeasuredLinkReport));
                  foreach (SubLinkElement linkElement in parentLinkElement.SubLinkElements)
                  {
                    linkElement.LinkReports.RemoveLinkReport(typeof (LinkLossOutOfRangeLinkReport));
                    linkElement.LinkReports.RemoveLinkReport(typeof (ElementLossNotMeasuredLinkReport));
                  }

                  CheckDynamicRange(parentLinkElement, olmMeasurement.Line != null);
                }
            }
           
            CheckLinkEnd();
            LinkElementCollection elements = olmMeasurement.LinkElements;
            CheckPossibleEndOfBranch(elements);
            CheckApparentLossDifferent(elements);
        }

        /// <summary>
        /// Insertions and deletions rerun only the link end and 2×N splitter checks, which depend
        /// on the set of elements.
        /// </summary>
        public void ApplyDiagnosisAfterInsertElement(BaseLinkElement baseLinkElement)
        {
            CheckLinkEnd();
            LinkElementCollection elements = olmMeasurement.LinkElements;
            CheckPossibleEndOfBranch(elements);
            CheckApparentLossDifferent(elements);
        }

        public void ApplyDiagnosisAfterDeleteElement(BaseLinkElement baseLinkElement)
        {
            CheckLinkEnd();
            LinkElementCollection elements = olmMeasurement.LinkElements;
            CheckPossibleEndOfBranch(elements);
            CheckApparentLossDifferent(elements);
        }
                
        #endregion
        
        #region Check Element that has to be on link or on test cords
       
        #region Loop Link
        internal void ApplyLoopRelatedDiagnosis()
        {
            ApplyLoopRelatedDiagnosis(olmMeasurement.LinkReports, olmMeasurement.LinkElements, (olmMeasurement.LoopLength == 0.0));
        }

        internal static void ApplyLoopRelatedDiagnosis(OlmBidirectionalMeasurement olmMeasurement)
        {
            ApplyLoopRelatedDiagnosis(olmMeasurement.LinkReports, olmMeasurement.LinkElements, (olmMeasurement.MeasurementAB.LoopLength == 0.0));
        }

  /// <summary>
  /// Handles an element that carries both the loop start and fiber end flags. With a zero loop, an
  /// out-of-place link start or end sub-element means the loss is overestimated. With a non-zero
  /// loop, the loop is too short.
  /// </summary>
  private static void ApplyLoopRelatedDiagnosis(LinkReportCollection linkReports, LinkElementCollection linkElements, bool nullLoopIsUsed)
        {
          linkReports.RemoveLinkReport(typeof(LinkLossOverEstimatedLinkReport));

          const LinkElementStatus loopMask = LinkElementStatus.LoopStart | LinkElementStatus.EndOfFiber;
          foreach (LinkElement element in linkElements)
          {
            if ((element.Status & loopMask) == loopMask)
            {
              if (nullLoopIsUsed)
              {
                // With a zero-length loop, the Calibration flag is cleared from each sub-element.
                foreach (SubLinkElement sub in element.SubLinkElements)
                {
                  sub.Status &= ~LinkElementStatus.Calibration;
                  // A link end sub-element other than the last, or a link start sub-element other
                  // than the first, adds the overestimated-loss report.
                  if (((sub.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd) &&
                        (element.SubLinkElements.IndexOf(sub) != element.SubLinkElements.Count - 1))
                  {
                    linkReports.AddUnique(new LinkLossOverEstimatedLinkReport());
                  }

                  if (((sub.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart) &&
                        (element.SubLinkElements.IndexOf(sub) != 0))
                  {
                    linkReports.AddUnique(new LinkLossOverEstimatedLinkReport());
                  }
                }
              }
              else
              {
                foreach (SubLinkElement sub in element.SubLinkElements)
                {
                  sub.LinkReports.RemoveLinkReport(typeof(LoopFiberTooShortLinkReport));
                  if ((sub.Status & loopMask) != 0)
                    sub.LinkReports.Add(new LoopFiberTooShortLinkReport());
                }
                linkReports.AddUnique(new LinkLossOverEstimatedLinkReport());
              }
            }
          }


          // A fiber end at either loop connector means that connection was not found.
          LinkElementPair loopStart = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopStart);
          if (OlmAnalysis.CheckOtdrStatus(loopStart.LinkElement, EventStatus.EndOfFiber))
          {
            AddLinkReportToElement(loopStart, new LoopFiberConnectionNotFoundLinkReport());
          }

          LinkElementPair loopEnd = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.EndOfFiber);
          if (OlmAnalysis.CheckOtdrStatus(loopEnd.LinkElement, EventStatus.EndOfFiber))
          {
            AddLinkReportToElement(loopEnd, new LoopFiberConnectionNotFoundLinkReport());
          }
        }
        #endregion
        
        /// <summary>
        /// Tags every visible element between the first launch element and the link start, except
        /// switches, the first two jumpers and sub-elements of the switch group. It returns true
        /// when any element is tagged.
        /// </summary>
        private bool FindElementsInLaunchFiber()
        {
            if(olmMeasurement.LaunchFiberLength == 0.0)
                return false;
            if(olmMeasurement.LinkElements.Count == 0)
                return false;
            
            LinkElementPair linkStart = GetLinkStartElement();
            if(linkStart.GroupElement == null)
                return false;
            
            LinkElementCollection linkElements = olmMeasurement.LinkElements;
            LinkElementPair firstElement = GetOtdrConnectorElement();
            LinkElementPair switchPos = GetSwitchElement(linkElements);
            // On a switched measurement the cord is taken to start at the switch.
            if (null != switchPos.LinkElement)
                firstElement = switchPos;
            
            bool result = false;            
            int jumperCount = 0;

            LinkElement group = null;
            foreach(BaseLinkElement test in linkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(test))
                {
                    group = test as LinkElement;
                    continue;
                }

                if (0 != (test.Status & LinkElementStatus.LinkStart))
                    break;

                // Elements at or before the first launch element are not part of the cord.
                if(test.Position <= firstElement.Position)
                    continue;
                
                // The first jumpers close to the first element are tolerated, up to the launch
                // limit of two. Later jumpers are reported like any other element.
                if(IsAJumper(test, firstElement.LinkElement) && jumperCount < GetMaximumAllowedJumpers(TestCord.LaunchFiber))
                {
                    jumperCount++;
                }
                else
                {
                   if (test.Hidden == false && test.Type != LinkElementType.Switch)
                   {
                      // Sub-elements of the switch's own group are skipped. A reported sub-element
                      // also tags its group.
                      if (!BaseLinkElement.IsSub(test) || (group != switchPos.GroupElement))
                      {
                        result = true;
                        AddLinkReportToElement(test, new ElementInLaunchFiberLinkReport());
                      if (BaseLinkElement.IsSub(test))
                      {
                        AddLinkReportToElement(group, new ElementInLaunchFiberLinkReport());
                      }
                      }
                   }
                }
            }
            return result;
        }

        /// <summary>
        /// No receive fiber length means there is nothing to scan.
        /// </summary>
        private bool FindElementsInReceiveFiber()
        {
            if(olmMeasurement.ReceiveFiberLength == 0.0)
                return false;
            return FindElementsInTestCord();
        }
        
        private bool FindElementsInLoopFiber()
        {
            if(olmMeasurement.LinkElements.Count == 0)
                return false;
            
            if(olmMeasurement.LoopLength == 0)
                return false;
            
            bool result = false;

            BaseLinkElement loopStart = null;
            LinkElement parent = null;
            foreach(BaseLinkElement test in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(test))
                {
                    parent = test as LinkElement;
                    continue;
                }

                // Elements after the loop start, up to the fiber end, are tagged when visible. The
                // loop start itself is not tagged, because it becomes the reference only after
                // this test.
                if (null != loopStart)
                {
                    if ((test.Status & LinkElementStatus.EndOfFiber) != LinkElementStatus.EndOfFiber)
                        if (!test.Hidden)
                        {
                            result = true;
                            AddLinkReportToElement(test, new ElementInLoopFiberLinkReport());
                            if (BaseLinkElement.IsSub(test))
                            {
                                AddLinkReportToElement(parent, new ElementInLoopFiberLinkReport());
                            }
                        }
                }
                if ((test.Status & LinkElementStatus.LoopStart) == LinkElementStatus.LoopStart)
                    loopStart = test;
                
                if((test.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                {
                    break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Tags visible elements other than the fiber end after the receive point and after the single
        /// allowed receive jumper. The receive point is taken as the reference again each time one
        /// is met.
        /// </summary>
        private bool FindElementsInTestCord()
        {
            if(olmMeasurement.LinkElements.Count == 0)
                return false;
            
            bool result = false;
            
            BaseLinkElement testCordStart = null;
            LinkElementPair testCordStartPair = new LinkElementPair();
            
            LinkElement group = null;
            foreach(BaseLinkElement test in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(test))
                {
                    group = test as LinkElement;
                    continue;
                }

                // After a link end, visible elements past the end of its jumper that lack the
                // Fiber status are tagged.
                if(testCordStart != null)
                {
                    if(testCordStartPair.LinkElement == null || test.Position > testCordStartPair.LinkElement.Position)
                        if(((test.Status & LinkElementStatus.Fiber) != LinkElementStatus.Fiber) &&(test.Hidden  == false))
                        {
                            result = true;
                            AddLinkReportToElement(test, new ElementInReceiveFiberLinkReport());
                            if (BaseLinkElement.IsSub(test))
                            {
                                AddLinkReportToElement(group, new ElementInReceiveFiberLinkReport());
                            }
                        }
                }
                if ((test.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    testCordStart = test;
                    List<LinkElementPair> dummy;
                    // The receive jumper search allows one jumper and adds no jumper report.
                    testCordStartPair = GetJumperElement(testCordStart, out dummy, TestCord.ReceiveFiber);
                }
            }
            
            return result;
        }

        #endregion
        
        #region Compute minimum length
        
        /// <summary>
        /// With test cord limits, the recommendation is normally MinimumReceive. When the number of
        /// splitter sub-elements equals the expected element count, the distance from the last
        /// splitter to the link end is passed to GetMinimumReceive instead.
        /// </summary>
        private double GetMinimumRecommendedReceiveCordLength()
        {
            if (this.OlmMeasurement.TestCordLengthLimits != null)
            {
              LinkElementPair endPair = GetLinkEndElement();
              uint nbExpectedSplitter = 0;
              if (this.olmMeasurement.ExpectedLinkElements.Count > 0)
              {
                BaseLinkElement endSplitter = null;
                foreach (BaseLinkElement test in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
                {
                  if (!BaseLinkElement.IsGroup(test) && OlmAnalysis.IsSplitterType(test))
                  {
                    endSplitter = test;
                    nbExpectedSplitter++;
                  }
                }
                if ((endSplitter != null) && (nbExpectedSplitter == this.olmMeasurement.ExpectedLinkElements.Count) && (endPair.LinkElement != null))
                {
                  double splitterLength = endPair.Position - endSplitter.Position;
                  return this.olmMeasurement.TestCordLengthLimits.GetMinimumReceive(splitterLength);
                }
              }

              return this.olmMeasurement.TestCordLengthLimits.MinimumReceive;
            }
            else
            {
                // Without limits, the worst link loss is looked up in LinkLossMinReceiveLength.
                // Example: 12 dB passes the 3, 5, 10 and 11.3 rows and stops at 15, giving 500.0.
                // NaN loss gives 8.5.
                double maximumLinkLoss = Double.NaN;
                foreach(LinkResult linkResult in this.olmMeasurement.LinkResults)
                {
                    maximumLinkLoss = DspTools.Max(maximumLinkLoss, linkResult.Loss);
                }
                double minimumRecommendedReceiveCordLength = minimumReceiveFiberLength;
                if(Double.IsNaN(maximumLinkLoss))
                {
                    return minimumReceiveFiberLength;
                }
                for(int idx = 0; idx < LinkLossMinReceiveLength.GetLength(0); idx++)
                {
                    if (!(maximumLinkLoss >= LinkLossMinReceiveLength[idx, 0]))
                        break;
                    minimumRecommendedReceiveCordLength = Math.Max(minimumRecommendedReceiveCordLength,
                                                                   LinkLossMinReceiveLength[idx, 1]);
                }

                return minimumRecommendedReceiveCordLength;
            }
        }
        
        /// <summary>
        /// Falls back to 15.0 when no test cord limits are set.
        /// </summary>
        private double GetMinimumRecommendedLoopLength()
        {
            if (this.OlmMeasurement.TestCordLengthLimits != null)
            {
              return this.olmMeasurement.TestCordLengthLimits.MinimumLoop;
            }
            return 15.0;
        }

        #endregion
        
        #region Check length Lengths
        private bool CheckEndOfLaunchFiberSnr()
        {
            LinkElementPair linkStartElement = GetLinkStartElement();
            if(linkStartElement.GroupElement == null)
                return true;
            double minimumSnr = Double.NaN;
            foreach(OlmPhysicalEvent physicalEvent in linkStartElement.GroupElement.PhysicalEvents)
            {
                MultiPulseEventAttribute attributes = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if((attributes == null) || (attributes.PreviousRbs.Trace == null))
                    continue;
                double snr = physicalEvent.PhysicalEvent.CurveLevel - attributes.PreviousRbs.Trace.RmsNoise;
                minimumSnr = DspTools.Min(minimumSnr, snr);
            }
            if(Double.IsNaN(minimumSnr) || minimumSnr < 7.0)
                return false;
            return true;
        }
        
        /// <summary>
        /// Returns true (pass) when either pair lacks a group, and false when both ends share one
        /// group. Otherwise it compares the spacing with 5.0 (3.0 on MPO).
        /// </summary>
        private bool CheckTestCordFreeLength(LinkElementPair startConnector, LinkElementPair endConnector, double testCordLength)
        {
            if(null == startConnector.GroupElement || null == endConnector.GroupElement)
                return true;

            if (startConnector.GroupElement == endConnector.GroupElement)
                return false;

            double freeLength = GetTestCordFreeLength(startConnector, endConnector);
            double minLength = minimumTestCordFreeLength;
            if (null != this.olmMeasurement && this.olmMeasurement.IsMPO)
                minLength = minimumTestCordFreeLengthMPO;
            
            double minimumFreeLength = minLength;

            LinkElementStatus calibMask = (startConnector.LinkElement.Status | endConnector.LinkElement.Status);
            // While calibrating the matching cord, the minimum rises to 10% of the cord length.
            // Example: a 150 cord needs max(5.0, 15.0) = 15.0.
            if (((0 != (calibMask & LinkElementStatus.LinkStart)) && (calibration == CalibrationType.LaunchFiber))
              || ((0 != (calibMask & LinkElementStatus.LinkEnd)) && (calibration == CalibrationType.ReceiveFiber))
              || ((0 != (calibMask & (LinkElementStatus.LoopStart | LinkElementStatus.EndOfFiber))) && (calibration == CalibrationType.LoopFiber)))
            {
                minimumFreeLength = Math.Max(minLength, testCordLength * 0.1);
            }

            if(freeLength < minimumFreeLength)
                return false;
            
            return true;
        }
        
        /// <summary>
        /// Computes per-wavelength spacing by matching event indexes between the two elements, so
        /// both lists must be in the same wavelength order. The result is the minimum over
        /// wavelengths, folded with DspTools.Min from a NaN start.
        /// </summary>
        private double GetTestCordFreeLength(LinkElementPair startConnector, LinkElementPair endConnector)
        {
            double freeLength = Double.NaN;
            
            for(int idx = 0; idx < startConnector.LinkElement.PhysicalEvents.Count; idx++)
            {
            
                OlmPhysicalEvent startEvent = endConnector.GroupElement.PhysicalEvents[idx];                    
                OlmPhysicalEvent endEvent = startConnector.LinkElement.PhysicalEvents[idx];
                // Spacing is the end group's CursorA minus the start element's CursorB.
                double distance = startEvent.PhysicalEvent.CursorA - endEvent.PhysicalEvent.CursorB;
                
                MultiPulseEventAttribute attributes = startEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                // When a backscatter fit precedes the end group, its fit length is used instead.
                // The fit lengths of hidden elements just before the end group are added to it.
                if(attributes != null && attributes.PreviousRbs != null && attributes.PreviousRbs.Lsa != null)
                {
                    distance = attributes.PreviousRbs.Lsa.FitLength;
                    int groupIdx = this.olmMeasurement.LinkElements.IndexOf(endConnector.GroupElement);
                    // Example: end group at index 5, hidden index 4, visible index 3: the fit of
                    // index 4 is added and the walk stops.
                    while(groupIdx > 0)
                    {
                        if(!this.olmMeasurement.LinkElements[groupIdx-1].Hidden)
                            break;
                        --groupIdx;
                        
                        OlmPhysicalEvent previousEvent = this.olmMeasurement.LinkElements[groupIdx].PhysicalEvents[idx];
                        
                        MultiPulseEventAttribute previousAttributes = previousEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if(previousAttributes != null && previousAttributes.PreviousRbs.Lsa != null)
                        {
                            distance += previousAttributes.PreviousRbs.Lsa.FitLength;
                        }
                    }
                }
                freeLength = DspTools.Min(freeLength, distance);
            }
            
            return freeLength;
        }

        #endregion
        
        #region Compute Jumpers
        /// <summary>
        /// Scans elements up to the link start (or the first overflow element) for jumpers within
        /// the jumper zone of the reference element. It returns the last accepted jumper and lists
        /// the non-group jumpers in jumperElements.
        /// </summary>
        internal LinkElementPair GetJumperElement(BaseLinkElement referenceElement, out List<LinkElementPair> jumperElements, TestCord testedCord)
        {
            jumperElements = new List<LinkElementPair>();
            LinkElementPair result = new LinkElementPair();

            // Normal mode without a launch fiber has no launch jumpers to find.
            if (olmMeasurement.LaunchFiberLength == 0.0 && calibration == CalibrationType.None)
                return result;

            LinkElementCollection linkElements = olmMeasurement.LinkElements;
            if(linkElements.Count == 0)
                return result;

            double free = MultiPulseEventMatching.GetPositionTolerance(referenceElement);

            LinkElement group = null;
            foreach(BaseLinkElement test in linkElements.GetLinkElementsEnumerator())
            {
                // A non-group link start stops the scan in normal mode and in launch searches, and
                // an overflow element always stops it. Receive searches in calibration continue
                // past the link start.
                if ((((test.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart) && ((calibration == CalibrationType.None) || (testedCord == TestCord.LaunchFiber)))
                    || ((test.Status & LinkElementStatus.Overflow) == LinkElementStatus.Overflow))
                {
                    if (!BaseLinkElement.IsGroup(test)) break;
                }

                if (!BaseLinkElement.IsSub(test))
                {
                    group = test as LinkElement;
                }

                if(test.Hidden == true)
                    continue;
                // Jumpers are accepted until the cord's limit is reached. Group elements can
                // become the result but are never counted in the list.
                if(IsAJumper(test, referenceElement) && jumperElements.Count < GetMaximumAllowedJumpers(testedCord))
                {
                    result.LinkElement = test;
                    result.GroupElement = group;
                    if (testedCord == TestCord.LaunchFiber)
                    {
                        AddLinkReportToElement(result, new ShortJumperDetectedLinkReport());
                    }
                    
                    if (!BaseLinkElement.IsGroup(test))
                    {
                        jumperElements.Add(result);
                    }
                }
                else if(test.Position > referenceElement.Position)
                {
                    break;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Returns the first element of Switch type together with its enclosing group, or an empty
        /// pair.
        /// </summary>
        internal static LinkElementPair GetSwitchElement(LinkElementCollection linkElements)
        {
            LinkElementPair result = new LinkElementPair();

            if(linkElements.Count == 0)
                return result;

            LinkElement group = null;
            foreach(BaseLinkElement test in linkElements.GetLinkElementsEnumerator())
            {
                if (!BaseLinkElement.IsSub(test))
                {
                    group = test as LinkElement;
                }

                if (test.Type == LinkElementType.Switch)
                {
                    result.LinkElement = test;
                    result.GroupElement = group;
                    return result;
                }
            }

            return result;
        }
        
        /// <summary>
        /// An element after the reference is a jumper when, at any wavelength, the gap between
        /// CursorA values minus both tolerances is below the zone length. Example: 10 − 0.5 − (2 +
        /// 0.5) = 7, which is below 11.
        /// </summary>
        private bool IsAJumper(BaseLinkElement elementToCheck, BaseLinkElement referenceElement)
        {
            if(elementToCheck.Position > referenceElement.Position)
            {
                double maximumJumperZoneLength = MaximumJumperZoneLength;
                foreach(OlmPhysicalEvent physicalEvent in elementToCheck.PhysicalEvents)
                {
                    OlmPhysicalEvent referenceEvent = referenceElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength);
                    double distanceAB = physicalEvent.PhysicalEvent.CursorA - physicalEvent.PositionTolerance - (referenceEvent.PhysicalEvent.CursorA + referenceEvent.PositionTolerance);
                    if(distanceAB < maximumJumperZoneLength)
                        return true;
                }
            }
            return false;
        }
        #endregion
        
        #region Get LinkElement
        
        private LinkElementPair GetOtdrConnectorElement()
        {
            return LinkElementCollectionTools.GetOtdrConnectorElement(olmMeasurement.LinkElements);
        }
        
        private LinkElementPair GetLinkStartElement()
        {
            return LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
        }
        
        private LinkElementPair GetLinkEndElement()
        {
            return LinkElementCollectionTools.GetElementByStatus(olmMeasurement.LinkElements, LinkElementStatus.LinkEnd);
        }

        private LinkElementPair GetElementByStatus(LinkElementStatus status)
        {
            return LinkElementCollectionTools.GetElementByStatus(olmMeasurement.LinkElements, status);
        }
        #endregion
        #region Get Thresholds
        private double GetConnectorGoodReflectanceThreshold()
        {
            ModuleInformation moduleInformation = this.olmMeasurement.UnitA as ModuleInformation;
            if(moduleInformation != null && moduleInformation.FiberCode == FiberCode.Multimode)
            {
                return goodReflectanceThresholdMM;
            }
            return goodReflectanceThresholdSM;
        }
        
        /// <summary>
        /// Multimode gives −32 dB. MPO outside launch calibration gives −43 dB. Every other case
        /// gives −45 dB.
        /// </summary>
        private double GetOtdrConnectorReflectanceThreshold()
        {
            ModuleInformation moduleInformation = this.olmMeasurement.UnitA as ModuleInformation;
            if(moduleInformation != null && moduleInformation.FiberCode == FiberCode.Multimode)
            {
                return goodReflectanceThresholdMM;
            }
            if (olmMeasurement.IsMPO && calibration != CalibrationType.LaunchFiber)
                return -43.0;
            return launchReflectanceThresholdMPO;
        }

        private double GetOtdrConnectorStrongReflectanceThreshold()
        {
            ModuleInformation moduleInformation = this.olmMeasurement.UnitA as ModuleInformation;
            if(moduleInformation != null && moduleInformation.FiberCode == FiberCode.Multimode)
            {
                return strongReflectanceThresholdMM;
            }
            return strongReflectanceThresholdSM;
        }

        /// <summary>
        /// Launch calibration uses −45 dB and every other mode uses −42 dB, whatever the
        /// wavelength.
        /// </summary>
        private double GetLaunchReflectanceThresholdForMPO(double wavelength)
        {
            if (calibration == CalibrationType.LaunchFiber)
                return launchReflectanceThresholdMPO;
            else
                return -42.0;
        }
        
        /// <summary>
        /// Normal tests and launch calibration use 5.0 as the severe loss limit; receive and loop
        /// calibration use 3.0. Both pass through the multimode adjustment.
        /// </summary>
        private double GetOtdrConnectorStrongLossThreshold(bool isLaunchLevel)
        {
            if(calibration == CalibrationType.None || calibration == CalibrationType.LaunchFiber)
                return GetConnectorLossThreshold(OtdrConnectorLaunchCalibrationStrongLossThreshold, OtdrConnectorLaunchCalibrationStrongLossThreshold, isLaunchLevel);
            return GetConnectorLossThreshold(OtdrConnectorTestCordCalibrationStrongLossThreshold, OtdrConnectorTestCordCalibrationStrongLossThreshold, isLaunchLevel);
        }
        
        private double GetOtdrConnectorLossThreshold(bool isLaunchLevel)
        {
            return GetConnectorLossThreshold(OtdrConnectorLossThresholdSM, OtdrConnectorLossThresholdMM, isLaunchLevel);
        }
        
        /// <summary>
        /// Multimode cords use 0.75 and single-mode cords 0.75. MPO cords use the recorded maximum
        /// loss of the matching reference cord, or 1.0 when it is not found.
        /// </summary>
        private double GetTestCordConnectorLossThreshold(BaseLinkElement element)
        {
            ModuleInformation moduleInformation = this.olmMeasurement.UnitA as ModuleInformation;

            if(null != moduleInformation && (moduleInformation.FiberCode == FiberCode.Multimode || moduleInformation.FiberCode == FiberCode.MultiMode50))
            {
                return TestCordConnectorLossThresholdMM;
            }
            
            if(olmMeasurement.IsMPO)
            {
                double defaultTolerance = 1.0;
                string name = GetTestCordName(element);
                TestFiber fiberReference = OlmMeasurement.TestFibers.FindByName(name);
                if(null == fiberReference)
                    return defaultTolerance;
                double toleranceOnThreshold = fiberReference.MaximumLoss;
                // While calibrating launch, or receive for the receive cord, the recorded maximum
                // is the limit. Otherwise the limit is the smaller of the measured reference loss
                // + 0.5 and the maximum + 0.3.
                if(calibration == CalibrationType.LaunchFiber)
                {
                    return toleranceOnThreshold;
                }
                else if(calibration == CalibrationType.ReceiveFiber && (name.CompareTo(TestFiber.ReceiveName) == 0))
                {
                    return toleranceOnThreshold;
                }
                else
                {
                    OpticalFiber.Result result = GetReferenceFiberResult(name, Double.NaN);
                    if(result != null)
                    {
                        return DspTools.Min(result.Loss + 0.5, (toleranceOnThreshold + 0.3));
                    }
                    return (toleranceOnThreshold + 0.3);
                }
            }

            return TestCordConnectorLossThresholdSM;
        }

        /// <summary>
        /// Link end takes precedence over loop flags, and loop flags over link start, when an
        /// element carries several statuses.
        /// </summary>
        private string GetTestCordName(BaseLinkElement element)
        {
            if((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                return TestFiber.ReceiveName;
            }
            if((element.Status & (LinkElementStatus.LoopStart | LinkElementStatus.EndOfFiber)) != 0)
            {
                return TestFiber.LoopName;
            }
            if((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
            	return TestFiber.LaunchName;
            }
            return String.Empty;
        }
        
        /// <summary>
        /// On multimode at launch level, when the first fiber's code differs from the module's,
        /// half the backscatter difference plus 1.5 dB is added. Example: a difference of 2.0 gives
        /// 1.25 + 1.5 + 1.0 = 3.75.
        /// </summary>
        private double GetConnectorLossThreshold(double connectorLossThresholdSM, double connectorLossThresholdMM, bool isLaunchLevel)
        {
            ModuleInformation moduleInformation = this.olmMeasurement.UnitA as ModuleInformation;
            if(moduleInformation != null && (moduleInformation.FiberCode == FiberCode.Multimode || moduleInformation.FiberCode == FiberCode.MultiMode50))
            {
                if(olmMeasurement.OtdrParameters.Count > 0 && olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0 && isLaunchLevel)
                {
                    OtdrParameters otdrParameters = olmMeasurement.OtdrParameters[0];
                    PhysicalFiberCharacteristics firstFiberCharacs = otdrParameters.PhysicalFiberCharacteristics[0];
                    if(firstFiberCharacs.FiberCode != moduleInformation.FiberCode)
                    {
                        PhysicalFiberCharacteristics moduleFiberCharacs = new PhysicalFiberCharacteristics(otdrParameters.Wavelength, moduleInformation.FiberCode);
                        double rbsDifference = moduleFiberCharacs.Rbs - firstFiberCharacs.Rbs;
                        double lossThreshold = connectorLossThresholdMM + TypicalDFiberToCFiberLoss + rbsDifference / 2.0;
                        return lossThreshold;
                    }
                }
                return connectorLossThresholdMM;
            }
            return connectorLossThresholdSM;
        }

        /// <summary>
        /// Starts at 3.4, or at the first switch's loss plus 1.1 (launch calibration) or 1.4
        /// (otherwise). Any recorded launch reference cord then overrides this, as in
        /// GetTestCordConnectorLossThreshold.
        /// </summary>
        private double GetSwitchLossThreshold(double wavelength)
        {
            double threshold = 3.4;
            if (this.olmMeasurement.OpticalSwitches.Count > 0)
            {
                threshold = this.olmMeasurement.OpticalSwitches[0].Loss;

                if (calibration == CalibrationType.LaunchFiber)
                    threshold += 0.7 + 0.4;
                else
                    threshold += 0.7 + 0.7;
            }

            TestFiber fiberReference = OlmMeasurement.TestFibers.FindByName(TestFiber.LaunchName);
            if (null == fiberReference)
                return threshold;
            double toleranceOnThreshold = fiberReference.MaximumLoss;
            if (calibration == CalibrationType.LaunchFiber)
            {
                return toleranceOnThreshold;
            }
            else
            {
                OpticalFiber.Result result = GetReferenceFiberResult(TestFiber.LaunchName, wavelength);
                if (result != null)
                {
                    return DspTools.Min(result.Loss + 0.5, (toleranceOnThreshold + 0.3));
                }
                return (toleranceOnThreshold + 0.3);
            }
        }

        /// <summary>
        /// Finds the reference cord's fiber for the current switch path. It returns that
        /// wavelength's result, or for NaN a result holding the maximum loss and reflectance over
        /// all results.
        /// </summary>
        private OpticalFiber.Result GetReferenceFiberResult(string name, double wavelength)
        {
            TestFiber fiberReference = this.OlmMeasurement.TestFibers.FindByName(name);
            if (fiberReference != null)
            {
                OpticalFiber fiber = fiberReference.Fibers.FindByOpticalSwitchPath(this.OlmMeasurement.OpticalSwitches.OpticalPath);
                if (fiber != null)
                {
                    if (!Double.IsNaN(wavelength))
                    {
                        return fiber.Results.FindByWavelength(wavelength);
                    }
                    if(fiber.Results.Count > 0)
                    {
                        OpticalFiber.Result maximum = new OpticalFiber.Result();
                        foreach (OpticalFiber.Result current in fiber.Results)
                        {
                            maximum.Loss = DspTools.Max(maximum.Loss, current.Loss);
                            maximum.Reflectance = DspTools.Max(maximum.Reflectance, current.Reflectance);
                        }
                        return maximum;
                    }
                }
            }
            return null;
        }
        #endregion
        
        private LinkElementPair GetFiberEndElementPair()
        {
            return LinkElementCollectionTools.GetFiberEndElement(olmMeasurement.LinkElements);
        }

        /// <summary>
        /// Returns the last top-level element carrying the Overflow status, or null.
        /// </summary>
        private BaseLinkElement GetFiberEndElement()
        {
            if(olmMeasurement.LinkElements.Count == 0)
                return null;
            
            BaseLinkElement result = null;

            foreach(LinkElement test in olmMeasurement.LinkElements)
            {
                if((test.Status & LinkElementStatus.Overflow) == LinkElementStatus.Overflow)
                {
                    result = test;
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Normal mode attaches the report to the element pair; any calibration sends it to the
        /// measurement's global list.
        /// </summary>
        private void AddLinkReport(LinkElementPair element, LinkReport linkReport)
        {
            if(calibration == CalibrationType.None)
            {
                AddLinkReportToElement(element, linkReport);
            }
            else
            {
                AddGlobalLinkReport(linkReport);
            }
        }
        
        /// <summary>
        /// The same report object goes to both the element and its group. Each call sets its
        /// Position, so it ends with the group's position.
        /// </summary>
        internal static void AddLinkReportToElement(LinkElementPair element, LinkReport linkReport)
        {
            AddLinkReportToElement(element.LinkElement, linkReport);

            if(element.IsGroup)
            {
                AddLinkReportToElement(element.GroupElement, linkReport);
            }
        }
        
        private static void AddLinkReportToElement(BaseLinkElement element, LinkReport linkReport)
        {
            if(null != element)
            {
                linkReport.Position = element.Position;
                element.LinkReports.AddUnique(linkReport);
            }
        }
        
        internal void AddGlobalLinkReport(LinkReport linkReport)
        {
          olmMeasurement.LinkReports.AddUnique(linkReport);
        }
        
        /// <summary>
        /// Reports the link end as not tested when any wavelength's loss is NaN or has a
        /// launch-level problem, unless a receive fiber exists or the ONT mode is on. 2×N splitter
        /// and PON last-mile measurements are skipped.
        /// </summary>
        private void CheckLinkEnd()
        {
            bool otdrConnected = IsOtdrPortConnected(olmMeasurement);
            if (otdrConnected)
            {
              LinkElementPair linkEnd = GetLinkEndElement();
              if (linkEnd.GroupElement != null)
              {
                linkEnd.GroupElement.LinkReports.RemoveLinkReport(typeof (EndOfLinkElementNotTestedLinkReport));
                linkEnd.LinkElement.LinkReports.RemoveLinkReport(typeof (EndOfLinkElementNotTestedLinkReport));
                if (IsTwoByNSplitter(olmMeasurement) ||
                    OlmAnalysis.IsPonLastMileMeasurement(olmMeasurement)) return;
                foreach (OlmPhysicalEvent physicalEvent in linkEnd.GroupElement.PhysicalEvents)
                {
                  if (Double.IsNaN(physicalEvent.PhysicalEvent.Loss) ||
                      ((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem))
                  {
                    if (olmMeasurement.ReceiveFiberLength == 0.0 && !MeasurementModeWithoutReceive)
                    {
                      AddLinkReportToElement(linkEnd, new EndOfLinkElementNotTestedLinkReport());
                      break;
                    }
                  }
                }
              }
            }
        }
        
        /// <summary>
        /// Runs the per-element checks on each top-level element, then the checks that look across
        /// the whole list.
        /// </summary>
        private void CheckElements(LinkElementCollection linkElements)
        {
            foreach(LinkElement linkElement in linkElements)
            {
                CheckGainer(linkElement);
                CheckMacrobend(linkElement);
                CheckSplitterRatio(linkElement);
                CheckDynamicRange(linkElement, olmMeasurement.Line != null);
                CheckWavelengthNotMeasured(linkElement);
            }
            CheckPossibleEndOfBranch(linkElements);
            CheckApparentLossDifferent(linkElements);
            CheckWaterPeakAttenuation(linkElements);
        }

        /// <summary>
        /// Runs only for units whose model name starts with one of two prefixes. Walking the
        /// top-level elements, it flags a fiber section before an event in the 1365–1395 nm window
        /// when the section shows excess loss and a steep fitted slope.
        /// </summary>
        private void CheckWaterPeakAttenuation(LinkElementCollection linkElements)
        {
            if (null == this.OlmMeasurement) throw new ArgumentNullException("OlmMeasurement");

            UnitInformation ui = this.olmMeasurement.UnitA;
            if (null == ui)
                return;

            if (!ui.ModelName.StartsWith("FTB-740C-CW18") && !ui.ModelName.StartsWith("FTB-740C-DWC"))
                return;

            LinkElement previousElement = null;
            foreach (LinkElement linkElement in linkElements)
            {
                bool foundOne = false;
                foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
                {
                    if (physicalEvent.Wavelength > 1365e-9 && physicalEvent.Wavelength < 1395e-9)
                    {
                        foundOne = true;
                        // Events closer than 5.0 to the start are skipped. Elements with no event
                        // in the window end the whole scan.
                        if (physicalEvent.PhysicalEvent.Position < 5.0) break;

                        FiberSection fiberSection = physicalEvent.PreviousFiberSection;
                        
                        MultiPulseEventAttribute attr = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

                        // A preceding element with loss above 5 dB, before a section shorter than
                        // 5000, is taken as a launch fiber and excuses the section.
                        bool launchFiberOk = (null != previousElement && previousElement.PhysicalEvents.FindByWavelength(physicalEvent.Wavelength).PhysicalEvent.Loss > 5.0 && fiberSection.Length < maximumLaunchFiberLength);
                        // The section is flagged when its loss exceeds 1.5 dB, the fit slope is
                        // below −0.0005, and the fit covers more than a fifth of it. Example: for
                        // a 2000 section the fit must exceed 400.
                        if (null != attr && null != attr.PreviousRbs.Lsa && null != fiberSection && !launchFiberOk
                            && !Double.IsNaN(fiberSection.Loss) && fiberSection.Loss > TypicalDFiberToCFiberLoss 
                            && attr.PreviousRbs.Lsa.Slope < -0.0005 && attr.PreviousRbs.Lsa.FitLength > fiberSection.Length/5.0)
                        {
                            linkElement.LinkReports.AddUnique(new HighFiberAttenuationLinkReport());
                            if(null == previousElement) break;
                            previousElement.LinkReports.AddUnique(new HighFiberAttenuationLinkReport());
                            break;
                        }
                    }
                }
                if(!foundOne) return;
                previousElement = linkElement;
            }
        }

        /// <summary>
        /// The first event with loss below −0.35 dB adds the gainer report, and the method stops.
        /// </summary>
        private static void CheckGainer(LinkElement element)
        {
            foreach(OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
            {
                if(physicalEvent.PhysicalEvent.Loss < minGainerLossValue)
                {
                    AddLinkReportToElement(element, new GainerLinkReport());
                    return;
                }
            }
        }
        
        /// <summary>
        /// A plain element is checked by its own type. For a group, only the sub-elements are
        /// checked.
        /// </summary>
        private static void CheckMacrobend(LinkElement element)
        {
            if (element.SubLinkElements.Count == 0)
            {
                if (element.Type == LinkElementType.Macrobend)
                {
                    AddLinkReportToElement(element, new MacrobendLinkReport());
                    return;
                }
            }
            else
            {
                foreach(SubLinkElement subElement in element.SubLinkElements)
                {
                    if(subElement.Type == LinkElementType.Macrobend)
                    {
                        AddLinkReportToElement(subElement, new MacrobendLinkReport());
                    }
                }
            }
        }
        
        private static void CheckSplitterRatio(LinkElement element)
        {
            if(element.Type == LinkElementType.Splitter)
            {
                if (0 != (element.Status & LinkElementStatus.SplitterRatioNotSpecified))
                {
                    AddLinkReportToElement(element, new SplitterRatioNotSpecifiedLinkReport());
                }
            }
        }

        /// <summary>
        /// An element that is not flagged Calibration and is not an OTDR communication fault is
        /// examined. It is reported when an event has a measured loss but a launch-level problem. A
        /// splitter of unspecified ratio whose loss is below the detection minimum gets an
        /// out-of-range report instead.
        /// </summary>
        internal static void CheckDynamicRange(LinkElement element, bool isLineMeasurement)
        {
            if(0 == (element.Status & LinkElementStatus.Calibration) && element.Type != LinkElementType.OtdrComFault)
            {
                foreach(OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                {
                    if(!Double.IsNaN(physicalEvent.PhysicalEvent.Loss)
                        && (physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem )
                    {
                        SubLinkElement mainElement = null;
                        if(element.SubLinkElements.Count > 0)
                        {
                            // The last sub-element with the same problem receives a copy of the
                            // report.
                            foreach(SubLinkElement subElement in element.SubLinkElements)
                            {
                                foreach(OlmPhysicalEvent subPhysicalEvent in subElement.PhysicalEvents)
                                {
                                    if(!Double.IsNaN(subPhysicalEvent.PhysicalEvent.Loss) 
                                        && (subPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem )
                                    {
                                        mainElement = subElement;
                                        break;
                                    }   
                                }
                            }
                        }
                        LinkReport report = null;
                        if (OlmAnalysis.IsSplitterType(element) && ((element.Status & LinkElementStatus.SplitterRatioNotSpecified) == LinkElementStatus.SplitterRatioNotSpecified))
                        {
                            double maximumSplitterThreshold = TemplateMatching.GetSplitterDetectionMinLoss(element, isLineMeasurement);
                            if (physicalEvent.PhysicalEvent.Loss < maximumSplitterThreshold)
                            {
                                report = new LinkLossOutOfRangeLinkReport();
                            }
                        }
                        if (report == null)
                        {
                            report = new ElementLossNotMeasuredLinkReport();
                        }
                        AddLinkReportToElement(element, report);
                        if(null != mainElement)
                        {
                            AddLinkReportToElement(mainElement, (LinkReport)report.Clone());
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reports elements whose loss is NaN at some wavelengths but not all. Single-event
        /// elements and elements holding a Launch event are skipped.
        /// </summary>
        private void CheckWavelengthNotMeasured(LinkElement element)
        {
            if(element.PhysicalEvents.Count == 1)
                return;
            int count = 0;
            foreach(OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
            {
                if(physicalEvent.PhysicalEvent.Type == EventType.Launch)
                    return;
                if(Double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                    count++;
            }
            if(count != 0 && count != element.PhysicalEvents.Count)
                AddLinkReportToElement(element, new LossNotMeasuredAtWavelengthLinkReport());
            foreach(SubLinkElement subElement in element.SubLinkElements)
            {
                count = 0;
                foreach(OlmPhysicalEvent physicalEvent in subElement.PhysicalEvents)
                {
                    if(Double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                        count++;
                }
                if(count != 0 && count != subElement.PhysicalEvents.Count)
                    AddLinkReportToElement(subElement, new LossNotMeasuredAtWavelengthLinkReport());
            }
        }
        
        /// <summary>
        /// For 2×N splitter measurements, scans backward to the nearest 2×N splitter. Exactly one
        /// element or sub-element with loss above 1 dB must be found, with every event at least 1
        /// dB, for it to be marked as a possible end of branch.
        /// </summary>
        private void CheckPossibleEndOfBranch(LinkElementCollection linkElements)
        {
            if(!olmMeasurement.IsTwoByNSplitter)
                return;

            foreach(BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator(true))
            {
                linkElement.LinkReports.RemoveLinkReport(typeof(PossibleEndOfBranchLinkReport));
            }

            LinkElement suspiciousLinkElement = null;
            SubLinkElement suspisiouSubLinkElement = null;
            bool doubleSplitter = false;
            // Scan the diagnosis by the end to handle splitter cascade
            for(int i = olmMeasurement.LinkElements.Count - 1; i >=0; i--)
            {
                LinkElement linkElement = olmMeasurement.LinkElements[i];
                
                if((linkElement.Status & LinkElementStatus.Calibration) == LinkElementStatus.Calibration)
                    continue; 
                
                for(int j = linkElement.SubLinkElements.Count - 1; j >= 0; j--)
                {
                    SubLinkElement subLinkElement = linkElement.SubLinkElements[j];
                    
                    if(subLinkElement.TwoByNSplitter)
                    {
                        doubleSplitter = true;
                        break;
                    }
                    double maximumEventLoss = Double.MinValue;
                    foreach (OlmPhysicalEvent event2 in subLinkElement.PhysicalEvents)
                    {
                        if (!Double.IsNaN(event2.PhysicalEvent.Loss))
                        {
                            maximumEventLoss = Math.Max(event2.PhysicalEvent.Loss, maximumEventLoss);
                        }
                    }
                    if(maximumEventLoss > 1.0)
                    {
                        // A second candidate means the case is ambiguous, and nothing is reported.
                        if(null != suspiciousLinkElement)
                            return;
                        suspiciousLinkElement = linkElement;
                        suspisiouSubLinkElement = subLinkElement;
                    }
                }
                
                if(linkElement.SubLinkElements.Count == 0 && linkElement.TwoByNSplitter)
                {
                    doubleSplitter = true;
                }
            
                if(doubleSplitter)
                    break;

                if(linkElement != suspiciousLinkElement)
                {
                    double maximumEventLoss = Double.MinValue;
                    foreach(OlmPhysicalEvent event2 in linkElement.PhysicalEvents)
                    {
                        if(!Double.IsNaN(event2.PhysicalEvent.Loss))
                        {
                            maximumEventLoss = Math.Max(event2.PhysicalEvent.Loss, maximumEventLoss);
                        }
                    }
                    if(maximumEventLoss > 1.0)
                    {
                        if(null != suspiciousLinkElement)
                            return;
                        suspiciousLinkElement = linkElement;
                    }
                }
            }
            
            if(!doubleSplitter)
                return;
            
            if(null == suspiciousLinkElement)
                return;
            
            foreach(OlmPhysicalEvent event2 in suspiciousLinkElement.PhysicalEvents)
            {
                // NaN losses do not block the report, because NaN < 1.0 is false.
                if(event2.PhysicalEvent.Loss < 1.0)
                    return;
            }
            
            AddLinkReportToElement(suspiciousLinkElement, new PossibleEndOfBranchLinkReport());
            if(null != suspisiouSubLinkElement)
            {
                AddLinkReportToElement(suspisiouSubLinkElement, new PossibleEndOfBranchLinkReport());
            }
        }
        
        /// <summary>
        /// For 2×N splitter links, marks every element after the last 2×N splitter as having an
        /// apparent loss, reflectance or both that differs, according to which values were
        /// measured.
        /// </summary>
        private void CheckApparentLossDifferent(LinkElementCollection linkElements)
        {
            if(!olmMeasurement.IsTwoByNSplitter)
                return;

            foreach(BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator(true))
            {
                linkElement.LinkReports.RemoveLinkReport(typeof(ApparentLossDifferentLinkReport));
                linkElement.LinkReports.RemoveLinkReport(typeof(ApparentLossReflectanceDifferentLinkReport));
                linkElement.LinkReports.RemoveLinkReport(typeof(ApparentReflectanceDifferentLinkReport));
            }

            if(!IsTwoByNSplitter(olmMeasurement))
                return;

            // Scan the diagnosis by the end to handle splitter cascade
            for(int i = olmMeasurement.LinkElements.Count - 1; i >=0; i--)
            {
                LinkElement linkElement = olmMeasurement.LinkElements[i];
                
                // Calibration elements are skipped unless they are the link end.
                if((linkElement.Status & LinkElementStatus.Calibration) == LinkElementStatus.Calibration
                    && ((linkElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd))
                    continue; 

                if(linkElement.SubLinkElements.Count > 0)
                {
                    bool doubleSplitter = false;
                    for(int j = linkElement.SubLinkElements.Count - 1; j >= 0; j--)
                    {
                        SubLinkElement subLinkElement = linkElement.SubLinkElements[j];
                        if(subLinkElement.TwoByNSplitter)
                        {
                            doubleSplitter = true;
                            break;
                        }
                        ApplyApparentLossReflectanceDifferent(subLinkElement);
                    }
                    if(doubleSplitter) break;
                }
                
                if(linkElement.TwoByNSplitter)
                {
                    break;
                }
                ApplyApparentLossReflectanceDifferent(linkElement);
            }
        }
        
        /// <summary>
        /// Picks one report: loss and reflectance both measured, only loss, or only reflectance.
        /// With neither, it adds nothing.
        /// </summary>
        private void ApplyApparentLossReflectanceDifferent(BaseLinkElement baseLinkElement)
        {
            bool haveLossValue = false;
            bool haveReflectanceValue = false;
            
            foreach(OlmPhysicalEvent physicalEvent in baseLinkElement.PhysicalEvents)
            {
                if(!Double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                    haveLossValue = true;
                if(!Double.IsNaN(physicalEvent.PhysicalEvent.Reflectance))
                    haveReflectanceValue = true;
                if(haveLossValue && haveReflectanceValue)
                    break;
            }
            
            if(haveLossValue && haveReflectanceValue)
            {
                AddLinkReportToElement(baseLinkElement, new ApparentLossReflectanceDifferentLinkReport());
                return;
            }
            
            if(haveLossValue)
            {
                AddLinkReportToElement(baseLinkElement, new ApparentLossDifferentLinkReport());
                return;
            }
            
            if(haveReflectanceValue)
            {
                AddLinkReportToElement(baseLinkElement, new ApparentReflectanceDifferentLinkReport());
            }
        }
        
        /// <summary>
        /// More than one element means connected. A single element with exactly two sub-elements,
        /// the second a switch, is not connected. Otherwise more sub-elements, or a backscatter fit
        /// after it that is not in noise, means connected.
        /// </summary>
        private static bool IsOtdrPortConnected(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.LinkElements.Count > 1)
                return true;
            if(olmMeasurement.LinkElements.Count == 1)
            {
                LinkElement firstLinkElement = olmMeasurement.LinkElements[0];
                if (firstLinkElement.SubLinkElements.Count == 2 &&
                  firstLinkElement.SubLinkElements[1].Type == LinkElementType.Switch)
                    return false;
                if(firstLinkElement.SubLinkElements.Count > 1)
                    return true;
                foreach(OlmPhysicalEvent physicalEvent in firstLinkElement.PhysicalEvents)
                {
                    MultiPulseEventAttribute attribute = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if(attribute != null && attribute.NextRbs.Lsa != null && !attribute.NextRbs.IsInNoise)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Requires both the measurement flag and the element list's own 2×N splitter flag.
        /// </summary>
        private static bool IsTwoByNSplitter(OlmMeasurement olmMeasurement)
        {
            if((null == olmMeasurement) || (!olmMeasurement.IsTwoByNSplitter))
                return false;
            return olmMeasurement.LinkElements.IsTwoByNSplitter;
        }

        #endregion
        #region internalEvent
        public void ApplyDiagnosisInternalEventElement(BaseLinkElement linkElement)
        {
            if((linkElement.Status & LinkElementStatus.InternalEvent) != 0)
            {
                AddLinkReportToElement(linkElement, new InternalEventStatusLinkReport());
            }
        }

        public void RemoveDiagnosisInternalEventElement(BaseLinkElement linkElement)
        {
            if((linkElement.Status & LinkElementStatus.InternalEvent) == 0)
            {
                linkElement.LinkReports.RemoveLinkReport(typeof(InternalEventStatusLinkReport));
            }
        }
        #endregion

        /// <summary>
        /// True only when custom elements named OntDetected and OntNotDetected are both present.
        /// </summary>
        private bool IsOntEnabled()
        {
            CustomElement onu = null;
            CustomElement noOnu = null;

            foreach(CustomElement element in this.OlmMeasurement.CustomElements)
            {
                if(element.Name.Equals("OntDetected"))
                {
                    onu = element;
                }
                else if(element.Name.Equals("OntNotDetected"))
                {
                    noOnu = element;
                }
            }			
            if(null == onu || null == noOnu)
                return false;
            return true;		
        }
    }
}
