namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;

    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Olm;
    using Ralsanex.Olm.SignalProcessing;
    using Ralsanex.Olm.LinkReports;

    using OtdrEvent = Ralsanex.Otdr.Event;
    using EventAnalysis = Ralsanex.Olm.SignalProcessing.EventAnalysis;

    /// <summary>
    /// The line analysis class. This class will perform the complete analysis
    /// for any given measurement. This it the "golden" class where we do all the
    /// elaborate, intelligent analysis from the raw OLM measure stored in
    /// OlmMeasurement struct to LinkElements.
    /// </summary>
    public class OlmLineAnalysis
    {
        #region Static Fields

        /// <summary>
        /// The observed and detected real injection loss on link are:
        /// case B:                    4.1dB   6.6dB
        /// case A:           3.8dB    3.85dB  6.6dB
        /// case D & E:       5.1dB    5.3dB   4.45dB
        /// case C & F:       3.65dB   3.9dB   3.7dB
        /// case I:           7.8dB    9.2dB   7.15dB
        /// case H & J:       4.9dB    4.55dB  4.9dB
        /// case K & M:       3.9dB    3.75dB  3.55dB
        /// case L:           3.6dB    4.75dB  4.55dB
        /// The goal is to add a safety margin bufrer to avoid in-detect cases
        /// such as FA-5098, so the detected value is taken as maximum but a safety
        /// guard of 2dB is implemented. Tests shows that the injection loss is about
        /// 1.5dB lower wehin detected falsly, so by applying the guard we have a better
        /// accuracy.
        /// </summary>
        public static readonly double MaximumInjectionLossCompensation = 2.0;
        #endregion


        #region Fields
        /// <summary>
        /// The fit precision to be used during the fitting process
        /// </summary>
        private double fitPrecision;

        /// <summary>
        /// The fit maximum iterations to be used during the fitting process
        /// </summary>
        private long fitMaxIterations;

        /// <summary>
        /// The hrd removed by user
        /// </summary>
        private LinkElementCollection removedHrd;

        /// <summary>
        /// The deleted hrd by user
        /// </summary>
        private LinkElementCollection deletedHrd;

        /// <summary>
        /// Reference measurement
        /// </summary>
        private readonly OlmMeasurement reference;

        /// <summary>
        /// The local reference measurement
        /// </summary>
        private readonly OlmMeasurement localReference;

        /// <summary>
        /// The measurement used to store intermediate results from OTDR to final data
        /// </summary>
        private OlmMeasurement measure;

        /// <summary>
        /// The output reference is the measurement stored as header for the changing data.
        /// It's essentially a copy of the measure data after refreshing RBS, minus intermediate events,
        /// viewed as the real baseline data.
        /// This is for tables at 1xN splitter locations
        /// </summary>
        private OlmMeasurement outputReference;

        /// <summary>
        /// The rl nulling measurement if exists
        /// </summary>
        private OlmMeasurement rlNulling;

        /// <summary>
        /// Event detection of CD function
        /// </summary>
        private bool eventDetection;

        /// <summary>
        /// The link start position
        /// </summary>
        private double linkStartPosition;

        /// <summary>
        /// The injection loss at link start
        /// </summary>
        private double injectionLossAtLinkStart;

        /// <summary>
        /// The link loss deviation.
        /// </summary>
        private double linkLossDeviation;

        /// <summary>
        /// The tolerance, in meters, on the position deviation used to associate detected and known HRDs
        /// </summary>
        private const double relativeErrorOnPositionTolerance = 2.00;

        /// <summary>
        /// The TAM is present.
        /// </summary>
        private bool tamIsPresent;

        /// <summary>
        /// RBS that are detected afterwards (i.e. not the Loss table) 
        /// are to be reported, in addition to the Loss table in reference
        /// </summary>
        private bool updateReportingTraceInOutputRef;

        /// <summary>
        /// The Line states
        /// </summary>
        private LineProperties lineStates = LineProperties.None;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:OlmLineAnalysis"/> class.
        /// This should be the measure from OLM including traces. This measure is
        /// considered as the current master data for analysis.
        /// </summary>
        /// <param name="measure">
        /// The measure.
        /// </param>
        /// <param name="outputReference">
        /// The output reference.
        /// </param>
        public OlmLineAnalysis(OlmMeasurement measure, OlmMeasurement outputReference)
            : this(measure, null, null, outputReference)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OlmLineAnalysis
        /// This should be the measure from OLM including traces. This measure is
        /// considered as the current master data for analysis.
        /// </summary>
        /// <param name="measure">
        /// The measure.
        /// </param>
        /// <param name="reference">
        /// The reference.
        /// </param>
        /// <param name="outputReference">
        /// The output reference.
        /// </param>
        public OlmLineAnalysis(
            OlmMeasurement measure,
            OlmMeasurement reference,
            OlmMeasurement outputReference)
            : this(measure, reference, null, outputReference)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OlmLineAnalysis
        /// This should be the measure from OLM including traces. This measure is
        /// considered as the current master data for analysis.
        /// </summary>
        /// <param name="measure">
        /// The measure.
        /// </param>
        /// <param name="reference">
        /// The reference.
        /// </param>
        /// <param name="localReference">
        /// The local reference.
        /// </param>
        /// <param name="outputReference">
        /// The output reference.
        /// </param>
        public OlmLineAnalysis(
            OlmMeasurement measure,
            OlmMeasurement reference,
            OlmMeasurement localReference,
            OlmMeasurement outputReference)
        {
            this.measure = measure;
            this.reference = reference;
            this.outputReference = outputReference;
            this.localReference = localReference;

            this.linkLossDeviation = 1;
            this.removedHrd = new LinkElementCollection();
            this.deletedHrd = new LinkElementCollection();

            if (this.measure != null)
            {
                this.measure.EnsureLineIsCreated();
            }

            if (this.reference != null)
            {
                this.reference.EnsureLineIsCreated();
            }

            if (this.outputReference != null)
            {
                this.outputReference.EnsureLineIsCreated();
            }

            if (this.localReference != null)
            {
                this.localReference.EnsureLineIsCreated();
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// The line properties used as states of the analysis.
        /// </summary>
        [Flags]
        public enum LineProperties
        {
            None = 0,
            P2MP = 1,
            MonitorHrd = 2,
            DetectHrd = 4,
            InitLine = 8,
            ValidateHrdPresence = 16,
            NewPeakFound = 32,
            RecoverLine = 64,
            DetectLinkElements = 128,
            RbsReferenceRefresh = 256,
            AutomaticLocateFault = 512,
            ForcedLocateFault = 1024,
            TestInjectionLoss = 2048,
            Nulling = 4096,
            AdHoc = 8192,
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the deleted hrd.
        /// </summary>
        public LinkElementCollection DeletedHrd
        {
            get { return this.deletedHrd; }
            set { this.deletedHrd = value; }
        }

        /// <summary>
        /// Gets the current measure data to analyse. This must include full
        /// trace data and no element
        /// </summary>
        public OlmMeasurement Measure
        {
            get
            {
                return this.measure;
            }

            set
            {
                this.measure = value;
            }
        }

        /// <summary>
        /// Gets the measurment data used as reference.
        /// </summary>
        public OlmMeasurement Reference
        {
            get
            {
                return this.reference;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the new OTDR analysis is used.
        /// </summary>
        public bool UseNewOTDRanalysis
        {
            get { return this.useNewOTDRanalysis; }
            set { this.useNewOTDRanalysis = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating TAM form is used on the line.
        /// </summary>
        public bool TamIsPresent
        {
            get { return this.tamIsPresent; }
            set { this.tamIsPresent = value; }
        }

        /// <summary>
        /// Gets or sets the link loss deviation.
        /// This value has to be used i.e. for dbm validation.
        /// It has no other purpose than reporting information at
        /// the livel of the retuslted OLM measurement.
        /// </summary>
        public double LinkLossDeviation
        {
            get { return this.linkLossDeviation; }
            set { this.linkLossDeviation = value; }
        }

        /// <summary>
        /// Gets the local reference.
        /// </summary>
        public OlmMeasurement LocalReference
        {
            get
            {
                return this.localReference;
            }
        }

        /// <summary>
        /// Gets or sets the output reference.
        /// </summary>
        public OlmMeasurement OutputReference
        {
            get
            {
                return this.outputReference;
            }

            set
            {
                this.outputReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the rl nulling.
        /// </summary>
        public OlmMeasurement RlNulling
        {
            get
            {
                return this.rlNulling;
            }

            set
            {
                this.rlNulling = value;
            }
        }

        /// <summary>
        /// Gets or sets the event detection.
        /// </summary>
        public bool EventDetection
        {
            get
            {
                return this.eventDetection;
            }

            set
            {
                this.eventDetection = value;
            }
        }

        /// <summary>
        /// Gets the injection loss at link start.
        /// This is measured at each Monitoring/LongPulse/DetectingHrd
        /// with the goal to adjust the limit Hrd thresholds based on
        /// the observed injection loss.
        /// </summary>
        public double InjectionLossAtLinkStart
        {
            get { return this.injectionLossAtLinkStart; }
        }

        double injectionLossAtLinkStartOnRef = double.NaN;
        /// <summary>
        /// Gets or sets the injection loss at link start.
        /// This is measured at each Monitoring/LongPulse/DetectingHrd
        /// with the goal to adjust the limit Hrd thresholds based on
        /// the observed injection loss.
        /// </summary>
        public double InjectionLossAtLinkStartOnRef
        {
            get { return this.injectionLossAtLinkStartOnRef; }
            set { this.injectionLossAtLinkStartOnRef = value; }
        }

        /// <summary>
        /// Gets or sets the link start position.
        /// </summary>
        public double LinkStartPosition
        {
            get { return this.linkStartPosition; }
        }

        /// <summary>
        /// Gets the line states.
        /// </summary>
        public LineProperties LineStates
        {
            get { return this.lineStates; }
        }

        /// <summary>
        /// Will perform a logical OR with the current line status and the parameter line status to build a new line status
        /// </summary>
        /// <param name="lineState">
        /// The line state.
        /// </param>
        public void SetLineState(LineProperties lineState)
        {
            this.lineStates |= lineState;
        }

        /// <summary>
        /// Check if the given linestate is part of the current line status
        /// </summary>
        /// <param name="lineState">
        /// The line state.
        /// </param>
        /// <returns>
        /// True if the current line status contains the parameter line state
        /// </returns>
        public bool IsLineState(LineProperties lineState)
        {
            return (this.lineStates & lineState) == lineState;
        }

        bool useNewOTDRanalysis = true;

        bool properFiberSectionFound = true;
        /// <summary>
        /// Gets a value indicating whether proper fiber section is found.
        /// </summary>
        public bool ProperFiberSectionFound
        {
            get { return this.properFiberSectionFound; }
        }
        
        /// <summary>
        /// Gets or sets the fit precision.
        /// </summary>
        public double FitPrecision
        {
            get { return this.fitPrecision; }
            set { this.fitPrecision = value; }
        }

        /// <summary>
        /// Gets or sets the fit maximum iterations.
        /// </summary>
        public long FitMaxIterations
        {
            get { return this.fitMaxIterations; }
            set { this.fitMaxIterations = value; }
        }

        /// <summary>
        /// Gets or sets the removed hrd.
        /// </summary>
        public LinkElementCollection RemovedHrd
        {
            get { return this.removedHrd; }
            set { this.removedHrd = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The analyse detect hrd.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseDetectHrd(SinglePulseTraceCollection traces)
        {
            // Only HRD detection traces are analysed; peaks are fitted before the installed type
            // is read so that the traces are ready for DetectHRD.
            SinglePulseTraceCollection hrdTraces = this.FilterHrdTraces(traces);

            this.DetectPeaksOnHrdTrace(hrdTraces);

            HrdCollection hrdCollection = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.Measure.LinkElements);

            // The line must have at least one installed HRD; only the first installed type is
            // analysed.
            if (hrdCollection.Count == 0)
            {
                return;
            }

            Hrd hrdType = hrdCollection[0];

            HrdDetection hrdDetection = this.DetectHRD(hrdTraces, hrdType);

            LinkElementCollection knownHrdElement = LinkElementCollectionTools.GetAllElementWithHrd(
                this.OutputReference.LinkElements, hrdType, true);

            // Dilatation is corrected only when the output reference already holds HRDs of this
            // type to align against.
            if (knownHrdElement.Count > 0)
            {
                OlmLinePositionCompensation correctDilatation = new OlmLinePositionCompensation();
                correctDilatation.CorrectLinkDilatation(this.measure, hrdDetection.DetectedHrdElements);
            }

            LinkElementCollection detectedHrdElement = LinkElementCollectionTools.GetAllElementWithHrd(
                this.Measure.LinkElements, hrdType, true);

            LinkElementCollection newHrDetected = new LinkElementCollection();
            LinkElementCollection confirmedDetectHrd = new LinkElementCollection();
            
            // The order of these steps matters: conflicts are sorted out first, peaks are then
            // updated, non-conflicting HRDs added, diagnostics applied, and only then are values
            // set on the new HRDs.
            hrdDetection.ProcessNewConflicts(detectedHrdElement, newHrDetected);
            hrdDetection.UpdateHrdPeakValues(detectedHrdElement, confirmedDetectHrd);
            hrdDetection.AddNonConflictHrdElement(detectedHrdElement, newHrDetected);
            hrdDetection.ApplyDiagnosticOnKnownHrd(detectedHrdElement, newHrDetected);
            hrdDetection.SetNewDetectedHrdValuesFromLinkElement(newHrDetected);

            // ////// Very specific case of external HRD detected on a known HRD location. 
            // ////// The fit don't detect the peak because the external HRD is close to the peak of the known HRD
            // ////// This is quite rare cases but may be seen with a suspicious contamination
            if (newHrDetected.Count == 0)
            {
                double referenceLoss = hrdDetection.ComputeHrdMedianLoss(knownHrdElement);
                double measureLoss = hrdDetection.ComputeHrdMedianLoss(detectedHrdElement);
                double deltaLoss = referenceLoss - measureLoss;
                hrdDetection.DetectNewHrdByPeakIncrease(detectedHrdElement, newHrDetected, deltaLoss);
            }

            bool addHrdIsOk = this.AddNewHrdToLineMeasure(newHrDetected, this.Measure);
            // Without a proper fiber section the link start is uncertain, so new HRDs go on the
            // measure only and stay out of the output reference.
            if (this.properFiberSectionFound)
            {
                this.AddNewHrdToLineMeasure(newHrDetected, this.OutputReference, false);
            }         

            // return the element that has max loss and add the max loss value to the hrd type element
            LinkElement elementMaxLoss = this.FindMaxLossOnLine(this.Measure, hrdType);

            LinkResult linkResult = this.Measure.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
            if (linkResult != null && elementMaxLoss != null)
            {
                linkResult.Loss = elementMaxLoss.Hrd.Loss;
                linkResult.LossAccuracy = elementMaxLoss.Hrd.LossAccuracy;
            }

            this.Measure.LinkLength = this.FindMaxLengthOnLine(this.measure);
            // Any confirmed HRD change, HRD loss deviation or missing fiber section counts as a
            // fault; the output reference is then left untouched so the baseline is not updated
            // from a faulty measure.
            bool isFaultSmallDial = confirmedDetectHrd.Count > 0 || FaultAnalysis.CheckHrdLossDeviation(this.Measure, this.OutputReference) || !ProperFiberSectionFound ;

            if (!isFaultSmallDial)
            {
                this.UpdateOutputReferenceHrdTraces(hrdTraces);

                this.UpdateHrdLoss(detectedHrdElement, knownHrdElement);
                if (this.IsLineState(LineProperties.InitLine) ||
                    this.IsLineState(LineProperties.RecoverLine))
                {
                    // On init or recovery all link results are copied; in normal detection only
                    // the reflective wavelength result is updated.
                    this.outputReference.LinkResults = (LinkResultCollection)this.Measure.LinkResults.Clone();
                }
                else
                { 
                    LinkResult linkResultOutputReferenceUpdate = this.OutputReference.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
                    if (linkResultOutputReferenceUpdate != null && elementMaxLoss != null)
                    {
                        linkResultOutputReferenceUpdate.Loss = elementMaxLoss.Hrd.Loss;
                        linkResultOutputReferenceUpdate.LossAccuracy = elementMaxLoss.Hrd.LossAccuracy;
                    }                   
                }

                this.OutputReference.LinkLength = this.Measure.LinkLength;
                // The final-analysis attribute is set only outside init/recovery and only when no
                // HRD was found still on line.
                if (!this.IsLineState(LineProperties.InitLine) &&
                    !this.IsLineState(LineProperties.RecoverLine) &&
                    addHrdIsOk)
                {
                    this.OutputReference.Line.RbsTracesStatus |= RbsTraceStatus.FinalAnalysisAttribute;
                }
            }
        }

        /// <summary>
        /// The analyse monitor hrd.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseMonitorHrd(SinglePulseTraceCollection traces)
        {
            SinglePulseTraceCollection hrdTraces = this.FilterHrdTraces(traces);

            this.DetectPeaksOnHrdTrace(hrdTraces);

            // HRD detection
            HrdCollection hrdCollection = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.Measure.LinkElements);

            if (hrdCollection.Count == 0)
            {
                return;
            }

            Hrd hrdType = hrdCollection[0];

            // Reference Injection loss
            LinkResult linkResult = this.OutputReference.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
            // The reference injection loss comes from the output reference at the HRD wavelength;
            // if none exists the previous value is kept.
            if (linkResult != null)
            {
                this.injectionLossAtLinkStartOnRef = linkResult.TestInjectionLoss;
            }

            LinkElementCollection knownHrdElement = LinkElementCollectionTools.GetAllElementWithHrd(
                this.Measure.LinkElements, hrdType, true);

            LinkElementCollection confirmedDetectHrd = new LinkElementCollection();

            HrdDetection hrdDetection = new HrdDetection();

            // InjectionLoss and reference were not available before:
            hrdDetection.InjectionLossAtLinkStart = this.InjectionLossAtLinkStart;
            hrdDetection.InjectionLossAtLinkStartOnRef = this.InjectionLossAtLinkStartOnRef;
            hrdDetection.DetectionTraces = hrdTraces;

            hrdDetection.FilldetectedLinkElementsCollection(hrdType);

            SinglePulseTrace tempDiaTrace = hrdTraces.FindByWavelength(hrdType.ReflectiveWavelength);
            if (tempDiaTrace != null)
            {
                hrdDetection.SetReference(tempDiaTrace.InternalReferenceEvent, hrdType);
            }

            if (knownHrdElement.Count > 0)
            {                
                OlmLinePositionCompensation correctDilatation = new OlmLinePositionCompensation();

                // Split known and acquired element until first OLP
                LinkElementCollection referenceHrdAfterOlp = new LinkElementCollection();

                // Get OLP
                LinkElementCollection line1mOlp = LinkElementCollectionTools.GetSplitters(this.Measure.LinkElements, 1);
                // Without a first-level splitter, HRDs beyond link start + 50 m are used for
                // dilatation; with one, those beyond splitter + 10 m, e.g. splitter at 1200 m
                // gives 1210 m.
                double positionFirstOlp = this.LinkStartPosition + 50.0;
                if (line1mOlp.Count > 0)
                {
                    positionFirstOlp = line1mOlp[0].Position + 10.0;
                }

                foreach (LinkElement linkElement in hrdDetection.DetectedLinkElements)
                {
                    if (linkElement.Position > positionFirstOlp)
                    {
                        referenceHrdAfterOlp.Add(linkElement);
                    }
                }

                correctDilatation.CorrectLinkDilatation(this.Measure, referenceHrdAfterOlp);
            }

            hrdDetection.FillHrdDetectedLinkElementCollection(knownHrdElement, hrdType);
            hrdDetection.EvaluateMinDeltaPeakOnRefEvent();
            hrdDetection.UpdateHrdPeakValues(knownHrdElement, confirmedDetectHrd);
            hrdDetection.ProcessHrdInConflict(knownHrdElement);

            this.Measure.LinkLength = this.FindMaxLengthOnLine(this.Measure);

            // Get max loss on Line considering only RBS
            LinkElement elementMaxLoss = this.FindMaxLossOnLine(this.Measure, hrdType);

            if (elementMaxLoss != null)
            {
                linkResult = this.Measure.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
                if (linkResult != null)
                {
                    linkResult.Loss = elementMaxLoss.Hrd.Loss;
                    linkResult.LossAccuracy = elementMaxLoss.Hrd.LossAccuracy;
                }
            }

            // Unlike detection, the output reference HRD losses are updated only when no fault is
            // seen; link results and traces of the reference are not touched here.
            bool isFaultSmallDial = confirmedDetectHrd.Count > 0 || FaultAnalysis.CheckHrdLossDeviation(this.Measure, this.OutputReference);

            if (!isFaultSmallDial)
            {
                LinkElementCollection referenceHrdCollection = 
                    LinkElementCollectionTools.GetAllElementWithHrd(this.OutputReference.LinkElements, hrdType, true);
                this.UpdateHrdLoss(knownHrdElement, referenceHrdCollection);
            }
        }

        /// <summary>
        /// Detects the HRDs on the hrd traces.
        /// </summary>
        /// <param name="hrdTraces">The hrd traces.</param>
        /// <param name="hrdType">The hrd type.</param>
        /// <returns>The <see cref="HrdDetection"/> holding the detected HRDs.</returns>
        private HrdDetection DetectHRD(SinglePulseTraceCollection hrdTraces, Hrd hrdType)
        {
            // Echo flags from an earlier run are cleared before detection so stale echoes are not
            // kept.
            LinkElementCollectionTools.ClearAllEchos(this.measure.LinkElements);

            // Get first OLP position
            double positionFirstOlp = double.NaN;
            LinkElementCollection line1mOlp = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);
            if (line1mOlp.Count > 0)
            {
                positionFirstOlp = line1mOlp[0].Position;
            }

            // Reference injection loss
            LinkResult linkResult = this.outputReference.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
            if (linkResult != null)
            {
                this.injectionLossAtLinkStartOnRef = linkResult.TestInjectionLoss;
            }

            HrdDetection hrdDetection = new HrdDetection();
            hrdDetection.InjectionLossAtLinkStart = this.injectionLossAtLinkStart;
            hrdDetection.InjectionLossAtLinkStartOnRef = this.injectionLossAtLinkStartOnRef;
            hrdDetection.DetectionTraces = hrdTraces;

            if (hrdTraces.Count > 0)
            {
                hrdDetection.ReferenceElement = hrdTraces[0].InternalReferenceEvent;
            }

            hrdDetection.DetectHrds(hrdType, positionFirstOlp);

            ////// Find Possible Hrd Echo
            hrdDetection.DetectPossibleHrdEcho(hrdType, positionFirstOlp);

            ////// Remove Possible Echo which is weaker than a closer detected HRD.
            hrdDetection.RemovePossibleEcho();

            return hrdDetection;
        }

        /// <summary>
        /// Adds the new detected HRDs to the line measure, with diagnostics.
        /// </summary>
        /// <param name="newHrDetected">The new detected HRDs.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <returns>True if the HRDs were added without diagnostic.</returns>
        private bool AddNewHrdToLineMeasure(LinkElementCollection newHrDetected, OlmMeasurement olmMeasure)
        {
            return this.AddNewHrdToLineMeasure(newHrDetected, olmMeasure, true);
        }

        /// <summary>
        /// Adds the new detected HRDs to the line measure.
        /// </summary>
        /// <param name="newHrDetected">The new detected HRDs.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="applyDiagnostics">If true, link reports are added to the HRDs.</param>
        /// <returns>True if the HRDs were added without diagnostic.</returns>
        private bool AddNewHrdToLineMeasure(LinkElementCollection newHrDetected, OlmMeasurement olmMeasure, bool applyDiagnostics)
        {
            LinkElementCollection newHrds = (LinkElementCollection)newHrDetected.Clone();
            LinkElementCollection hrdToDetect = LinkElementCollectionTools.GetHrdToDetect(olmMeasure.LinkElements);

            // Only one placeholder HRD can be resolved per run, because a single detected HRD
            // takes over its ID.
            if (hrdToDetect.Count > 1)
            {
                throw new NotSupportedException("Association of many new HRDs to detected HRDs is not supported yet, HRDs must be added one by one for proper ID association");
            }

            bool removedHrdIsOk = true;
            bool deletedHrdIsOk = true;

            // HRDs removed by the user but still detected on the line
            foreach (LinkElement removed in this.removedHrd)
            {
                // Matching uses a 0.5 tolerance; each detected HRD matched to a removed or deleted
                // one is taken out of newHrds so it is not also reported as new.
                LinkElement detected = LinkElementCollectionTools.FindCorrespondingLinkElement(removed, newHrds, 0.5);
                if (detected != null)
                {
                    LinkElement onLine = LinkElementCollectionTools.FindCorrespondingLinkElement(removed, olmMeasure.LinkElements, 0.5);
                    // FindCorrespondingLinkElement is assumed to find the removed HRD on the line
                    // when it found it among the detected ones; no null check is made.
                    onLine.Hrd.Status = HrdStatus.Active;
                    onLine.Hrd.Loss = detected.Hrd.Loss;
                    onLine.Hrd.TotalLoss = detected.Hrd.TotalLoss;
                    if (applyDiagnostics)
                    {
                        onLine.Hrd.LinkReports.Add(new HrdStillOnLineLinkReport());
                        removedHrdIsOk = false;
                    }

                    newHrds.Remove(detected);
                }
            }

            // HRDs deleted by the user but still detected on the line
            MultiLinkElement virtualSplitter = null;
            foreach (LinkElement deleted in this.deletedHrd)
            {
                LinkElement detected = LinkElementCollectionTools.FindCorrespondingLinkElement(deleted, newHrds, 0.5);
                if (detected != null)
                {
                    // A deleted HRD is no longer on the line, so a clone is re-added on a virtual
                    // splitter branch with status StillOnLine.
                    LinkElement clone = (LinkElement)deleted.Clone();
                    clone.Hrd.Loss = detected.Hrd.Loss;
                    clone.Hrd.TotalLoss = detected.Hrd.TotalLoss;
                    if (applyDiagnostics)
                    {
                        clone.Hrd.LinkReports.Add(new HrdStillOnLineLinkReport());
                        deletedHrdIsOk = false;
                    }

                    virtualSplitter = FindVirtualSplitter(olmMeasure);
                    this.AddHrdToNewLine(clone, olmMeasure, virtualSplitter, HrdStatus.Active);
                    newHrds.Remove(detected);
                }
            }

            if (hrdToDetect.Count == 1)
            {
                Hrd hrdTypeToDetect = hrdToDetect[0].Hrd;

                // With a placeholder to detect but nothing new found, false is returned before the
                // removed/deleted checks below.
                if (newHrds.Count == 0)
                {
                    if (applyDiagnostics)
                    {
                        hrdToDetect[0].Hrd.LinkReports.Add(new NoNewHrdDetectedLinkReport());
                    }

                    return false;
                }

                if (newHrds.Count == 1)
                {
                    // Replace the HRD to detect by the detected one
                    LinkElement hrdElementToDetect = hrdToDetect[0];
                    // A single new HRD takes the placeholder's position, its event at the
                    // reflective wavelength and its ID, so the user-defined element keeps its
                    // identity.
                    LinkElement detectedElement = (LinkElement)newHrds[0].Clone();
                    hrdElementToDetect.Position = detectedElement.Position;
                    OlmPhysicalEvent physicalEvent = detectedElement.PhysicalEvents.FindByWavelength(hrdTypeToDetect.ReflectiveWavelength);
                    hrdElementToDetect.PhysicalEvents.Clear();
                    hrdElementToDetect.PhysicalEvents.Add(physicalEvent);
                    detectedElement.Hrd.ID = hrdElementToDetect.Hrd.ID;
                    hrdElementToDetect.Hrd = detectedElement.Hrd;
                    hrdElementToDetect.Hrd.Status = HrdStatus.Detect;
                }
                else
                {
                    // Many HRDs detected, add them on the virtual splitter
                    if (virtualSplitter == null)
                    {
                        virtualSplitter = FindVirtualSplitter(olmMeasure);
                    }

                    hrdToDetect[0].Hrd.Status = HrdStatus.MultipleDetected;
                    this.AddHrdToNewLine(newHrds, olmMeasure, virtualSplitter);
                }
            }

            // False is returned only when some removed or deleted HRD is still seen and
            // diagnostics were applied; without diagnostics these flags never change.
            bool returnValue = true;
            if (this.removedHrd.Count > 0 && !removedHrdIsOk)
            {
                returnValue = false;
            }

            if (this.deletedHrd.Count > 0 && !deletedHrdIsOk)
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Adds the HRDs on new lines of the splitter.
        /// </summary>
        /// <param name="hrdToAdd">The HRDs to add.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="splitter">The splitter.</param>
        private void AddHrdToNewLine(LinkElementCollection hrdToAdd, OlmMeasurement olmMeasure, MultiLinkElement splitter)
        {
            this.AddHrdToNewLine(hrdToAdd, olmMeasure, splitter, HrdStatus.Detect);
        }

        /// <summary>
        /// Adds the HRD on a new line of the splitter.
        /// </summary>
        /// <param name="hrdToAdd">The HRD to add.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="splitter">The splitter.</param>
        private void AddHrdToNewLine(LinkElement hrdToAdd, OlmMeasurement olmMeasure, MultiLinkElement splitter)
        {
            this.AddHrdToNewLine(hrdToAdd, olmMeasure, splitter, HrdStatus.Detect);
        }

        /// <summary>
        /// Adds the HRD on a new line of the splitter.
        /// </summary>
        /// <param name="hrdToAdd">The HRD to add.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="splitter">The splitter.</param>
        /// <param name="status">The status given to the HRD.</param>
        private void AddHrdToNewLine(LinkElement hrdToAdd, OlmMeasurement olmMeasure, MultiLinkElement splitter, HrdStatus status)
        {
            LinkElementCollection hrdCollection = new LinkElementCollection();
            hrdCollection.Add(hrdToAdd);
            this.AddHrdToNewLine(hrdCollection, olmMeasure, splitter, status);
        }

        /// <summary>
        /// Adds the HRDs on new lines of the splitter.
        /// </summary>
        /// <param name="hrdToAdd">The HRDs to add.</param>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="splitter">The splitter.</param>
        /// <param name="status">The status given to the HRDs.</param>
        private void AddHrdToNewLine(LinkElementCollection hrdToAdd, OlmMeasurement olmMeasure, MultiLinkElement splitter, HrdStatus status)
        {
            // Each HRD gets its own branch: a BranchStart at the splitter position followed by a
            // clone of the HRD, so the caller's element is not inserted itself.
            foreach (LinkElement hrdElement in hrdToAdd)
            {
                LinkElementCollection newLine = new LinkElementCollection();
                LinkElement branchStart = new LinkElement();
                branchStart.Type = LinkElementType.BranchStart;
                branchStart.Position = splitter.Position;
                newLine.Add(branchStart);

                // The status is written on the caller's element before cloning, so the input
                // collection is changed as well.
                hrdElement.Hrd.Status = status;
                newLine.Add((LinkElement)hrdElement.Clone());
                splitter.Links.Add(newLine);
            }
        }

        /// <summary>
        /// Finds the virtual splitter of the measure, creating it if needed.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <returns>The virtual splitter, null if no splitter is on the line.</returns>
        internal static MultiLinkElement FindVirtualSplitter(OlmMeasurement olmMeasure)
        {
            MultiLinkElement virtualSplitter = null;
            LinkElementCollection firstLevelSplitters = LinkElementCollectionTools.GetSplitters(olmMeasure.LinkElements, 1);
            LinkElementCollection secondLevelSplitters = LinkElementCollectionTools.GetSplitters(olmMeasure.LinkElements, 2);

            // Without a first-level splitter there is nothing to hang a virtual branch on, so null
            // is returned and callers must check it.
            if (firstLevelSplitters.Count == 0)
            {
                return virtualSplitter;
            }

            // With no second level, a virtual 1:1 splitter is added on a new branch of the first
            // splitter; its position is NaN because it is not a physical event.
            if (secondLevelSplitters.Count == 0)
            {
                MultiLinkElement firstSplitter = firstLevelSplitters[0] as MultiLinkElement;
                virtualSplitter = new MultiLinkElement();
                LinkElementCollection newLine = new LinkElementCollection();
                LinkElement branchStart = new LinkElement();
                branchStart.Type = LinkElementType.BranchStart;
                branchStart.Status |= LinkElementStatus.Virtual;
                branchStart.Position = double.NaN;
                newLine.Add(branchStart);

                virtualSplitter.SplitterRatio = 1;
                virtualSplitter.Type = LinkElementType.Splitter;
                virtualSplitter.Status |= LinkElementStatus.Virtual;
                virtualSplitter.Position = double.NaN;
                newLine.Add(virtualSplitter);
                firstSplitter.Links.Add(newLine);
            }
            else
            {
                foreach (LinkElement splitter in secondLevelSplitters)
                {
                    // When several virtual second-level splitters exist the last one found is
                    // used; its ratio is 1 when it is the only second-level splitter and 0
                    // otherwise.
                    if ((splitter.Status & LinkElementStatus.Virtual) == LinkElementStatus.Virtual)
                    {
                        virtualSplitter = splitter as MultiLinkElement;
                        if (secondLevelSplitters.Count == 1)
                        {
                            virtualSplitter.SplitterRatio = 1;
                        }
                        else
                        {
                            virtualSplitter.SplitterRatio = 0;
                        }
                    }
                }

                // Second-level splitters exist but none is virtual, so a new virtual one with
                // ratio 0 is added, its branch starting at the first splitter position.
                if (virtualSplitter == null)
                {
                    MultiLinkElement firstSplitter = firstLevelSplitters[0] as MultiLinkElement;
                    virtualSplitter = new MultiLinkElement();
                    LinkElementCollection newLine = new LinkElementCollection();
                    LinkElement branchStart = new LinkElement();
                    branchStart.Type = LinkElementType.BranchStart;
                    branchStart.Position = firstSplitter.Position;
                    newLine.Add(branchStart);

                    virtualSplitter.SplitterRatio = 0;
                    virtualSplitter.Type = LinkElementType.Splitter;
                    virtualSplitter.Status |= LinkElementStatus.Virtual;
                    virtualSplitter.Position = double.NaN;
                    newLine.Add(virtualSplitter);
                    firstSplitter.Links.Add(newLine);
                }
            }

            return virtualSplitter;
        }

        /// <summary>
        /// Finds the maximum splitter ratio.
        /// </summary>
        /// <param name="splitters">The splitters.</param>
        /// <returns>The maximum splitter ratio.</returns>
        private int FindMaxSplitterRatio(LinkElementCollection splitters)
        {
            // Splitters must not be empty; index 0 is read before the loop.
            int maxRatio = splitters[0].SplitterRatio;
            for (int i = 0; i < splitters.Count; i++)
            {
                maxRatio = maxRatio < splitters[i].SplitterRatio ? splitters[i].SplitterRatio : maxRatio;
            }

            return maxRatio;
        }

        /// <summary>
        /// Detects the peaks on the hrd traces.
        /// </summary>
        /// <param name="traces">The traces.</param>
        private void DetectPeaksOnHrdTrace(SinglePulseTraceCollection traces)
        {
            if (traces.Count == 0)
            {
                return;
            }

            foreach (SinglePulseTrace trace in traces)
            {
                // With event detection on, events are always recomputed; otherwise only traces
                // with an empty event table are analysed, so earlier peak fits are kept.
                if (this.eventDetection)
                {
                    trace.EventTable.Clear();
                }

                if (trace.EventTable.Count <= 0)
                {
                    this.ApplyPeakFitAnalysis(trace);
                }
            }
        }

        /// <summary>
        /// Applies the event analysis, merge detection and peak fit on a trace.
        /// </summary>
        /// <param name="trace">The trace.</param>
        public void ApplyPeakFitAnalysis(SinglePulseTrace trace)
        {
            if (trace.RawSamples == null)
            {
                // Raw samples are built from the first acquisition when absent; a trace without
                // acquisition data fails here.
                OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
            }

            EventAnalysis eventAnalysis = new EventAnalysis();
            // The thresholds are forced on the trace for peak detection and overwrite any values
            // it held.
            trace.EventDetectionThresholds.EndOfFiber = 10.0;
            trace.EventDetectionThresholds.SpliceLoss = 0.02;
            trace.EventDetectionThresholds.Reflectance = -72.0;
            eventAnalysis.UseMeasuredNoiseDetection = this.useNewOTDRanalysis;
            eventAnalysis.Trace = trace;
            eventAnalysis.Analyse();

            MergeDetector mergeDetector = new MergeDetector();
            double startPosition = 0.0;
            mergeDetector.Trace = trace;
            LinkElementCollection line1mOlp = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);
            if (line1mOlp.Count > 0)
            {
                // Merge search starts 100 m before the first first-level splitter, clamped at 0;
                // e.g. a splitter at 60 m starts at 0 m, one at 250 m starts at 150 m.
                startPosition = Math.Max(line1mOlp[0].Position - 100.0, 0.0);
            }

            mergeDetector.FindMerge(startPosition);
            mergeDetector.ReferenceEvent = trace.InternalReferenceEvent;
            mergeDetector.FindIsolatePeakInMerge(7.0, startPosition);
            mergeDetector.RemoveLowReflectiveEvents(8.0, 5.0);
            // This reads ReferenceEvent.Position, so the trace must provide an internal reference
            // event.
            mergeDetector.DetectMergedInIsolatedPeak(0.14, 0.6, mergeDetector.ReferenceEvent.Position, startPosition);

            FitReflectance fitReflectance = new FitReflectance();
            // Fit precision and iteration count are only overridden when positive, so zero keeps
            // the FitReflectance defaults.
            if (this.fitPrecision > 0.0)
            {
                fitReflectance.FitPrecision = this.FitPrecision;
            }

            if (this.fitMaxIterations > 0)
            {
                fitReflectance.NumberofMaxIteration = this.FitMaxIterations;
            }

            fitReflectance.ExpectedReferenceEvent = trace.InternalReferenceEvent;
            fitReflectance.BuiltNewTraceWithFit = true;
            fitReflectance.FitEvents(trace);
        }

        /// <summary>
        /// Keeps only the hrd detection traces.
        /// </summary>
        /// <param name="traces">The traces.</param>
        /// <returns>The hrd detection traces.</returns>
        private SinglePulseTraceCollection FilterHrdTraces(SinglePulseTraceCollection traces)
        {
            SinglePulseTraceCollection hrdTraces = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    hrdTraces.Add(trace);
                }
            }

            return hrdTraces;
        }

        /// <summary>
        /// Keeps only the hrd detection traces at the given wavelength.
        /// </summary>
        /// <param name="traces">The traces.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <returns>The hrd detection traces.</returns>
        private SinglePulseTraceCollection FilterHrdTraces(SinglePulseTraceCollection traces, double wavelength)
        {
            SinglePulseTraceCollection hrdTraces = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace trace in traces)
            {
                // Wavelengths are in metres, so a 1e-11 tolerance is a strict equality test;
                // 1.65e-6 against 1.650001e-6 does not match.
                if (OlmMeasurement.IsTraceHrdDetection(trace) && Math.Abs(trace.Wavelength - wavelength) < 1e-11)
                {
                    hrdTraces.Add(trace);
                }
            }

            return hrdTraces;
        }

        /// <summary>
        /// Finds the HRD element with the maximum loss on the line.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="hrdType">The hrd type.</param>
        /// <returns>The element with the maximum loss.</returns>
        private LinkElement FindMaxLossOnLine(OlmMeasurement olmMeasurement, Hrd hrdType)
        {
            double maxLoss = double.NegativeInfinity;
            LinkElement elementMaxLoss = null;
            foreach (LinkElement element in LinkElementCollectionTools.GetAllElementWithHrd(olmMeasurement.LinkElements, hrdType, true))
            {
                // NaN losses are skipped; with no HRD carrying a number null is returned and
                // callers leave the link loss unchanged.
                if (!double.IsNaN(element.Hrd.Loss) && maxLoss < element.Hrd.Loss)
                {
                    maxLoss = element.Hrd.Loss;
                    elementMaxLoss = element;
                }
            }

            return elementMaxLoss;
        }

        /// <summary>
        /// Finds the position of the farthest HRD on the line.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <returns>The maximum length.</returns>
        private double FindMaxLengthOnLine(OlmMeasurement olmMeasurement)
        {
            double maxLength = double.NaN;
            foreach (LinkElement element in LinkElementCollectionTools.GetAllElementWithHrd(olmMeasurement.LinkElements, null, true))
            {
                // The NaN check on maxLength takes the first HRD even when its own position is
                // NaN; a later valid position then replaces it, since comparisons with NaN are
                // false.
                if ((!double.IsNaN(element.Hrd.Position) && maxLength < element.Hrd.Position) || double.IsNaN(maxLength))
                {
                    maxLength = element.Hrd.Position;
                }
            }

            return maxLength;
        }
        
        /// <summary>
        /// The complete program for the analysis of a link.
        /// This method performs this operation with any
        /// Fault Location Option.
        /// </summary>
        public void Analyse()
        {
            this.Analyse("none");
        }

        /// <summary>
        /// The complete program for the analysis of a link.
        /// This method performs this operation with any
        /// Fault Location Option.
        /// </summary>
        /// <param name="faultLocateOption">
        /// The fault Locate Option (always, automatic, none)
        /// </param>
        public void Analyse(string faultLocateOption)
        {
            this.Analyse(faultLocateOption, string.Empty);
        }

        double wavelength = 1.625e-6;
        /// <summary>
        /// Wavelength for fault
        /// </summary>
        public double Wavelength
        {
            get
            {
                return this.wavelength;
            }

            set
            {
                this.wavelength = value;
            }
        }

        /// <summary>
        /// The complete program for the analysis of a link.
        /// This method performs this operation with any
        /// Fault Location Option
        /// </summary>
        /// <param name="faultLocateOption">
        /// The fault Locate Option (always, automatic, none)
        /// </param>
        /// <param name="treeFileName">
        /// The tree File Name for tree visualization in the FaultAnalysis class
        /// </param>
        public void Analyse(string faultLocateOption, string treeFileName)
        {
            ////// Prepare line will take care on the status of the current analysis.
            ////// Some decisions may be taken
            ////// The Mode of preparation may be set with the current line state
            PrepareLineMeasurement prepareMeasurement = new PrepareLineMeasurement(this, this.reference, this.localReference);
            // The output reference is replaced by the one built by PrepareLineMeasurement, so an
            // output reference passed to the constructor may not be the one used below.
            prepareMeasurement.SetOutputReference();
            this.outputReference = prepareMeasurement.OutputReference;

            ////// Get the orginal measurement:
            SinglePulseTraceCollection traceCollection = this.measure.SinglePulseTraces;

            prepareMeasurement.CheckForInitLine();
            prepareMeasurement.CheckForHrdToDetect();

            // faultLocateOption.ToLower() uses the current culture, and a null option throws here;
            // only "always" and "automatic" set a state, any other value leaves fault location
            // off.
            if (string.Equals(faultLocateOption.ToLower(), "always"))
            {
                this.SetLineState(LineProperties.ForcedLocateFault);
            }

            if (string.Equals(faultLocateOption.ToLower(), "automatic"))
            {
                this.SetLineState(LineProperties.AutomaticLocateFault);
            }

            // This wavelength is computed but not read again in this method; the fault wavelength
            // comes from this.wavelength, set by AnalyseMonitorRBS.
            double curentWavelength = 1.625e-6;
            foreach (SinglePulseTrace trace in traceCollection)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    curentWavelength = trace.Wavelength;
                    break;
                }
            }

            // Branch order matters: RecoverLine wins over RbsReferenceRefresh, which wins over
            // InitLine; a line carrying several of these flags only takes the first matching
            // branch.
            if (this.IsLineState(LineProperties.RecoverLine))
            {
                // No need to manage Injection Loss in case of recovery line:
                // -> Control of LinkStatus ->  At least, it will be MonitorWoDr,
                //        - with value into injection loss, that is indecant regarding the recovery
                //        - or DisturbedLineData, as every element of loss > 4.7dB will be detected as "a fiber".
                // -> Control of HRD:
                //        - No changes is RBS are all at the right location
                //        - If an RBS has move, another logic is used to determine the kind of defect (event with more than 5dB of loss)
                //        - If the event location is the same, HRD attenuation is measured and anomaly rise in link
                //    -> set of line state is not required !
                this.AnalyseDetectRBSElements(traceCollection);
                if (this.IsLineState(LineProperties.MonitorHrd))
                {
                    this.AnalyseMonitorInjectionLoss(this.Measure.SinglePulseTraces);
                    this.AnalyseRecoverHrd(this.Measure.SinglePulseTraces);
                }
            }
            else if (this.IsLineState(LineProperties.RbsReferenceRefresh))
            {
                // Before analyzing the HRD -> cf comment before InitLine analsyse sequence
                this.AnalyseRefreshTraceRBS(this.Measure.SinglePulseTraces);

                // ---
                this.AnalyseMonitorHrd(this.Measure.SinglePulseTraces);

                bool isFaultSmallDial = FaultAnalysis.CheckHrdLossDeviation(this.Measure, this.OutputReference);
                if (!isFaultSmallDial)
                {
                    this.UpdateOutputReferenceRbsTraces(this.Measure.SinglePulseTraces);
                }
            }
            else if (this.IsLineState(LineProperties.InitLine))
            {
                if (this.IsLineState(LineProperties.DetectHrd) || this.IsLineState(LineProperties.MonitorHrd))
                {
                    this.AnalyseDetectRBSElements(traceCollection);
                    this.AnalyseMonitorInjectionLoss(this.Measure.SinglePulseTraces);
                    if (this.IsLineState(LineProperties.DetectHrd))
                    {
                        this.AnalyseDetectHrd(this.Measure.SinglePulseTraces);
                    }
                    else
                    {
                        this.AnalyseMonitorHrd(this.Measure.SinglePulseTraces);
                    }
                }
                else
                {
                    this.AnalyseDetectRBSElements(traceCollection);
                }
            }
            else
            {
                if (this.IsLineState(LineProperties.DetectHrd) || this.IsLineState(LineProperties.MonitorHrd))
                {
                    // Before analyzing the HRD -> cf comment before InitLine analsyse sequence
                    this.AnalyseMonitorInjectionLoss(this.Measure.SinglePulseTraces);
                    if (this.IsLineState(LineProperties.DetectHrd))
                    {
                        this.AnalyseDetectHrd(this.Measure.SinglePulseTraces);
                    }
                    else
                    {
                        this.AnalyseMonitorHrd(this.Measure.SinglePulseTraces);
                    }

                    bool isFaultSmallDial = FaultAnalysis.CheckHrdLossDeviation(this.Measure, this.OutputReference);

                    ////Fault locate options:
                    // Have some ForceLocateFault and AutomaticLocateFault enabled?
                    // Automatic Locate Fault
                    if (this.IsLineState(LineProperties.ForcedLocateFault) || 
                        (this.IsLineState(LineProperties.AutomaticLocateFault) && isFaultSmallDial))
                    {
                        // The state is captured before both locate-fault flags are cleared, so
                        // FaultAnalysis still sees the flags that triggered it while this analysis
                        // no longer carries them.
                        LineProperties lineState = this.LineStates;
                        if (this.IsLineState(LineProperties.AutomaticLocateFault))
                        {
                            // The flags are cleared before AnalyseMonitorRBS so that its own
                            // FaultAnalysis runs without the locate-fault request.
                            this.lineStates &= ~LineProperties.AutomaticLocateFault;
                        }

                        if (this.IsLineState(LineProperties.ForcedLocateFault))
                        {
                            this.lineStates &= ~LineProperties.ForcedLocateFault;
                        }

                        this.AnalyseMonitorRBS(this.measure);

                        FaultAnalysis faultAnalysis = new FaultAnalysis(
                            this.measure,
                            this.outputReference,
                            lineState);

                        // the retrieved wavelength is used for handling of re-labelled DTAU
                        faultAnalysis.Wavelength = this.wavelength;

                        // Generate the tree for visualizing the fault definition algorithms
                        // Insert any Text file name in order to enable this component is desired
                        if (!string.IsNullOrEmpty(treeFileName))
                        {
                            faultAnalysis.ExportTree(treeFileName);
                        }
                    }
                }
                // This scheme handles line refreshment through sequential measurements, in the case the reference trace has changed
                // As this is a localized case, the algorithm looks at any switch events not detected in outputReference.LinkElements (i.e. through PeakFinding)
                // in which case it will take these events into account.
                else if (LocalReference != null && LocalReference.Line.RbsTracesStatus == RbsTraceStatus.NoAnalysisAttribute)
                {
                    this.AnalyseMonitorRBS(traceCollection);
                }
                // This scheme is taking care of RBS traces being updated in the RBS table/max dynamic values as well
                else
                {
                    this.AnalyseDetectRBSElements(traceCollection);
                }
            }

            // Every branch above ends here: TAM marking, diagnostic clearing, HRD loss budgets and
            // reporting-trace copy, then the measure is flagged Completed.
            CompleteMeasurement();
            this.Measure.CompletionStatus = CompletionStatus.Completed;
        }

        /// <summary>
        /// The analyse detect rbs elements.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseDetectRBSElements(SinglePulseTraceCollection traces)
        {
            // Clear all existing OTDR events on each trace of the measurement
            foreach (SinglePulseTrace trace in traces)
            {
                trace.EventTable.Clear();
            }

            // The passed in measurement
            OlmMeasurement olmMeasurement = this.outputReference;

            // add all traces to the measurement
            foreach (SinglePulseTrace trace in traces)
            {
                olmMeasurement.SinglePulseTraces.Add(trace);
            }

            // Wavelength
            double curentWavelength = 1.625e-6;
            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    curentWavelength = trace.Wavelength;
                    break;
                }
            }

            // Flag measurement as finished so that it is
            // not removed when performing analysis.
            olmMeasurement.CompletionStatus = CompletionStatus.Completed;

            // Analyse
            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.IsPointToMultipointAnalysis = this.IsLineState(
                LineProperties.P2MP);

            olmAnalysis.OlmMeasurement = olmMeasurement;
            olmAnalysis.CurrentWavelength = curentWavelength;
            olmAnalysis.Analyse(olmMeasurement.SinglePulseTraces, true);

            LinkElementCollection switches = this.DetectSwitches();

            this.linkStartPosition = this.GetLinkStartPosition(switches, olmMeasurement);

            this.SetLinkStart(olmMeasurement, this.linkStartPosition);
            this.RemoveNotOnLinkBeforeLinkStart(olmMeasurement);

            this.MatchSwitchesToLinkElements(switches, olmMeasurement.LinkElements);

            this.AddLinkElementsIdentification(olmMeasurement);

            LinkResult linkResult = olmMeasurement.LinkResults.FindByWavelength(curentWavelength, true);
            linkResult.LossProfile = this.GenerateLossProfile(olmMeasurement, curentWavelength);
            linkResult.ReflectanceProfile = this.GeneratePeakLevelProfile(olmMeasurement, curentWavelength);

            LinkResult tempLinkResult = olmMeasurement.LinkResults.FindByWavelength(curentWavelength);

            if (tempLinkResult != null)
            {
                linkResult.Orl = tempLinkResult.Orl;
                linkResult.Loss = tempLinkResult.Loss;
            }

            // Update RBS table / reflectance values, etc.
            this.AnalyseMonitorRBS(traces);

            this.updateReportingTraceInOutputRef = true;
        }

        /// <summary>
        /// Gets the link start position.
        /// </summary>
        /// <param name="switches">
        /// The switches.
        /// </param>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        /// <returns>
        /// The link start position.
        /// </returns>
        private double GetLinkStartPosition(LinkElementCollection switches, OlmMeasurement olmMeasure)
        {
            double linkStartPosition = 0.0;

            // 15m FS after 1m splitter, and more than Last Splitter Start Position + 100mn
            double positionEndOfSwitch = 0.0;
            // The last switch offset is relative to the first link element, so its absolute
            // position is switch position + first element position; e.g. 30 m + 12 m = 42 m.
            if (switches != null )
            {
                positionEndOfSwitch = switches[switches.Count - 1].Position;
                double positionEndOfSplitter = olmMeasure.LinkElements[0].Position;
                positionEndOfSwitch += positionEndOfSplitter;
            }

            // The link start is the start of the first fiber section at least 15 m long at or
            // after the last switch.
            FiberSection section = this.FindFiberSection(olmMeasure.LinkElements, 15.0, positionEndOfSwitch);

            // Without such a section the switch end is used, the injection loss is reported as not
            // accurate, and later steps avoid trusting the link start.
            if (section == null)
            {
                olmMeasure.LinkReports.Add(new LineInjectionLossNotAccurateLinkReport());
                linkStartPosition = positionEndOfSwitch;
                this.properFiberSectionFound = false;
            }
            else
            {
                linkStartPosition = section.Position;
                this.properFiberSectionFound = true;
            }

            return linkStartPosition;
        }

        /// <summary>
        /// The set link start.
        /// </summary>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        /// <param name="position">
        /// The position.
        /// </param>
        private void SetLinkStart(OlmMeasurement olmMeasure, double position)
        {
            // Earlier LinkStart flags are cleared first so only one element ends up as link start.
            this.ClearLinkStart(olmMeasure.LinkElements);

            LinkAnalysis linkAnalysis = new LinkAnalysis(olmMeasure);
            linkAnalysis.DisableMaximumLaunchLengthValidation = true;

            LinkElement elementFiber = new LinkElement();
            SubLinkElement subLEForEventStart = new SubLinkElement();

            // A 1 m tolerance is used; on no match a new element is located and tagged as link
            // start at that position.
            MultiPulseEventMatching.FindMatchingEvent(olmMeasure.LinkElements, position, 1.0, out elementFiber, out subLEForEventStart, null, true, true);

            bool linkStartNotFound = true;
            if (elementFiber == null)
            {
                // In case of not single switch and TAM, the Fist Element will not be the link start.
                // We have to insert a new element on the line measurement, and then to consider it as a link start.

                OlmAnalysis analysis = new OlmAnalysis();
                analysis.OlmMeasurement = olmMeasure;
                LinkElementPair fiberLinkElement = analysis.LocateAndTagLinkExtremity(
                    olmMeasure.LinkElements, position, 1.0, 0.0, LinkElementStatus.LinkStart, null, true, true,
                    double.NaN);
                analysis.AdjustLinkElementPositions();

                analysis.UpdateLinkMeasurements(olmMeasure.SinglePulseTraces, false);

                elementFiber = fiberLinkElement.GroupElement;

                // The located pair may hold a group element or a plain element; the group is
                // preferred.
                if (elementFiber == null)
                {
                    elementFiber = fiberLinkElement.LinkElement as LinkElement;
                }

                if (elementFiber != null)
                {
                    linkStartNotFound = false;
                }
                else
                {
                    // Last chance
                    // No link element corresponds to the Position given before
                    // Search on link element the nearest element representing the start
                    double distance = double.MaxValue;
                    foreach (LinkElement linkElement in olmMeasure.LinkElements)
                    {
                        if (Math.Abs(linkElement.Position - position) < distance)
                        {
                            distance = Math.Abs(linkElement.Position - position);
                            elementFiber = linkElement;
                        }
                    }
                }
            }

            // When LocateAndTagLinkExtremity already tagged an element, it is not tagged again.
            if (linkStartNotFound)
            {
                // For a grouped element the matched sub element is preferred, else the last sub
                // element, so the link start is the far end of the group.
                if (elementFiber.SubLinkElements.Count > 0)
                {
                    if (subLEForEventStart != null)
                    {
                        linkAnalysis.SetElementAsLinkStart(subLEForEventStart);
                    }
                    else
                    {
                        linkAnalysis.SetElementAsLinkStart(elementFiber.SubLinkElements[elementFiber.SubLinkElements.Count - 1]);
                    }
                }
                else
                {
                    linkAnalysis.SetElementAsLinkStart(elementFiber);
                }
            }

            if (elementFiber != null)
            {
                bool linkStatusIsNotAComposition = true;

                ////// ==============> Added to remove TAM loss from link results.
                if ((elementFiber.Status & LinkElementStatus.Virtual) == LinkElementStatus.Virtual)
                {
                    linkStatusIsNotAComposition = false;
                }
                else
                {
                    foreach (SubLinkElement subLinkElement in elementFiber.SubLinkElements)
                    {
                        if ((subLinkElement.Status & LinkElementStatus.Virtual) == LinkElementStatus.Virtual)
                        {
                            linkStatusIsNotAComposition = false;
                            break;
                        }
                    }
                }

                if (linkStatusIsNotAComposition)
                {
                    ////// Substract the TAM losses from the detected total losses
                    foreach (OlmPhysicalEvent physical in elementFiber.PhysicalEvents)
                    {
                        olmMeasure.LinkResults.FindByWavelength(physical.Wavelength).Loss -=
                            physical.PhysicalEvent.Loss;

                        // When a limit value stood in for the start element's loss, the link loss
                        // cannot be corrected, so it is set to NaN.
                        if ((physical.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) ==
                            EventStatus.HasLaunchLevelProblem)
                        {
                            olmMeasure.LinkResults.FindByWavelength(physical.Wavelength).Loss = double.NaN;
                        }
                    }
                }
            }

            // Positions stay measured from the trace origin here; AdjustLinkElementPositions
            // shifts them later.
            olmMeasure.LaunchFiberLength = 0.0;

            // Get injection loss value computed from user defined thresholds:
            this.ComputeInjectionLoss(olmMeasure, elementFiber, true);
        }

        /// <summary>
        /// Clears the link start.
        /// </summary>
        /// <param name="linkElements">The link elements.</param>
        private void ClearLinkStart(LinkElementCollection linkElements) 
        {
            foreach (LinkElement element in linkElements)
            {
                element.Status = element.Status & ~LinkElementStatus.LinkStart;

                if (element.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subElement in element.SubLinkElements)
                    {
                        subElement.Status = subElement.Status & ~LinkElementStatus.LinkStart;
                    }
                }
            }
        }

        /// <summary>
        /// The set link start if monitoring.
        /// This method re-set the origin of the measurement from the output reference 
        /// and replace the fiber link elements.
        /// </summary>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        /// <param name="position">
        /// The position.
        /// </param>
        private bool SetLinkStartMonitoring(OlmMeasurement olmMeasure, double position)
        {
            bool returnResult = false;
            LinkAnalysis linkAnalysis = new LinkAnalysis(olmMeasure);
            linkAnalysis.DisableMaximumLaunchLengthValidation = true;

            LinkElement elementFiber = new LinkElement();
            SubLinkElement subLEForEventStart = new SubLinkElement();

            // Monitoring uses a wider 2 m tolerance than the 1 m used at initialisation.
            MultiPulseEventMatching.FindMatchingEvent(olmMeasure.LinkElements, position, 2.0, out elementFiber, out subLEForEventStart);

            // With no matching element, or no reliable fiber section, the nearest element is taken
            // and true is returned to mark the link start as reset.
            if (elementFiber == null || (this.properFiberSectionFound == false))
            {
                // First peak found is the same or around the tolerance of the position of the
                // fiber link start and the current measurement. Likely that this measure is
                // a first measure in the monitoring phase. Thus we can re-set the link start
                // to the new element and recompute the fiber link start.
                returnResult = true;

                // No link element corresponds to the Position given before
                // Search on link element the nearest element representing the start
                double distance = double.MaxValue;
                foreach (LinkElement linkElement in olmMeasure.LinkElements)
                {
                    if (Math.Abs(linkElement.Position - position) < distance)
                    {
                        distance = Math.Abs(linkElement.Position - position);
                        elementFiber = linkElement;
                    }
                }

                if (elementFiber.SubLinkElements.Count > 0)
                {
                    linkAnalysis.SetElementAsLinkStart(elementFiber.SubLinkElements[elementFiber.SubLinkElements.Count - 1]);
                }
                else
                {
                    linkAnalysis.SetElementAsLinkStart(elementFiber);
                }

                LinkResultDeviation lrd = new LinkResultDeviation();

                ////// In case when link loss deviation is computed, the line loss deviation 
                ////// here should be take from the latest computed line loss deviation. This new feature
                ////// has been added to allow dynamic threshold computation. In order to keep the threshold
                ////// for the next measurement, the link result deviation is used.

                // Retrieve only on wavelength loss deviation.
                lrd.Loss =
                    this.outputReference.LinkResults.FindByWavelength(this.wavelength).Loss;

                this.measure.LinkResults.FindByWavelength(this.wavelength).Deviation = lrd;
            }
            else
            {
                if (elementFiber.SubLinkElements.Count > 0)
                {
                    linkAnalysis.SetElementAsLinkStart(elementFiber.SubLinkElements[elementFiber.SubLinkElements.Count - 1]);
                }
                else
                {
                    linkAnalysis.SetElementAsLinkStart(elementFiber);
                }
            }

            ////// Get injection loss value computed from user defined thresholds:
            ////// For a Link start, the loss must be taken
            ////// from PhysicalEvent as it is kept even if the Median filter is chosen.
            ////// Get the line measurement attribute

            if (elementFiber != null)
            {
                // I observed in test88 that the Element0 (only 1 element in the line) was chosen
                // as elementFiber (beacause position of line start was not defined according to
                // the position of the fisrt electron) and then its physical events were not empty.
                    ////// Substract the TAM losses from the detected total losses
                foreach (OlmPhysicalEvent physical in elementFiber.PhysicalEvents)
                {
                     olmMeasure.LinkResults.FindByWavelength(physical.Wavelength).Loss -= physical.PhysicalEvent.Loss;
                }
            }

            olmMeasure.LaunchFiberLength = 0.0;

            // Get injection loss value computed from user defined thresholds:
            this.ComputeInjectionLoss(olmMeasure, elementFiber, true);
            return returnResult;
        }

        /// <summary>
        /// The add link elements identification.
        /// </summary>
        /// <param name="measure">
        /// The measure.
        /// </param>
        private void AddLinkElementsIdentification(OlmMeasurement measure)
        {
            this.AddLinkElementsIdentification(measure, true);
        }

        /// <summary>
        /// The add link elements identification.
        /// </summary>
        /// <param name="measure">
        /// The measure.
        /// </param>
        /// <param name="overwriteCurrentId">
        /// The overwrite current id.
        /// </param>
        private void AddLinkElementsIdentification(OlmMeasurement measure, bool overwriteCurrentId)
        {
            if (overwriteCurrentId)
            {
                // Clearing all IDs first lets every element get a position-based ID again without
                // clashing with stale ones.
                foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
                {
                    element.ID = string.Empty;
                }
            }

            foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
            {
                if (string.IsNullOrEmpty(element.ID))
                {
                    AddSingleLinkElementId(element, measure.LinkElements);
                }
            }
        }

        /// <summary>
        /// Does ID assignment for a single link element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="linkElementsForValidation">The link elements for validation.</param>
        private static void AddSingleLinkElementId(BaseLinkElement element, LinkElementCollection linkElementsForValidation)
        {
            // IDs come from the position truncated to centimetres, e.g. 123.456 m gives
            // "le123.45"; -1.239 m truncates towards zero to "le-1.23".
            string stringValue = "le" + string.Format(CultureInfo.InvariantCulture, "{0:0.00}", (Math.Truncate(element.Position * 100.0) / 100.0));

            if (IsLinkElementIdAvailable(stringValue, linkElementsForValidation))
            {
                element.ID = stringValue;
                return;
            }

            // Clashes get a suffix "-0" up to "-999"; past 1000 clashes the element keeps no ID.
            int indexMax = 1000;
            for (int index = 0; index < indexMax; index++)
            {
                string indexedId = stringValue + "-" + index.ToString();

                if (IsLinkElementIdAvailable(indexedId, linkElementsForValidation))
                {
                    element.ID = indexedId;
                    return;
                }
            }
        }


        /// <summary>
        /// Determines whether [is link element id available] [the specified id].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="linkElements">The link elements.</param>
        /// <returns>
        ///   <c>true</c> if [is link element id available] [the specified id]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsLinkElementIdAvailable(string id, LinkElementCollection linkElements)
        {
            bool returnValue = true;
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                // Every element must already hold a non-null ID, or Equals throws.
                if (linkElement.ID.Equals(id))
                {
                    returnValue = false;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The analyse recover hrd.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseRecoverHrd(SinglePulseTraceCollection traces)
        {
            this.AnalyseMonitorHrd(traces);

            // If the new hrd is at the same position of an hrd divert, the hrd is recovered.
            // The hrd divert is removed and replaced by an hrd member.
            // Divert link element is moved to fit the new hrd in the local reference
            bool resultValue = false;

            // HRD detection
            SinglePulseTraceCollection hrdTraces = this.FilterHrdTraces(traces);

            HrdCollection hrdCollection = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.measure.LinkElements);

            if (hrdCollection.Count == 0)
            {
                return;
            }

            Hrd hrdType = hrdCollection[0];

            // Reference injection loss
            LinkResult linkResult = this.OutputReference.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);
            if (linkResult != null)
            {
                this.injectionLossAtLinkStartOnRef = linkResult.TestInjectionLoss;
            }

            HrdDetection hrdDetection = new HrdDetection();
            hrdDetection.DetectionTraces = hrdTraces;
            hrdDetection.InjectionLossAtLinkStart = this.InjectionLossAtLinkStart;
            hrdDetection.InjectionLossAtLinkStartOnRef = this.InjectionLossAtLinkStartOnRef;

            if (hrdTraces.Count > 0)
            {
                hrdDetection.ReferenceElement = hrdTraces[0].InternalReferenceEvent;
            }

            // Get firsrt OLP position
            double positionFirstOlp = double.NaN;
            LinkElementCollection line1mOlp = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);

            if (line1mOlp.Count > 0)
            {
                positionFirstOlp = line1mOlp[0].Position;
            }

            hrdDetection.DetectHrds(hrdType, positionFirstOlp);

            ////// Find Possible Hrd Echo
            hrdDetection.DetectPossibleHrdEcho(hrdType, positionFirstOlp);

            ////// Remove Possible Echo which is weaker than a closer detected HRD.
            hrdDetection.RemovePossibleEcho();

            LinkElementCollection detectedElement = (LinkElementCollection)hrdDetection.DetectedHrdElements.Clone();
            LinkElementCollection allElementWithHrd = LinkElementCollectionTools.GetAllElementWithHrd(
                (LinkElementCollection)this.measure.LinkElements.Clone());

            if (allElementWithHrd.Count > 0)
            {
                OlmLinePositionCompensation correctDilatation = new OlmLinePositionCompensation();
                correctDilatation.CorrectLinkDilatation(this.measure, detectedElement);
            }

            LinkElementCollectionTools.SortLinkElementsByPosition(allElementWithHrd);

            SinglePulseTrace tempDiaTrace = hrdTraces.FindByWavelength(hrdType.ReflectiveWavelength);
            // Without a trace at the HRD reflective wavelength there is no reference event, and
            // HRD values are not set from it.
            PhysicalEvent refEvent = tempDiaTrace != null ? tempDiaTrace.InternalReferenceEvent : null;

            // Matched items are removed while iterating, so i is stepped back to revisit the
            // element that moved into the freed slot.
            for (int i = 0; i < detectedElement.Count; i++)
            {
                LinkElement item = detectedElement[i];
                if (refEvent != null)
                {
                    hrdDetection.SetHrdValuesFromLinkElement(item, refEvent, true, true);
                }
                LinkElement match = HrdDetection.FindMatchingHrd(item, allElementWithHrd);

                if (match != null)
                {
                    LinkElement onMeasure = HrdDetection.FindMatchingHrd(item, this.measure.LinkElements);
                    onMeasure.Hrd.Loss = item.Hrd.Loss;
                    onMeasure.Hrd.TotalLoss = item.Hrd.TotalLoss;
                    onMeasure.Hrd.LossAccuracy = item.Hrd.LossAccuracy;
                    if (item.Hrd.LossAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.Normal)
                    {
                        onMeasure.Hrd.ReferenceLoss = item.Hrd.Loss;
                        onMeasure.Hrd.ReferenceLossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.Normal;
                    }

                    // Elements matched here already hold known HRD positions; only unmatched ones
                    // go on to the association step below.
                    detectedElement.RemoveAt(i);
                    allElementWithHrd.Remove(match);
                    i--;
                }
            }

            // replace known elements by detected elements for common events
            if (detectedElement.Count == allElementWithHrd.Count)
            {
                if (detectedElement.Count == 1)
                {
                    this.ReplaceKnownElementByDetectedElement(detectedElement[0], allElementWithHrd[0], hrdType.ReflectiveWavelength);
                    resultValue = true;
                }
                else
                {
                    double[] distance = new double[detectedElement.Count];
                    for (int i = 0; i < detectedElement.Count; i++)
                    {
                        distance[i] = detectedElement[i].Position - allElementWithHrd[i].Position;
                    }

                    double mean = DspTools.Mean(distance);
                    double std = DspTools.StandardDeviation(distance);

                    // With equal counts the pairing is by sorted order; it is accepted only if the
                    // offsets scatter by at most 2 m, e.g. offsets 3.0, 3.5, 2.8 m give a standard
                    // deviation well under 2 and are taken as a shifted but same set.
                    if (std <= relativeErrorOnPositionTolerance)
                    {
                        resultValue = true;
                        for (int i = 0; i < detectedElement.Count; i++)
                        {
                            this.ReplaceKnownElementByDetectedElement(detectedElement[i], allElementWithHrd[i], hrdType.ReflectiveWavelength);
                        }
                    }
                    else
                    {
                        resultValue = false;
                    }
                }
            }
            else if (detectedElement.Count > allElementWithHrd.Count)
            {
                if (allElementWithHrd.Count > 1)
                {
                    // Each combination picks which detected elements pair with the known elements
                    // in position order; with 2 known and 4 detected, 6 pairings are scored.
                    List<List<int>> indexReferenceElement = GetCombinations(allElementWithHrd.Count, detectedElement.Count);

                    // Evaluate error for each assiciation, and keep the minimum one
                    SortedList<double, int> evaluateError = new SortedList<double, int>();
                    for (int combi = 0; combi < indexReferenceElement.Count; combi++)
                    {
                        List<int> currentCombi = indexReferenceElement[combi];

                        double[] distance = new double[currentCombi.Count];
                        for (int k = 0; k < currentCombi.Count; k++)
                        {
                            distance[k] = detectedElement[currentCombi[k]].Position - allElementWithHrd[k].Position;
                        }

                        double mean = DspTools.Mean(distance);
                        double std = DspTools.StandardDeviation(distance);

                        // SortedList keys must be unique, so two combinations giving exactly the
                        // same standard deviation throw ArgumentException here.
                        evaluateError.Add(std, combi);
                    }

                    // The better association is the one with smallest std, if this value is lower than 2.0m
                    if (evaluateError.Keys[0] < relativeErrorOnPositionTolerance)
                    {
                        resultValue = false;

                        List<int> bestCombi = indexReferenceElement[evaluateError.Values[0]];

                        // Valide each association
                        for (int k = 0; k < bestCombi.Count; k++)
                        {
                            this.ReplaceKnownElementByDetectedElement(detectedElement[bestCombi[k]], allElementWithHrd[k], hrdType.ReflectiveWavelength);
                        }

                        // Remove Matched detected element
                        for (int k = 0; k < bestCombi.Count; k++)
                        {
                            // Indices in bestCombi are ascending, so after k removals each later
                            // index has shifted left by k; e.g. {1,3} removes index 1, then index
                            // 3 - 1 = 2.
                            detectedElement.RemoveAt(bestCombi[k] - k);
                        }
                    }
                }
                else
                {
                    resultValue = false;
                }
            }
            else if (detectedElement.Count > 1)
            {
                List<List<int>> indexReferenceElement = GetCombinations(detectedElement.Count, allElementWithHrd.Count);

                // Evaluate error for each assiciation, and keep the minimum one
                SortedList<double, int> evaluateError = new SortedList<double, int>();
                for (int combi = 0; combi < indexReferenceElement.Count; combi++)
                {
                    List<int> currentCombi = indexReferenceElement[combi];

                    double[] distance = new double[currentCombi.Count];
                    for (int k = 0; k < currentCombi.Count; k++)
                    {
                        distance[k] = detectedElement[k].Position - allElementWithHrd[currentCombi[k]].Position;
                    }

                    double mean = DspTools.Mean(distance);
                    double std = DspTools.StandardDeviation(distance);

                    evaluateError.Add(std, combi);
                }

                // The better association is the one with smallest std, if this value is lower than 2.0m
                if (evaluateError.Keys[0] < relativeErrorOnPositionTolerance)
                {
                    resultValue = false;

                    List<int> bestCombi = indexReferenceElement[evaluateError.Values[0]];

                    // Valide each association
                    for (int k = 0; k < bestCombi.Count; k++)
                    {
                        this.ReplaceKnownElementByDetectedElement(detectedElement[k], allElementWithHrd[bestCombi[k]], hrdType.ReflectiveWavelength);
                    }

                    // Remove Matched detected element
                    for (int k = 0; k < bestCombi.Count; k++)
                    {
                        // Here the first bestCombi.Count detected elements were the ones paired,
                        // so removing index 0 repeatedly drops exactly those.
                        detectedElement.RemoveAt(0);
                    }
                }
            }
            else
            {
                resultValue = false;
            }

            // The output reference takes a clone of the measure elements after the replacements,
            // so later edits to the measure do not reach it.
            this.outputReference.LinkElements = (LinkElementCollection)this.measure.LinkElements.Clone();

            // Finally, add new Hrd In Conflict Detected
            // Unmatched Hrd in conflict will be add on the line with status Hrd In Conflict.
            // If the new hrd is at the same position of an hrd divert, the hrd is recovered.
            // The hrd divert is removed and replaced by an hrd member.
            if (!resultValue && detectedElement.Count > 0)
            {
                MultiLinkElement linkSplitter = FindVirtualSplitter(this.measure);

                // Detect an hrd In conflict, cannot be the definitive Hrd, add it as a new HRD
                this.AddHrdToNewLine(detectedElement, this.measure, linkSplitter);

                linkSplitter = FindVirtualSplitter(this.outputReference);
                this.AddHrdToNewLine(detectedElement, this.outputReference, linkSplitter);
            }

            LinkElement elementMaxLoss = this.FindMaxLossOnLine(this.measure, hrdType);

            linkResult = this.measure.LinkResults.FindByWavelength(hrdType.ReflectiveWavelength);

            if (linkResult != null && elementMaxLoss != null)
            {
                linkResult.Loss = elementMaxLoss.Hrd.Loss;
                linkResult.LossAccuracy = elementMaxLoss.Hrd.LossAccuracy;

                this.outputReference.LinkResults = (LinkResultCollection)this.measure.LinkResults.Clone();
            }

            this.measure.LinkLength = this.FindMaxLengthOnLine(this.measure);
        }

        /// <summary>
        /// The replace known element by detected element.
        /// </summary>
        /// <param name="detectedElement">
        /// The detected element.
        /// </param>
        /// <param name="knownElement">
        /// The known element.
        /// </param>
        /// <param name="wavelength">
        /// The wavelength.
        /// </param>
        private void ReplaceKnownElementByDetectedElement(LinkElement detectedElement, LinkElement knownElement, double wavelength)
        {
            // The known element must have a matching HRD in both the output reference and the
            // measure; its reference ID is kept so the replaced HRD keeps its identity.
            LinkElement referenceMatch = HrdDetection.FindMatchingHrd(knownElement, this.outputReference.LinkElements);
            string referenceID = referenceMatch.Hrd.ID;

            LinkElement measureMatch = HrdDetection.FindMatchingHrd(knownElement, this.measure.LinkElements);

            referenceMatch.Position = detectedElement.Position;

            // An exact loss replaces the whole HRD object; otherwise individual fields are copied
            // so the reference HRD instance and its ID stay in place.
            if (detectedElement.Hrd.LossAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.Normal)
            {
                referenceMatch.Hrd = (Hrd)detectedElement.Hrd.Clone();
                referenceMatch.Hrd.ID = referenceID;
            }
            else
            {
                ////// Use this trick if we do not want to replace a Hrd with its inconflict Hrd.
                referenceMatch.Hrd.InConflict = detectedElement.Hrd.InConflict;
                referenceMatch.Hrd.LinkReports = detectedElement.Hrd.LinkReports;
                referenceMatch.Hrd.Loss = detectedElement.Hrd.Loss;
                referenceMatch.Hrd.LossAccuracy = detectedElement.Hrd.LossAccuracy;
                referenceMatch.Hrd.LossBudget = detectedElement.Hrd.LossBudget;
                referenceMatch.Hrd.NominalOnReflectance = detectedElement.Hrd.NominalOnReflectance;
                referenceMatch.Hrd.Position = detectedElement.Hrd.Position;
                referenceMatch.Hrd.PossibleEcho = detectedElement.Hrd.PossibleEcho;
                referenceMatch.Hrd.ReflectiveWavelength = detectedElement.Hrd.ReflectiveWavelength;
                referenceMatch.Hrd.TotalLoss = detectedElement.Hrd.TotalLoss;
            }
            
            measureMatch.Position = detectedElement.Position;
            measureMatch.Hrd = (Hrd)detectedElement.Hrd.Clone();
            measureMatch.Hrd.ID = referenceID;

            // A missing physical event at this wavelength gets a cloned copy of the detected one;
            // an existing one is overwritten field by field so references to it stay valid.
            if (referenceMatch.PhysicalEvents.Count == 0 || referenceMatch.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent == null)
            {
                OlmPhysicalEvent olmPE = new OlmPhysicalEvent();
                olmPE.Wavelength = wavelength;
                olmPE.PhysicalEvent = (PhysicalEvent)detectedElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Clone();
                referenceMatch.PhysicalEvents.Add(olmPE);
            }
            else
            { 
                PhysicalEvent refPE = referenceMatch.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;

                this.PhysicalEventCopy(detectedElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent, refPE);
            }

            if (measureMatch.PhysicalEvents.Count == 0 || measureMatch.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent == null)
            {
                OlmPhysicalEvent olmPE = new OlmPhysicalEvent();
                olmPE.Wavelength = wavelength;
                olmPE.PhysicalEvent = (PhysicalEvent)detectedElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Clone();
                measureMatch.PhysicalEvents.Add(olmPE);
            }
            else
            { 
                PhysicalEvent measurePE = measureMatch.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;
                this.PhysicalEventCopy(detectedElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent, measurePE);
            }
        }

        /// <summary>
        /// Make all associations with n elements choosen in k
        /// </summary>
        /// <param name="liste">List of element</param>
        /// <param name="length">length of subset to generate</param>
        /// <returns>IEnumerable subset</returns>
        public static IEnumerable<List<int>> CombinationsEnumerator(List<int> liste, int length)
        {
            // Yields every increasing subset of the given length, in lexicographic order; for a
            // list of 4 and length 2 it gives {0,1},{0,2},{0,3},{1,2},{1,3},{2,3}, that is C(4,2)
            // = 6 subsets.
            for (int i = 0; i < liste.Count - length + 1; i++)
            {
                // Length 1 yields each remaining item alone; the loop bound liste.Count - length +
                // 1 stops before a start that leaves too few items.
                if (length == 1)
                {
                    yield return liste.GetRange(i, 1);
                }
                else if (length == liste.Count - i)
                {
                    // Last element
                    yield return liste.GetRange(i, liste.Count - i);
                }
                else
                {
                    List<int> tail = liste.GetRange(i + 1, liste.Count - (i + 1));

                    foreach (List<int> tailCombinations in CombinationsEnumerator(tail, length - 1))
                    {
                        List<int> result = new List<int>();
                        result.Add(liste[i]);
                        result.AddRange(tailCombinations);
                        yield return result;
                    }
                }
            }
        }

        /// <summary>
        /// Make all associations choosing nbtoTest from nbTotal 
        /// </summary>
        /// <param name="nbtoTest">number to test</param>
        /// <param name="nbTotal">number total for combinations</param>
        /// <returns>Array of index</returns>
        public static double[,] GetCombinationsAray(int nbtoTest, int nbTotal)
        {
            List<List<int>> toRun = GetCombinations(nbtoTest, nbTotal);

            int Count = toRun.Count;
            double[,] Combinations = new double[Count, nbtoTest];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < nbtoTest; j++)
                {
                    Combinations[i, j] = toRun[i][j];
                }
            }
           
            return Combinations;
        }

        /// <summary>
        /// Make all associations choosing nbtoTest from nbTotal
        /// </summary>
        /// <param name="nbtoTest">number to test</param>
        /// <param name="nbTotal">number total for combinations</param>
        /// <returns>a list of index</returns>
        private static List<List<int>> GetCombinations(int nbtoTest, int nbTotal)
        {
            // A subset longer than the set cannot exist; callers pass the smaller collection count
            // first.
            if (nbtoTest > nbTotal)
            {
                throw new ArgumentException("Length of the combinaison must be equal or less than the number of items in the list.");
            }

            List<int> index = new List<int>();
            for (int i = 0; i < nbTotal; i++)
            {
                index.Add(i);
            }

            // The enumerator is materialised so callers can index combinations by position, which
            // the SortedList of errors relies on.
            List<List<int>> toRun = new List<List<int>>();
            foreach (List<int> combi in CombinationsEnumerator(index, nbtoTest))
            {
                toRun.Add(combi);
            }

            return toRun;
        }

        /// <summary>
        /// The physical event copy.
        /// </summary>
        /// <param name="physicalSource">
        /// The physical source.
        /// </param>
        /// <param name="physicalDestination">
        /// The physical destination.
        /// </param>
        private void PhysicalEventCopy(PhysicalEvent physicalSource, PhysicalEvent physicalDestination)
        {
            physicalDestination.Comment = physicalSource.Comment;
            physicalDestination.CursorA = physicalSource.CursorA;
            physicalDestination.CursorAIndex = physicalSource.CursorAIndex;
            physicalDestination.CursorB = physicalSource.CursorB;
            physicalDestination.CursorBIndex = physicalSource.CursorBIndex;
            physicalDestination.CurveLevel = physicalSource.CurveLevel;
            physicalDestination.Length = physicalSource.Length;
            physicalDestination.LocalNoise = physicalSource.LocalNoise;
            physicalDestination.Loss = physicalSource.Loss;
            physicalDestination.PeakLevel = physicalSource.PeakLevel;
            physicalDestination.PeakReflectionToRbs = physicalSource.PeakReflectionToRbs;
            physicalDestination.Position = physicalSource.Position;
            physicalDestination.Reflectance = physicalSource.Reflectance;
            physicalDestination.Status = physicalSource.Status;
            physicalDestination.SubCursorA = physicalSource.SubCursorA;
            physicalDestination.SubCursorAIndex = physicalSource.SubCursorAIndex;
            physicalDestination.SubCursorB = physicalSource.SubCursorB;
            physicalDestination.SubCursorBIndex = physicalSource.SubCursorBIndex;
            physicalDestination.SubEvents = physicalSource.SubEvents;
            physicalDestination.Tag = physicalSource.Tag;
            physicalDestination.Type = physicalSource.Type;
        }

        /// <summary>
        /// Resets the HRD loss reference.
        /// </summary>
        /// <param name="linkElements">The link elements.</param>
        private void ResetHrdLossReference(LinkElementCollection linkElements)
        {
            foreach (Hrd hrd in LinkElementCollectionTools.GetAllHrd(linkElements, true))
            {
                hrd.ReferenceLoss = hrd.Loss;
            }
        }

        /// <summary>
        /// The analyse monitor injection loss.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseMonitorInjectionLoss(SinglePulseTraceCollection traces)
        {
            this.AnalyseMonitorInjectionLoss(traces, 1.65e-6);
        }

        /// <summary>
        /// The analyse monitor injection loss.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        /// <param name="wavelength">The wavelength on which the analysis is performed</param>
        public void AnalyseMonitorInjectionLoss(SinglePulseTraceCollection traces, double wavelength)
        {
            // A fresh measurement is analysed so the measure's own link elements are not changed.
            OlmMeasurement olmMeasurement = new OlmMeasurement();

            // Flag measurement as finished so that it is
            // not removed when performing analysis.
            olmMeasurement.CompletionStatus = CompletionStatus.Completed;

            // Analyse
            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.IsPointToMultipointAnalysis = this.IsLineState(
                LineProperties.P2MP);

            olmAnalysis.OlmMeasurement = olmMeasurement;
            olmAnalysis.CurrentWavelength = wavelength;
            olmAnalysis.Analyse(traces, true);

            //// Find the element at the link start
            foreach (LinkElement linkElement in olmAnalysis.OlmMeasurement.LinkElements)
            {
                double positionTolerance =
                    MultiPulseEventMatching.GetPositionTolerance(linkElement);

                bool result = MultiPulseEventMatching.CheckEventPositionMatch(
                        linkElement,
                        this.linkStartPosition,
                        positionTolerance);

                // The injection loss is taken from the first element matching the link start; with
                // none, the earlier value stays.
                if (result)
                {
                    this.ComputeInjectionLoss(olmAnalysis.OlmMeasurement, linkElement, true);
                    break;
                }
            }
        }

        /// <summary>
        /// The analyse monitor rbs.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseMonitorRBS(SinglePulseTraceCollection traces)
        {
            // Get final analysis wavelength
            OlmMeasurement olmMeasure = this.measure;
            double originalWavelength = 1.625e-6;
            double wavelength = originalWavelength;

            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    wavelength = trace.Wavelength;
                    // Wavelengths are compared with ==; a final-analysis trace at 1.625e-6 stops
                    // the search, otherwise the last final-analysis trace wins.
                    if (wavelength == originalWavelength)
                    {
                        break;
                    }
                }
            }

            olmMeasure.CompletionStatus = CompletionStatus.Completed;

            // Analyse
            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.IsPointToMultipointAnalysis = this.IsLineState(
                LineProperties.P2MP);

            olmAnalysis.OlmMeasurement = olmMeasure;
            olmAnalysis.CurrentWavelength = wavelength;
            olmAnalysis.Analyse(traces, true);

            SinglePulseTraceCollection temp = new SinglePulseTraceCollection();

            foreach (SinglePulseTrace trace in olmMeasure.SinglePulseTraces)
            {
                temp.Add(trace);
            }

            SinglePulseTraceCollection traceCollectionForReference = new SinglePulseTraceCollection();

            foreach (SinglePulseTrace trace in traces)
            {
                traceCollectionForReference.Add(trace);
            }

            // The measure's traces are swapped for the final-analysis ones for the analysis and
            // restored in finally, even when it throws.
            olmMeasure.SinglePulseTraces.Clear();
            foreach (SinglePulseTrace trace in traceCollectionForReference)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    olmMeasure.SinglePulseTraces.Add(trace);
                }
            }

            try
            {
                this.AnalyseMonitorRBS(olmMeasure);
            }
            finally
            {
                olmMeasure.SinglePulseTraces.Clear();
                foreach (SinglePulseTrace trace in temp)
                {
                    olmMeasure.SinglePulseTraces.Add(trace);
                }
            }
        }

        /// <summary>
        /// The analyse monitor rbs.
        /// </summary>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        private void AnalyseMonitorRBS(OlmMeasurement olmMeasure)
        {
            // Ensure the samples of the measure traces are available
            double originalWavelength = 1.625e-6;
            foreach (SinglePulseTrace trace in this.measure.SinglePulseTraces)
            {
                if (trace.Samples == null)
                {
                    SinglePulseTrace tempTraces =
                        OtdrAnalysisBridge.CreateSinglePulseTraceFromAcqData(
                        trace.AcquisitionDatas[0], true);
                    OtdrAnalysisBridge.ConvertAcquisitionData(tempTraces, trace.AcquisitionDatas[0]);
                    trace.Samples = tempTraces.Samples;
                }
            }

            // Get final analysis wavelength
            this.wavelength = 1.625e-6;
            double wavelength = this.wavelength;

            foreach (SinglePulseTrace trace in olmMeasure.SinglePulseTraces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    wavelength = trace.Wavelength;
                    if (wavelength == originalWavelength)
                    {
                        break;
                    }
                }
            }

            this.wavelength = wavelength;

            foreach (LinkElement linkElement in olmMeasure.LinkElements)
            {
                if (linkElement.Position < 0)
                {
                    linkElement.Status &= ~(LinkElementStatus.Virtual);

                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            subLinkElement.Status &= ~(LinkElementStatus.Virtual);
                        }
                    }
                }
            }

            LinkElementCollection switches = this.DetectSwitches();
            this.linkStartPosition = this.GetLinkStartPosition(switches, olmMeasure);

            // With reference elements, their first position sets the link start, overriding the
            // fiber-section result; the absolute value is used because it can be negative after
            // shifting.
            if (outputReference.LinkElements.Count > 0)
            {
                this.linkStartPosition = Math.Abs(outputReference.LinkElements[0].Position);
            }

            // This flag is never set in this method, so matching and fault deviations always run.
            bool updateMeasureLengthAfterSwitch = false;

            this.SetLinkStart(olmMeasure, this.linkStartPosition);

            foreach (LinkElement linkElement in olmMeasure.LinkElements)
            {
                if (linkElement.Position < 0)
                {
                    linkElement.Status &= ~(LinkElementStatus.Virtual);
                }
            }

            if (!updateMeasureLengthAfterSwitch)
            {
                this.MatchElements();
                this.MatchSwitchesToLinkElements(switches, olmMeasure.LinkElements);
            }

            ////Find the switch on which to remeasure:
            LinkElement switchForRemeasurment = null;
            // The last switch, with or without TAM, bounds the section before it, whose elements
            // are made non-virtual.
            for (int i = (olmMeasure.LinkElements.Count - 1); i >= 0; i--)
            {
                bool isSwitchWithoutTam = ((olmMeasure.LinkElements[i].Type & LinkElementType.Switch) == LinkElementType.Switch);
                bool isSwitchWithTam = ((olmMeasure.LinkElements[i].Status & LinkElementStatus.ClosedSwitchFromTam) == LinkElementStatus.ClosedSwitchFromTam);

                if (isSwitchWithTam | isSwitchWithoutTam)
                {
                    switchForRemeasurment = olmMeasure.LinkElements[i];
                    break;
                }
            }

            if (switchForRemeasurment != null)
            {
                foreach (LinkElement element in olmMeasure.LinkElements)
                {
                    if (element.Position < switchForRemeasurment.Position)
                    {
                        element.Status &= ~(LinkElementStatus.Virtual);
                    }
                }
            }

            // Find the link start element
            LinkElement element0 = olmMeasure.LinkElements[0];

            for (int i = 0; i < olmMeasure.LinkElements.Count; i++)
            {
                if ((olmMeasure.LinkElements[i].Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    element0 = olmMeasure.LinkElements[i];
                }
            }

            this.ComputeInjectionLoss(olmMeasure, element0, true);

            LinkResult linkResult = olmMeasure.LinkResults.FindByWavelength(wavelength, true);
            linkResult.LossProfile = this.GenerateLossProfile(olmMeasure, wavelength);
            linkResult.ReflectanceProfile = this.GeneratePeakLevelProfile(olmMeasure, wavelength);

            LinkResult tempLinkResult = olmMeasure.LinkResults.FindByWavelength(wavelength);

            if (tempLinkResult != null)
            {
                linkResult.Orl = tempLinkResult.Orl;
                linkResult.Loss = tempLinkResult.Loss;
            }

            ////// If there is a particular fault to analyse, do it now.
            if (!updateMeasureLengthAfterSwitch)
            {
                FaultAnalysis faultAnalysis = new FaultAnalysis(
                    olmMeasure,
                    this.outputReference,
                    this.LineStates);

                // the retrieved wavelength is used for handling of re-labelled DTAU
                faultAnalysis.Wavelength = this.wavelength;

                faultAnalysis.ComputeDeviations();
            }
        }

        /// <summary>
        /// Matches the elements.
        /// </summary>
        private void MatchElements()
        {
            this.MatchElements(this.measure, this.outputReference);
        }

        /// <summary>
        /// Matches the elements.
        /// </summary>
        /// <param name="currentMes">The current mes.</param>
        /// <param name="referenceMes">The reference mes.</param>
        private void MatchElements(OlmMeasurement currentMes, OlmMeasurement referenceMes)
        {
            if (referenceMes == null || currentMes == null)
            {
                // Nothing to do here ...
                return;
            }

            LinkElementCollection referenceFlatenedLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(referenceMes);

            LinkElementCollection currentFlatenedLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(currentMes);

            // Remove all OlMPhysicalEvents containt no Phyiscal Event
            for (int i = referenceFlatenedLinkElements.Count - 1; i >= 0; i--)
            { 
                // Elements without physical events cannot be matched by position, so they are
                // dropped from both flat lists.
                if (referenceFlatenedLinkElements[i].PhysicalEvents == null || referenceFlatenedLinkElements[i].PhysicalEvents.Count == 0)
                {
                    referenceFlatenedLinkElements.RemoveAt(i);
                }
            }

            for (int i = currentFlatenedLinkElements.Count - 1; i >= 0; i--)
            {
                if (currentFlatenedLinkElements[i].PhysicalEvents == null || currentFlatenedLinkElements[i].PhysicalEvents.Count == 0)
                {
                    currentFlatenedLinkElements.RemoveAt(i);
                }
            }

            // Current events are converted with the reference start offset so both lists share one
            // origin; referenceMes must hold at least one element.
            OlmPhysicalEventCollection referenceOlmEvents = LinkElementCollectionTools.ConvertLinkElementCollectionToOlmEventCollection(
                currentFlatenedLinkElements, -referenceMes.LinkElements[0].Position, 0);

            MultiPulseEventMatching eventMatching = new MultiPulseEventMatching();
            LinkElementCollection identifiedReferences = eventMatching.IdentifyMatchingElements(
                referenceFlatenedLinkElements, referenceOlmEvents);

            LinkElementCollection customInterPositions = new LinkElementCollection();
            for (int i = 0; i < identifiedReferences.Count; i++)
            {
                LinkElement referenceElement = identifiedReferences[i];
                // identifiedReferences is taken to align index by index with
                // currentFlatenedLinkElements.
                LinkElement currentElement = currentFlatenedLinkElements[i];

                if (referenceElement != null)
                {
                    currentElement.ID = referenceElement.ID;

                    foreach (SubLinkElement subElement in currentElement.SubLinkElements)
                    {
                        subElement.ID = currentElement.ID;
                    }
                }
                else
                {
                    // First of all, set this as no ID
                    currentElement.ID = string.Empty;

                    // The search tolerance is twice the largest event tolerance; it stays at
                    // double.MinValue when the element has no events.
                    double maximumEventPositionTolerance = double.MinValue;
                    foreach (OlmPhysicalEvent olmEvent in currentElement.PhysicalEvents)
                    {
                        if (olmEvent.PositionTolerance > maximumEventPositionTolerance)
                        {
                            // compensate for dilatation and 2.0m of tolerance
                            maximumEventPositionTolerance = 2*olmEvent.PositionTolerance;
                        }
                    }

                    SubLinkElement subLinkElementMatch = null;
                    LinkElement linkElementMatch = null;

                    MultiPulseEventMatching.FindMatchingEvent(
                        referenceMes.LinkElements, currentElement.Position, maximumEventPositionTolerance, out linkElementMatch, out subLinkElementMatch);
                    if (linkElementMatch != null)
                    {
                        currentElement.ID = linkElementMatch.ID;
                        // References matched by position are kept apart so they are not
                        // re-inserted below as missing elements.
                        if (!identifiedReferences.Contains(linkElementMatch) && !customInterPositions.Contains(linkElementMatch))
                        {
                            customInterPositions.Add(linkElementMatch);
                        }
                    }
                }
            }

            foreach (LinkElement element in customInterPositions)
            {
                identifiedReferences.Add(element);
            }

            for (int i = 0; i < referenceFlatenedLinkElements.Count; i++)
            {
                LinkElement referenceElement = referenceFlatenedLinkElements[i];

                // Reference elements with no current match are cloned without per-measure data and
                // inserted into the current list.
                if (!identifiedReferences.Contains(referenceElement))
                {
                    LinkElement clone = (LinkElement)referenceElement.Clone();

                    // remove the physical event assigned to the current measurement as wavelength may be different.
                    // also clean the data used only the detect the phyical event.
                    foreach (OlmPhysicalEvent oplEvent in clone.PhysicalEvents)
                    {
                        oplEvent.Deviation = null;
                        oplEvent.MultiPulseData = null;
                        oplEvent.MultiPulseDataBA = null;
                        oplEvent.PreviousFiberSection = null;
                        oplEvent.PreviousFiberSectionShown = null;
                    }

                    // remove the subElement from reference
                    clone.SubLinkElements.Clear();

                    // Sub element IDs are filled before insertion and cleared after, so insertion
                    // can match by ID.
                    this.FillSubElementsID(currentMes.LinkElements);
                    BaseLinkElement temporaryFix = InsertLinkElement(clone, currentFlatenedLinkElements, currentMes);
                    this.ClearSubElementsID(currentMes.LinkElements);
                }
            }

            GroupElementManager groupElementmanager = new GroupElementManager(currentFlatenedLinkElements);
            groupElementmanager.GroupUnqualifiedEvents();
            currentMes.LinkElements = currentFlatenedLinkElements;

            groupElementmanager = new GroupElementManager(referenceFlatenedLinkElements);
            groupElementmanager.GroupUnqualifiedEvents();
            referenceMes.LinkElements = referenceFlatenedLinkElements;

            // Walks backwards so grouping an element with the one before does not move indices
            // still to be visited.
            for (int i = currentMes.LinkElements.Count - 1; i > 0; i--)
            {
                LinkElement currentLinkElement = currentMes.LinkElements[i];
                LinkElement previousLinkElement = currentMes.LinkElements[i - 1];

                bool isPreviousAttachToLinkElementExists = false;
                bool isPreviousAttachToLinkElementInIdExists = false;
                List<string> previousAttachToLinkElementIdList = GetAllIdsAssocitedWithLinkElement(previousLinkElement);

                // if id are left empty (by user for example) and the previous element
                // into parameter do not exist
                if(currentLinkElement.SubLinkElements.Count == 0)
                { 
                    foreach (LinkElement referenceElement in referenceMes.LinkElements)
                    { 
                        isPreviousAttachToLinkElementExists = false;
                        foreach (SubLinkElement subLE in referenceElement.SubLinkElements)
                        {
                            //reset to false
                            isPreviousAttachToLinkElementInIdExists = false;

                            if (subLE.ID == currentLinkElement.ID)
                            { 
                                isPreviousAttachToLinkElementExists = true;
                            }

                            if (isPreviousAttachToLinkElementExists)
                            {
                                List<string> referenceAttachToLinkElementIdList = GetAllIdsAssocitedWithLinkElement(referenceElement);
                                
                                foreach(string referenceAttchTolinkElementID in referenceAttachToLinkElementIdList)
                                {
                                    if (previousAttachToLinkElementIdList.Contains(referenceAttchTolinkElementID))
                                    {
                                        isPreviousAttachToLinkElementInIdExists = true;
                                        break;
                                    }
                                }
                            }
                        
                        }

                        if (isPreviousAttachToLinkElementExists) 
                        { 
                            break;
                        }   
                    }
                }

                // if wrong id is been merged into the reference with a wrong condition into
                // the ID... It may detect wrong ID associated...
                if ((!string.IsNullOrEmpty(currentLinkElement.ID) && currentLinkElement.ID == previousLinkElement.ID)
                    || (currentLinkElement.Position <= 0 || (isPreviousAttachToLinkElementExists & isPreviousAttachToLinkElementInIdExists)))
                {
                    groupElementmanager = new GroupElementManager(currentMes.LinkElements);
                    groupElementmanager.GroupElements(previousLinkElement, currentLinkElement);
                }
            }

            // Remove loss value for events with status needed to compute injection loss.
            for (int i = 0; i < currentMes.LinkElements.Count; ++i)
            {
                LinkElement elem = currentMes.LinkElements[i];
                bool setReflectanceToNan = false;

                // Only the last physical event's status decides, since each pass overwrites the
                // flag.
                for (int j = 0; j < elem.PhysicalEvents.Count; ++j)
                {
                    setReflectanceToNan = (elem.PhysicalEvents[j].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
                }

                if (setReflectanceToNan)
                {
                    for (int j = 0; j < elem.PhysicalEvents.Count; ++j)
                    {
                        elem.PhysicalEvents[j].PhysicalEvent.Loss = double.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the all ids associted with link element.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <returns>The id list.</returns>
        private List<string> GetAllIdsAssocitedWithLinkElement(LinkElement linkElement)
        {
            List<string> returnValue = new List<string>();

            // Fill id of MultiLinkElement (OLP)
            returnValue.Add(linkElement.ID);
            if (linkElement.SubLinkElements.Count > 0)
            {
                for (int i = 0; i < linkElement.SubLinkElements.Count; i++)
                {
                    if (!returnValue.Contains(linkElement.SubLinkElements[i].ID))
                    {
                        returnValue.Add(linkElement.SubLinkElements[i].ID);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Fills the sub elements ID.
        /// </summary>
        /// <param name="linkElements">The link elements.</param>
        private void FillSubElementsID(LinkElementCollection linkElements)
        {
            foreach (LinkElement linkElement in linkElements)
            {
                if (linkElement.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                    {
                        ////// Idenfies if the subElement has no Id and attach this link element
                        if (string.Equals(subElement.ID, string.Empty))
                        {
                            subElement.ID = linkElement.ID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the sub elements ID.
        /// </summary>
        /// <param name="linkElements">The link elements.</param>
        private void ClearSubElementsID(LinkElementCollection linkElements)
        {
            foreach (LinkElement linkElement in linkElements)
            {
                if (linkElement.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                    {
                        subElement.ID = "";
                    }
                }
            }
        }

        /// <summary>
        /// Insert a link element to a link elements collection.
        /// </summary>
        /// <param name="linkElementToInsert">
        /// The link element to insert.
        /// </param>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        /// <param name="olmMeasurement">
        /// The olm measurement.
        /// </param>
        /// <returns>
        /// The <see cref="BaseLinkElement"/>.
        /// </returns>
        internal static BaseLinkElement InsertLinkElement(
            LinkElement linkElementToInsert,
            LinkElementCollection linkElements,
            OlmMeasurement olmMeasurement)
        {
            // If it's a user inserted element then add it via user inserted method.
            if ((linkElementToInsert.Status & LinkElementStatus.AddedByUser) != 0)
            {
                // User-inserted elements are added as they stand and are not measured on the
                // traces.
                return LinkAnalysis.InsertLinkElement(linkElementToInsert, -1, linkElements, null);
            }

            // With traces the inserted element is measured and its events set to Normal plus
            // ReassignedForTrace; without traces it is placed before the first element further
            // along.
            if (olmMeasurement.SinglePulseTraces != null)
            {
                BaseLinkElement returnElement = OlmAnalysis.InsertAndMeasureElement(linkElements, linkElementToInsert, olmMeasurement, false).LinkElement;
                if (returnElement == null)
                {
                    return returnElement;
                }

                ////// Bring down the event status to Normal
                foreach (OlmPhysicalEvent oplEvent in returnElement.PhysicalEvents)
                {
                    oplEvent.PhysicalEvent.Status = EventStatus.None;
                    oplEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
                }

                return returnElement;
            }
            else
            {
                // Find the insertion point
                int insertIndex = linkElements.Count;

                foreach (LinkElement linkElmentItem in linkElements)
                {
                    if (linkElmentItem.Position > linkElementToInsert.Position)
                    {
                        insertIndex = linkElements.IndexOf(linkElmentItem);
                        break;
                    }
                }

                linkElements.Insert(insertIndex, linkElementToInsert);
                return linkElementToInsert;
            }
        }

        /// <summary>
        /// The get highest dr trace.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        /// <returns>
        /// The <see cref="SinglePulseTrace"/>.
        /// </returns>
        private SinglePulseTrace GetHighestDrTrace(SinglePulseTraceCollection traces)
        {
            double max = double.NegativeInfinity;
            SinglePulseTrace highest = null;
            foreach (SinglePulseTrace trace in traces)
            {
                if (trace.AcquisitionDatas[0].RmsNoiseLinkLoss > max)
                {
                    max = trace.AcquisitionDatas[0].RmsNoiseLinkLoss;
                    highest = trace;
                }
            }

            return highest;
        }

        /// <summary>
        /// The check hrd in conflict.
        /// </summary>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool CheckHrdInConflict(LinkElementCollection linkElements)
        {
            bool isFaultSmallDial = false;
            LinkElementCollection hrdCollection = LinkElementCollectionTools.GetAllElementWithHrd(linkElements);

            foreach (LinkElement element in hrdCollection)
            {
                if (element.Hrd != null && element.Hrd.InConflict)
                {
                    isFaultSmallDial = true;
                    break;
                }
            }

            return isFaultSmallDial;
        }

        /// <summary>
        /// The generate loss profile.
        /// </summary>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        /// <param name="currentWavelength">
        /// The current Wavelength.
        /// </param>
        /// <returns>
        /// The <see cref="OlmProfileSeries"/>.
        /// </returns>
        private OlmProfileSeries GenerateLossProfile(OlmMeasurement olmMeasure, double currentWavelength)
        {
            OlmProfileSeries temp = new OlmProfileSeries();

            double maxLoss = double.MinValue;
            foreach (LinkResult result in olmMeasure.LinkResults)
            {
                if (!double.IsNaN(result.Loss))
                {
                    maxLoss = Math.Max(result.Loss, maxLoss);
                }
            }

            List<double> wavelengths = LinkAnalysis.GetUsedWavelengths(olmMeasure.SinglePulseTraces);

            if (wavelengths.Count == 0)
            {
                return null;
            }

            // One running total per event slot; wavelengths are assumed in the same order in every
            // element, so slot j is the same wavelength throughout.
            double[] accumulatedLoss1 = new double[wavelengths.Count];
            double accumulatedLossWavelength = 0;

            List<double> positions = new List<double>();
            List<double> lossProfile = new List<double>();

            // maxLoss is reset for each element, so YMax holds the total of the last element
            // processed, not the greatest over the line.
            foreach (LinkElement item in olmMeasure.LinkElements)
            {
                int j = 0;
                maxLoss = double.MinValue;

                foreach (OlmPhysicalEvent olmEvent in item.PhysicalEvents)
                {
                    if ((olmEvent.PreviousFiberSection != null) && (!double.IsNaN(olmEvent.PreviousFiberSection.Loss)))
                    {
                        accumulatedLoss1[j] += olmEvent.PreviousFiberSection.Loss;
                    }

                    double valueTemp = olmEvent.PhysicalEvent.Loss;

                    if (double.IsNaN(valueTemp))
                    {
                        valueTemp = 0.0;
                    }

                    accumulatedLoss1[j] += valueTemp;

                    maxLoss = Math.Max(maxLoss, accumulatedLoss1[j]);
                    j++;

                    // Wavelengths are in metres, so a 1e-9 tolerance matches to within 1 nm.
                    if (Math.Abs(olmEvent.Wavelength - currentWavelength) < 1.0e-9)
                    {
                        if ((olmEvent.PreviousFiberSection != null) && (!double.IsNaN(olmEvent.PreviousFiberSection.Loss)))
                        {
                            accumulatedLossWavelength += olmEvent.PreviousFiberSection.Loss;
                        }

                        // Each event adds two points: its start at the loss before it, and its end
                        // at the loss after it, shifted so the link start is 0.
                        positions.Add(olmEvent.PhysicalEvent.CursorA - this.linkStartPosition);
                        lossProfile.Add(accumulatedLossWavelength);

                        // The Tag must be a MultiPulseEventAttribute; a direct cast throws
                        // otherwise.
                        MultiPulseEventAttribute attribute = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.Tag;
                        double endPoint = olmEvent.PhysicalEvent.CursorB;
                        if (attribute.NextRbs != null &&
                            attribute.NextRbs.Lsa != null)
                        {
                            endPoint = Math.Max(endPoint, attribute.NextRbs.Lsa.StartPosition);
                        }

                        if (double.IsNaN(olmEvent.PhysicalEvent.Loss))
                        {
                            positions.Add(endPoint - this.linkStartPosition);
                            lossProfile.Add(accumulatedLossWavelength);
                        }
                        else
                        {
                            positions.Add(endPoint - this.linkStartPosition);
                            lossProfile.Add(accumulatedLossWavelength + olmEvent.PhysicalEvent.Loss);
                            accumulatedLossWavelength += olmEvent.PhysicalEvent.Loss;
                        }
                    }
                }
            }

            // Every collected point is kept; with no points the profile is empty.
            temp.Values = new OlmProfileSeries.Point[positions.Count];
            for (int k = 0; k < positions.Count; k++)
            {
                temp.Values[k] = new OlmProfileSeries.Point(positions[k], lossProfile[k]);
            }

            if (temp.Values.Length != 0)
            {
                temp.XMin = temp.Values[0].X;
                temp.XMax = temp.Values[temp.Values.Length - 1].X;
                temp.YMin = 0.0;
                temp.YMax = maxLoss;
            }

            return temp;
        }

        /// <summary>
        /// The generate peak level profile.
        /// </summary>
        /// <param name="olmMeasure">
        /// The olm measure.
        /// </param>
        /// <param name="currentWavelength">
        /// The current Wavelength.
        /// </param>
        /// <returns>
        /// The <see cref="OlmProfileSeries"/>.
        /// </returns>
        private OlmProfileSeries GeneratePeakLevelProfile(OlmMeasurement olmMeasure, double currentWavelength)
        {
            OlmProfileSeries temp = new OlmProfileSeries();

            // PeakLevel = stopLevelAtPeak – (RPS + fresnelReflection)
            // where
            // flatFiberLevelAtPeak = TFA * PTD
            // P( Pfiber or rsa.ValueFit) = the Fiber Level or the Fitted RBS level at x0
            // x0 = the peak position
            // stopLevelAtPeak = 10^((Pc – Pfiber)/5) – 1

            double maxPeakLevel = 0.0;

            List<double> positions = new List<double>();
            List<double> peakLevelProfile = new List<double>();

            foreach (LinkElement item in olmMeasure.LinkElements)
            {
                if (item.SubLinkElements.Count == 0)
                {
                    if (item.Type == LinkElementType.MechanicalSplice ||
                        item.Type == LinkElementType.Splitter ||
                        item.Type == LinkElementType.ClosedSwitchFromTam ||
                        item.Type == LinkElementType.OpenSwitchFromTam)
                    {
                        // Plain elements are skipped only when peak-to-RBS is under 3; grouped sub
                        // elements need more than 3, so exactly 3 is kept for plain but dropped
                        // for sub.
                        if (item.PhysicalEvents.FindByWavelength(currentWavelength) == null ||
                            !(item.PhysicalEvents.FindByWavelength(currentWavelength).PhysicalEvent.PeakReflectionToRbs < 3))
                        {
                            positions.Add(item.Position - this.linkStartPosition);
                            double normalizedPeakLevel = this.MeasureNormalizedPeakLevel(item, currentWavelength);
                            if (double.IsNaN(normalizedPeakLevel))
                            {
                                peakLevelProfile.Add(0);
                            }
                            else
                            {
                                maxPeakLevel = Math.Max(maxPeakLevel, normalizedPeakLevel);
                                peakLevelProfile.Add(normalizedPeakLevel);
                            }
                        }
                    }
                }
                else
                {
                    foreach (SubLinkElement sub in item.SubLinkElements)
                    {
                        if (sub.Type == LinkElementType.MechanicalSplice ||
                            sub.Type == LinkElementType.Splitter ||
                            sub.Type == LinkElementType.ClosedSwitchFromTam ||
                            sub.Type == LinkElementType.OpenSwitchFromTam)
                        {
                            if (sub.PhysicalEvents.FindByWavelength(currentWavelength) != null &&
                                sub.PhysicalEvents.FindByWavelength(currentWavelength).PhysicalEvent.PeakReflectionToRbs > 3)
                            {
                                positions.Add(sub.Position - this.linkStartPosition);
                                double normalizedPeakLevel = this.MeasureNormalizedPeakLevel(item, sub, currentWavelength);
                                if (double.IsNaN(normalizedPeakLevel))
                                {
                                    peakLevelProfile.Add(0);
                                }
                                else
                                {
                                    maxPeakLevel = Math.Max(maxPeakLevel, normalizedPeakLevel);
                                    peakLevelProfile.Add(normalizedPeakLevel);
                                }
                            }
                        }
                    }
                }
            }

            temp.Values = new OlmProfileSeries.Point[positions.Count];
            for (int k = 0; k < positions.Count; k++)
            {
                temp.Values[k] = new OlmProfileSeries.Point(positions[k], peakLevelProfile[k]);
            }

            if (temp.Values.Length != 0)
            {
                temp.XMin = temp.Values[0].X;
                temp.XMax = temp.Values[temp.Values.Length - 1].X;
                temp.YMin = 0.0;
                temp.YMax = maxPeakLevel;
            }

            return temp;
        }

        /// <summary>
        /// Compute one (TEST-?) sub-event original peak level on the refl towards RBS,
        /// to be plot into OLM trace reporting.
        /// </summary>
        /// <param name="olmEvent">Physical event to consider</param>
        /// <param name="attribute">Event attributes associated to the event</param>
        /// <returns>Value P</returns>
        private double ComputeDeltaPeakOfEvent(OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute)
        {
            double rbsLevelAtPeak = olmEvent.PhysicalEvent.CurveLevel;

            return this.ComputeDeltaPeakOfEvent(olmEvent, attribute, rbsLevelAtPeak);
        }

        /// <summary>
        /// Computes Delta peak of sub event
        /// </summary>
        /// <param name="element">link element containing the sub event</param>
        /// <param name="olmEvent">physical event of the link element</param>
        /// <param name="attribute">event attributes</param>
        /// <returns>delta peak of sub event</returns>
        private double ComputeDeltaPeakOfSubEvent(LinkElement element, OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute)
        {
            double rbsLevelAtPeak = element.PhysicalEvents.FindByWavelength(olmEvent.Wavelength).PhysicalEvent.CurveLevel;

            double result = this.ComputeDeltaPeakOfEvent(olmEvent, attribute, rbsLevelAtPeak);

            return result;
        }

        /// <summary>
        /// The compute delta peak of event.
        /// </summary>
        /// <param name="olmEvent">
        /// </param>
        /// <param name="attribute">
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        private double ComputeDeltaPeakOfEvent(OlmPhysicalEvent olmEvent, MultiPulseEventAttribute attribute, double rbsLevelAtPeak)
        {
            /*
             PTD (TFA) = 10 * log(TFP) – x0 * ap = flatFiberLevelAtPeak
             PTD = Pre-Termfiber – distances x attenuation 
             p(Pfiber or rsa.ValueFit) = the PTD level or the RBS value at x0
             Z = the fresnel (If Fresnel decoupling)
             Pd = the delta peak level
             Pc  = the peak level
             Pc = 10^((Pc – (P(Pfiber or rsa.ValueFit) + Z) ) / 10))- 10^((PTD) / 10) )
            */

            // Get tfa
            ////// Review v1.9: GetTypical Attenuation
            Ralsanex.Otdr.PhysicalFiberCharacteristics attTypPhCh = attribute.PeakTrace.PhysicalFiberCharacteristics[0];
            // Distance from the event start to the peak, in km if attenuation is dB/km.
            double deltaDistance = (attribute.PeakPosition - olmEvent.PhysicalEvent.CursorA);

            ////// Review v1.9: received 522.24 for 0.3 (i.e. - 10 ^-((0.27 * 0.3) / 5) = - 0.024 => ~ -0.25 dB
            double fiberPowerTd = Math.Pow(10, -(attTypPhCh.TypicalFiberAttenuation * deltaDistance) / 5);

            // If the value(line fit) of the previous rbs has changed
            // after being chosen to do peak detection (because LSA 
            // localization has changed), this LSA
            // of the previous rbs is still the reference and must be updated
            RbsLsa lsa = attribute.PreviousRbs.Lsa;
            // The fitted line of the preceding RBS, when present, replaces the curve level at the
            // peak.
            if (lsa != null)
            {
                rbsLevelAtPeak = lsa.ValueFit(attribute.PeakPosition);
            }

            ////// 10 ^ 2.47 = 295 => 10 * Log(295 - 522) = - 24dB
            double rbsPower1 = Math.Pow(10, (attribute.PeakPower - rbsLevelAtPeak) / 5);

            // convert to double
            double deltaPeak = 10 * Math.Log10(rbsPower1 - fiberPowerTd) - attribute.FresnelCorrection;
            return deltaPeak;
        }

        /// <summary>
        /// Measure normalized peak level for a link element
        /// </summary>
        /// <param name="linkElement">link element</param>
        /// <param name="wavelength">reference wavelength</param>
        /// <returns>rms fresnel normalized peak level</returns>
        private double MeasureNormalizedPeakLevel(LinkElement linkElement, double wavelength)
        {
            OlmPhysicalEvent olmEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
            // Zero rather than NaN is returned when there is no event or peak trace, so such
            // points plot at the base of the profile.
            if (olmEvent == null)
            {
                return 0.0;
            }

            MultiPulseEventAttribute attribute = (MultiPulseEventAttribute)olmEvent.PhysicalEvent.Tag;
            if (attribute.PeakTrace == null)
            {
                return 0.0;
            }

            Ralsanex.Otdr.PhysicalFiberCharacteristics attTypPhCh = attribute.PeakTrace.PhysicalFiberCharacteristics[0];
            double peakPower = attribute.PeakPower;
            double rbsCurveLevel = olmEvent.PhysicalEvent.CurveLevel;
            double fresnel = attTypPhCh.Rbs;
            AcquisitionData acqData = attribute.PeakTrace.AcquisitionDatas[0];

            return AcquisitionDataTools.ComputeNormalizedPeakLevel(peakPower, rbsCurveLevel, fresnel, acqData);
        }

        /// <summary>
        /// Measure normalized peak level for a sub event of a link element
        /// </summary>
        /// <param name="linkElement">link element </param>
        /// <param name="sub">link element sub event</param>
        /// <param name="wavelength">reference wavelength</param>
        /// <returns>rms fresnel normalized peak level</returns>
        private double MeasureNormalizedPeakLevel(LinkElement linkElement, SubLinkElement sub, double wavelength)
        {
            OlmPhysicalEvent olmLinkEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
            OlmPhysicalEvent olmEvent = sub.PhysicalEvents.FindByWavelength(wavelength);
            if (olmLinkEvent != null && olmEvent != null)
            {
                MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as
                            MultiPulseEventAttribute;
                if (attribute != null)
                {
                    Ralsanex.Otdr.PhysicalFiberCharacteristics attTypPhCh = attribute.PeakTrace.PhysicalFiberCharacteristics[0];
                    double peakPower = attribute.PeakPower;
                    double rbsCurveLevel = olmLinkEvent.PhysicalEvent.CurveLevel;
                    double fresnel = attTypPhCh.Rbs;
                    AcquisitionData acqData = attribute.PeakTrace.AcquisitionDatas[0];
                    double returnValue = AcquisitionDataTools.ComputeNormalizedPeakLevel(peakPower, rbsCurveLevel, fresnel, acqData);

                    return returnValue;
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Clear the diag / reporting data from an existing measurement data
        /// We re-write the complete diagnostic matrix at each update of the line, 
        /// i.e. with every OtdrLine analysis. Clear all so that previous diagnostics
        /// are not stored.
        /// </summary>
        /// <param name="olmMeasurement">The OLM measurement.</param>
        internal static void ClearDiagnostics(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
            {
                return;
            }

            olmMeasurement.LinkReports.Clear();
            // Clears reports on the measurement, every element and every HRD, so each analysis
            // rewrites the diagnostics from scratch.
            foreach (LinkElement le in LinkElementCollectionTools.GetLinkElementEnumerator(olmMeasurement.LinkElements))
            {
                le.LinkReports.Clear();
                if (le.Hrd != null)
                {
                    le.Hrd.LinkReports.Clear();
                }
            }
        }

        /// <summary>
        /// Clears the virtual status of the elements located before the link start
        /// </summary>
        /// <param name="olmMeasure">OLM measure</param>
        private void RemoveNotOnLinkBeforeLinkStart(OlmMeasurement olmMeasure)
        {
            foreach (LinkElement linkElement in olmMeasure.LinkElements)
            {
                // Negative positions lie before the link start; those elements lose Virtual so
                // they still show.
                if (linkElement.Position < 0)
                {
                    linkElement.Status &= ~(LinkElementStatus.Virtual);

                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            subLinkElement.Status &= ~(LinkElementStatus.Virtual);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The analyse refresh trace rbs.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void AnalyseRefreshTraceRBS(SinglePulseTraceCollection traces)
        {
            // Get final analysis wavelength:
            OlmMeasurement olmMeasure = new OlmMeasurement();
            double wavelength = 1.625e-6;

            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace))
                {
                    wavelength = trace.Wavelength;
                    break;
                }
            }

            olmMeasure.CompletionStatus = CompletionStatus.Completed;
            olmMeasure.SinglePulseTraces.AddRange(traces);

            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.IsPointToMultipointAnalysis = this.IsLineState(
                LineProperties.P2MP);

            olmAnalysis.OlmMeasurement = olmMeasure;
            olmAnalysis.CurrentWavelength = wavelength;
            // Analysis runs on a fresh measurement; only loss/reflectance profiles, ORL and loss
            // are copied to the measure.
            olmAnalysis.Analyse(traces, true);

            LinkResult linkResult = this.measure.LinkResults.FindByWavelength(olmAnalysis.CurrentWavelength, true);
            linkResult.LossProfile = this.GenerateLossProfile(olmMeasure, wavelength);
            linkResult.ReflectanceProfile = this.GeneratePeakLevelProfile(olmMeasure, wavelength);

            // Link loss is not overwrited in this case to avoid a wronge Orl dtect
            LinkResult linkResultNew = olmAnalysis.OlmMeasurement.LinkResults.FindByWavelength(olmAnalysis.CurrentWavelength);
            if (linkResultNew != null)
            {
                linkResult.Orl = linkResultNew.Orl;
                linkResult.Loss = linkResultNew.Loss;
            }

            // Match with reference trace
            LinkElementCollection switches = this.DetectSwitches();
            double swPosition = 0.0;

            if (switches != null)
            {
                // swPosition is the last switch offset, not an absolute position as in
                // GetLinkStartPosition.
                SinglePulseTraceCollection switchTraces = this.GetAllSwitchClosedTraces(traces);
                swPosition = switches[switches.Count - 1].Position;
                this.MatchSwitchesToLinkElements(switches, olmAnalysis.OlmMeasurement.LinkElements, switchTraces);
            }

            // A 50 m section is required; the 0.01 m margin lets a section start exactly at the
            // switch.
            FiberSection fiberSection = this.FindFiberSection(olmAnalysis.OlmMeasurement.LinkElements, 50.0, swPosition - 0.01);
            LinkElement linkElement = fiberSection != null ? this.FindSplitterFromLinkElementLoss(olmAnalysis.OlmMeasurement.LinkElements, fiberSection) : null;
            // The splitter offset is applied only when a splitter candidate is found;
            // CorrectTamOffset can move linkStartPosition.
            if (linkElement != null)
            {
                LinkElement linkElementForInjectionLoss = this.CorrectTamOffset(
                    this.measure.LinkElements,
                    olmAnalysis.OlmMeasurement.LinkElements,
                    traces);

                this.UpdateSplitterOffsetLinkElements(
                    olmAnalysis.OlmMeasurement.LinkElements, this.measure.LinkElements, linkElement);

                if (linkElementForInjectionLoss != null)
                {
                    this.ComputeInjectionLoss(this.measure, linkElementForInjectionLoss, true);
                }
            }

            this.measure.LinkLength = olmMeasure.LinkLength;

            // Update the RBS status
            this.measure.Line.RbsTracesStatus = RbsTraceStatus.NoAnalysisAttribute;
        }

        /// <summary>
        /// The find fiber section.
        /// </summary>
        /// <param name="linkElementCollection">
        /// The link element collection.
        /// </param>
        /// <param name="length">
        /// The reference length
        /// </param>
        /// <param name="startingPosition">
        /// The starting position.
        /// </param>
        /// <returns>
        /// The <see cref="FiberSection"/>.
        /// </returns>
        private FiberSection FindFiberSection(
            LinkElementCollection linkElementCollection,
            double length,
            double startingPosition)
        {
            FiberSection returnValue = null;

            ////// To hold the backward positions of each section
            double backwardPosition = 0.0;

            // Offset between the first event and its element; later section positions are shifted
            // by it into element coordinates.
            double position0 = linkElementCollection[0].PhysicalEvents[0].PhysicalEvent.Position - linkElementCollection[0].Position;

            for (int i = 1; i < linkElementCollection.Count; i++)
            {
                LinkElement linkElement = linkElementCollection[i];
                LinkElement previousElement = linkElementCollection[i - 1];

                backwardPosition += previousElement.HighestLoss;

                double distanceofTamtoAddOnBack = 0.0;
                if (previousElement.SubLinkElements.Count > 0)
                {
                    distanceofTamtoAddOnBack = previousElement.SubLinkElements[previousElement.SubLinkElements.Count - 1].Position - previousElement.Position;
                    double startOfPESub = previousElement.PhysicalEvents[0].PhysicalEvent.CursorA - position0;
                    double stopOfPESub = previousElement.PhysicalEvents[0].PhysicalEvent.CursorB - position0;

                    // A start inside the previous grouped element's event is moved to that event's
                    // start so a TAM at the link start is not skipped.
                    if (startingPosition > startOfPESub && startingPosition < stopOfPESub)
                    {
                        // Adjust start Position for link extremity that are also TAM       
                        startingPosition = startOfPESub;    
                    }
                }

                // The 0.1 mm margin keeps a section starting exactly at the start position; the
                // length excludes the span of a preceding TAM group.
                if (previousElement.Position >= startingPosition - 0.0001 &&
                    linkElement.PreviousFiberSection != null &&
                    (linkElement.PreviousFiberSection.Length - distanceofTamtoAddOnBack) >= length)
                {
                    // The returned section is shifted in place, so the caller's link element data
                    // is changed too.
                    returnValue = linkElement.PhysicalEvents[0].PreviousFiberSection;
                    returnValue.CursorA -= position0;
                    returnValue.CursorB -= position0;
                    returnValue.Position -= position0;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The update splitter offset link elements.
        /// </summary>
        /// <param name="newLinkElements">
        /// The new link elements.
        /// </param>
        /// <param name="linkElementsToUpdate">
        /// The link elements to update.
        /// </param>
        /// <param name="splitter">
        /// The splitter.
        /// </param>
        private void UpdateSplitterOffsetLinkElements(
            LinkElementCollection newLinkElements,
            LinkElementCollection linkElementsToUpdate,
            LinkElement splitter)
        {
            LinkElement splitterD = null;
            foreach (LinkElement linkElement in linkElementsToUpdate)
            {
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    splitterD = linkElement;
                    break;
                }
            }

            if (splitterD != null)
            {
                // Elements from the stored splitter on move by the new-minus-old offset; e.g.
                // stored 1000 m, found 1003 m gives +3 m.
                double offset = splitter.Position - splitterD.Position;

                // Elements before the stored splitter are removed and replaced below by the newly
                // detected ones before the found splitter.
                while (linkElementsToUpdate[0].Position < splitterD.Position)
                {
                    linkElementsToUpdate.RemoveAt(0);
                }

                // Just replace the start element by the found element
                IEnumerable<LinkElement> linkElementEnumerator = 
                    LinkElementCollectionTools.GetLinkElementEnumerator(linkElementsToUpdate);
                foreach (BaseLinkElement linkElement in linkElementEnumerator)
                {
                    if (linkElement.Position >= splitterD.Position && linkElement.Type != LinkElementType.Splitter)
                    {
                        linkElement.Position += offset;
                        LinkElement element = linkElement as LinkElement;
                        if (element != null && element.SubLinkElements != null)
                        {
                            foreach (SubLinkElement subLE in element.SubLinkElements)
                            {
                                subLE.Position += offset;
                            }
                        }

                        if (linkElement.Hrd != null)
                        {
                            linkElement.Hrd.Position += offset;
                        }
                    }
                }

                // Carefull: The splitter link element can be replaced by a 'new' link element:
                // in-specification sub-element are grouped under the same link element, and
                // although the actual, "final" element detected is a reflectance event at the
                // splitter location, it will come as a "fiber" event.
                // This is what is requested: LE selected should be scrubber (corrected for position),
                // PhysicalEvents replaced by location's OTDR,
                // Keep the line info, and overwrite the end of the line.
                splitterD.Position = splitter.Position;
                splitterD.PhysicalEvents = splitter.PhysicalEvents;
                splitterD.PreviousFiberSection = splitter.PreviousFiberSection;

                int insertIndex = 0;

                foreach (LinkElement linkElement in newLinkElements)
                {
                    // newLinkElements must be in position order, since the loop stops at the first
                    // element at or past the splitter.
                    if (!(linkElement.Position < splitter.Position))
                    {
                        break;
                    }

                    linkElementsToUpdate.Insert(insertIndex, linkElement);
                    insertIndex++;
                }
            }
        }

        /// <summary>
        /// The correct tam offset.
        /// </summary>
        /// <param name="referenceLinkElements">
        /// The reference link elements.
        /// </param>
        /// <param name="measurementLinkElements">
        /// The measurement link elements.
        /// </param>
        /// <param name="traces">
        /// The traces.
        /// </param>
        /// <returns>
        /// The <see cref="LinkElement"/>.
        /// </returns>
        private LinkElement CorrectTamOffset(
            LinkElementCollection referenceLinkElements,
            LinkElementCollection measurementLinkElements,
            SinglePulseTraceCollection traces)
        {
            ////// Add an element in the middle of the tape if the offset between the new and old tape is bigger than 1m
            LinkElement returnValue = null;

            // Find Splliter in reference:
            LinkElement splitterRef = null;
            foreach (LinkElement linkElement in referenceLinkElements)
            {
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    splitterRef = linkElement;
                    break;
                }
            }

            // No splitter in Reference elements
            if (splitterRef == null)
            {
                return returnValue;
            }

            // Find first splitter in measurement collection
            LinkElement splitterDetect = null;
            foreach (LinkElement linkElement in measurementLinkElements)
            {
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    splitterDetect = linkElement;
                    break;
                }
            }

            if (splitterDetect == null)
            {
                return null;
            }

            // The link start keeps its distance from the splitter; e.g. stored splitter 1000 m,
            // start 40 m, found splitter 1003 m gives a new start of 43 m.
            double offset = splitterDetect.Position - splitterRef.Position;
            double linkStartOffsetAdjustment = splitterRef.Position - this.linkStartPosition;
            double linkStartRefToUse = splitterDetect.Position - linkStartOffsetAdjustment;

            this.linkStartPosition = linkStartRefToUse;
            // Beyond 1 m of shift, an element within 2 m of the new start is used, or a splice is
            // inserted and measured there.
            if (Math.Abs(offset) > 1.0)
            {
                bool exist = false;
                foreach (LinkElement linkElement in measurementLinkElements)
                {
                    if (Math.Abs(linkElement.Position - linkStartRefToUse) < 2.0)
                    {
                        exist = true;
                        returnValue = linkElement;
                        break;
                    }

                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                    {
                        if (Math.Abs(subLinkElement.Position - linkStartRefToUse) < 2.0)
                        {
                            exist = true;
                            returnValue = linkElement;
                            break;
                        }
                    }
                }

                if (!exist)
                {
                    LinkElement element = new LinkElement();
                    element.Position = linkStartRefToUse;
                    element.Type = LinkElementType.MechanicalSplice;
                    returnValue = OlmAnalysis.InsertAndMeasureElement(measurementLinkElements, linkStartRefToUse, element.Type, element.Status, traces);
                }
            }
            else
            {
                // the two elements are at the same place, then we can valisate 
                // one of them for injection loss processing. Select now the reference
                // location element 
                foreach (LinkElement linkElement in referenceLinkElements)
                {
                    double positionTolerance =
                        MultiPulseEventMatching.GetPositionTolerance(linkElement);
                    bool result = MultiPulseEventMatching.CheckEventPositionMatch(
                            linkElement,
                            this.linkStartPosition,
                            positionTolerance);

                    if (result)
                    {
                        returnValue = linkElement;
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the hrd loss of the reference from the measure.
        /// </summary>
        /// <param name="hrdsOnMeasure">
        /// The hrds on measure.
        /// </param>
        /// <param name="hrdsOnReference">
        /// The hrds on reference.
        /// </param>
        private void UpdateHrdLoss(LinkElementCollection hrdsOnMeasure, LinkElementCollection hrdsOnReference)
        {
            ////// HRD.LOW - do not re-compute reference anymore
            foreach (LinkElement linkElement in hrdsOnMeasure)
            {
                // Only the current loss of a matched reference HRD is updated; its reference loss
                // stays the one stored earlier.
                LinkElement match = HrdDetection.FindMatchingHrd(linkElement, hrdsOnReference); // Find hrd on the same position as the
                if (match != null)
                {
                    match.Hrd.Loss = linkElement.Hrd.Loss;
                    ////// The Hrd.ReferenceLoss do not have to be recomputed at each iteration.
                }
            }
        }

        /// <summary>
        /// The update output reference hrd traces.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        internal void UpdateOutputReferenceHrdTraces(SinglePulseTraceCollection traces)
        {
            if (traces == null)
            {
                return;
            }

            // Removing while going forward, the index is stepped back so the next trace is not
            // skipped.
            for (int i = 0; i < this.outputReference.SinglePulseTraces.Count; i++)
            {
                SinglePulseTrace trace = this.outputReference.SinglePulseTraces[i];
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    this.outputReference.SinglePulseTraces.Remove(trace);
                    i--;
                }
            }

            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceHrdDetection(trace))
                {
                    this.outputReference.SinglePulseTraces.Add(trace);
                }
            }
        }

        /// <summary>
        /// Updates the Rbs Traces in the output reference Measurement
        /// as an early or later step of the measurement process
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        public void UpdateOutputReferenceRbsTraces(SinglePulseTraceCollection traces)
        {
            this.UpdateRbsTraces(traces, this.outputReference);
            this.updateReportingTraceInOutputRef = true;
        }

        /// <summary>
        /// Updates the Rbs Traces in any Measurement
        /// as an early or later step of the measurement process
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        /// <param name="olmMeasurement">
        /// The olm Measurement.
        /// </param>
        public void UpdateRbsTraces(SinglePulseTraceCollection traces, OlmMeasurement olmMeasurement)
        {
            if (traces == null)
            {
                return;
            }

            if (olmMeasurement == null)
            {
                return;
            }

            for (int i = 0; i < olmMeasurement.SinglePulseTraces.Count; i++)
            {
                SinglePulseTrace trace = olmMeasurement.SinglePulseTraces[i];

                if (OlmMeasurement.IsTraceFinalAnalysis(trace) || OlmMeasurement.IsTraceEarlyAnalysis(trace))
                {
                    olmMeasurement.SinglePulseTraces.Remove(trace);
                    i--;
                }
            }

            foreach (SinglePulseTrace trace in traces)
            {
                if (OlmMeasurement.IsTraceFinalAnalysis(trace) || OlmMeasurement.IsTraceEarlyAnalysis(trace))
                {
                    olmMeasurement.SinglePulseTraces.Add(trace);
                }
            }

            // Replacing the RBS traces marks them as not yet analysed.
            olmMeasurement.Line.RbsTracesStatus = RbsTraceStatus.NoAnalysisAttribute;
        }

        /// <summary>
        /// Update all hrds from measure in output reference.
        /// </summary>
        /// <param name="updateReferenceLoss">If true, compute the reference loss</param>
        internal void UpdateOutputReferenceHrdElementsLossesFromMeasure(bool updateReferenceLoss)
        {
            this.UpdateOutputReferenceHrdElementsLossesFromMeasure(updateReferenceLoss, false);
        }

        /// <summary>
        /// Update all hrds from measure in output reference.
        /// </summary>
        /// <param name="updateReferenceLoss">If true, compute the reference loss</param>
        /// <param name="updateInitialLoss">If true, update the initial loss</param>
        internal void UpdateOutputReferenceHrdElementsLossesFromMeasure(bool updateReferenceLoss, bool updateInitialLoss)
        {
            if (this.outputReference == null)
            {
                return;
            }

            IEnumerable<LinkElement> linkElementEnumerator = 
                LinkElementCollectionTools.GetLinkElementEnumerator(this.outputReference.LinkElements);

            foreach (LinkElement linkElement in linkElementEnumerator)
            {
                if (linkElement.Hrd != null)
                {
                    LinkElement matchingHrdInMeasure = HrdDetection.FindMatchingHrd(linkElement.Hrd, this.Measure.LinkElements);
                    if (matchingHrdInMeasure != null && matchingHrdInMeasure.Hrd != null)
                    {
                        if (matchingHrdInMeasure.Hrd.LossAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.Normal)
                        {
                            linkElement.Hrd.Loss = matchingHrdInMeasure.Hrd.Loss;
                            linkElement.Hrd.TotalLoss = matchingHrdInMeasure.Hrd.TotalLoss;
                        }

                        // Reference and initial losses are copied only on request; current loss
                        // only when exact, so estimates do not overwrite reference values.
                        if (updateReferenceLoss)
                        {
                            linkElement.Hrd.ReferenceLoss = matchingHrdInMeasure.Hrd.ReferenceLoss;
                        }

                        if (updateInitialLoss)
                        {
                            linkElement.Hrd.InitialLoss = matchingHrdInMeasure.Hrd.InitialLoss;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjust position of links elements according to measured link start
        /// </summary>
        public void AdjustLinkStart()
        {
            this.AdjustLinkElementPositions(this.Measure);
            this.AdjustLinkElementPositions(this.OutputReference);
        }

        /// <summary>
        /// Completes the measurement.
        /// </summary>
        public void CompleteMeasurement()
        {
            this.IdentifyTAM();

            ////// Clear the diagnostics in Line instance of output reference 
            ////// In reporting the lien report is taken from output reference...
            OlmLineAnalysis.ClearDiagnostics(this.outputReference);

            ThresholdsValidator validator = new ThresholdsValidator(
                this.Measure.Thresholds,
                double.NaN,
                this.Measure,
                true);

            validator.UpdateLossBudgetOfAllHrd(
                this.Measure.LinkElements);

            // Update all RBS in output reference
            if (this.updateReportingTraceInOutputRef && this.Measure.ReportingTraces.Count > 0)
            {
                this.outputReference.ReportingTraces.Clear();
                for (int i = 0; i < this.Measure.ReportingTraces.Count; i++)
                {
                    var trace = this.Measure.ReportingTraces[i];
                    // Only reporting traces at this.wavelength reach the output reference; the
                    // value set by AnalyseMonitorRBS, else the default.
                    if (Math.Abs(trace.Wavelength - wavelength) < 1.0e-9)
                    {
                        this.outputReference.ReportingTraces.Add(trace);
                    }
                }
            }
        }

        /// <summary>
        /// The idnetify tam.
        /// </summary>
        private void IdentifyTAM()
        {
            if (this.TamIsPresent)
            {
                this.IdentifyTamOnMeasure(this.Measure);
                this.IdentifyTamOnMeasure(this.OutputReference);
            }
        }

        /// <summary>
        /// The idnetify tam.
        /// </summary>
        /// <param name="olmMeasurement">
        /// The olm measurement.
        /// </param>
        private void IdentifyTamOnMeasure(OlmMeasurement olmMeasurement)
        {
            LinkElement linkElement = null;
            foreach (LinkElement element in olmMeasurement.LinkElements)
            {
                // The first element flagged LinkStart, or holding a flagged sub element, is used.
                if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    linkElement = element;

                    break;
                }

                if (element.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subElement in element.SubLinkElements)
                    {
                        if ((subElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                        {
                            linkElement = element;
                            break;
                        }
                    }
                }
            }

            if (linkElement != null)
            {
                if (linkElement.SubLinkElements.Count > 0)
                {
                    // Initial TAM case where just add TAM sublink element at the end of the link element

                    // IT must be first checked that the last least element is not already
                    // a TAM element which is quite possible in case of retrofitting splitter
                    // after having the line collected. In which case the TAM element
                    // is at the end of the link element list.
                    if (linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Type != LinkElementType.ClosedSwitchFromTam)
                    {
                        linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Type = LinkElementType.OpenSwitchFromTam;
                    }
                    else
                    {
                        double lastPosition = linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Position;
                        SubLinkElement subLinkElement = new SubLinkElement();
                        subLinkElement.Position = lastPosition;
                        subLinkElement.Type = LinkElementType.OpenSwitchFromTam;
                        subLinkElement.Status = LinkElementStatus.SelectedForFaultValidation;

                        linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Status &=
                            ~LinkElementStatus.SelectedForFaultValidation;
                        linkElement.SubLinkElements.Add(subLinkElement);
                    }
                }
                else if (!(linkElement.Type == LinkElementType.ClosedSwitchFromTam) && !(linkElement == olmMeasurement.LinkElements[0]))
                {
                    // Mark only the subelement. The empty sub linkelement represents TAM.
                    linkElement.Type = LinkElementType.OpenSwitchFromTam;
                }
                else
                {
                    // Otherwise the element is split into a copy of itself and an open TAM sub
                    // element at the same position.
                    LinkElement clone = (LinkElement)linkElement.Clone();

                    SubLinkElement newSubElement = new SubLinkElement();

                    clone.Status &= ~LinkElementStatus.SelectedForFaultValidation;
                    newSubElement.Position = linkElement.Position;
                    newSubElement.Type = LinkElementType.OpenSwitchFromTam;
                    // The new sub element is marked SelectedForFaultValidation.
                    newSubElement.Status |= LinkElementStatus.SelectedForFaultValidation;
                    linkElement.SubLinkElements.Add(new SubLinkElement(clone));
                    linkElement.SubLinkElements.Add(newSubElement);
                }
            }
        }

        /// <summary>
        /// The reset link element positions to original values.
        /// </summary>
        /// <param name="olmMeasurement">
        /// The olm measurement.
        /// </param>
        public void ResetLinkElementPositionsToOriginalValues(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
            {
                return;
            }

            ////// clear current adjustments
            LinkElementCollection linkElements = olmMeasurement.LinkElements;

            if (linkElements.Count == 0)
            {
                return;
            }

            // A first element within 1 m of zero is taken as already at the origin, so nothing is
            // shifted.
            if (Math.Abs(linkElements[0].Position) < 1.0)
            {
                return;
            }

            double adjustment = 0.0;

            foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
            {
                LinkElementStatus currentstatus = element.Status & LinkElementStatus.SelectedForFaultValidation;
                // Only SelectedForFaultValidation is cleared; every other status flag is kept.
                element.Status = element.Status & ~LinkElementStatus.SelectedForFaultValidation;

                if (currentstatus == LinkElementStatus.SelectedForFaultValidation)
                {
                    // Found the element with the link start, which we consider after removing adjustment
                    // to be the "top" of the link
                    double elementPosition = element.Position;

                    LinkElement linkElement = element as LinkElement;
                    if (linkElement != null && linkElement.SubLinkElements.Count > 1)
                    {
                        elementPosition = linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Position;
                    }

                    // The marked element's distance from the first element becomes the shift added
                    // back to all positions.
                    adjustment = elementPosition - linkElements[0].Position;
                    this.linkStartPosition = adjustment;
                    break;
                }
            }

            IEnumerable<LinkElement> linkElementEnumerator = LinkElementCollectionTools.GetLinkElementEnumerator(linkElements);

            foreach (BaseLinkElement item in linkElementEnumerator)
            {
                #pragma warning disable 612, 618
                item.Position += adjustment;
                #pragma warning restore 612, 618
                LinkElement element = item as LinkElement;
                if (element != null && element.SubLinkElements != null)
                {
                    foreach (SubLinkElement subLE in element.SubLinkElements)
                    {
                        subLE.Position += adjustment;
                    }
                }

                if (item.Hrd != null)
                {
                    item.Hrd.Position += adjustment;
                }
            }

            olmMeasurement.LinkLength += adjustment;
        }

        /// <summary>
        /// The adjust link element positions.
        /// </summary>
        /// <param name="olmMeasurement">
        /// The olm measurement.
        /// </param>
        private void AdjustLinkElementPositions(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement != null)
            {
                // Shift element position according to new link start
                LinkElementCollection linkElements = olmMeasurement.LinkElements;

                foreach (LinkElement item in linkElements)
                {
                    item.Status &= ~LinkElementStatus.SelectedForFaultValidation;
                    foreach (SubLinkElement subLinkElement in item.SubLinkElements)
                    {
                        subLinkElement.Status &= ~LinkElementStatus.SelectedForFaultValidation;
                    }
                }

                bool linkStartFound = false;
                SubLinkElement subLEForEventStart = null;
                LinkElement linkStartElement = null;

                // The element within 2 m of the link start is marked for fault validation; a
                // grouped one marks its last sub element.
                MultiPulseEventMatching.FindMatchingEvent(linkElements, this.linkStartPosition, 2.0, out linkStartElement, out subLEForEventStart);
                if (linkStartElement != null)
                {
                    linkStartElement.Status |= LinkElementStatus.SelectedForFaultValidation;

                    // Add TAM is Initial Splitter is found
                    if (linkStartElement.SubLinkElements.Count > 0)
                    {
                        if (this.tamIsPresent)
                        {
                            // Initial TAM case
                            if (linkStartElement.SubLinkElements[linkStartElement.SubLinkElements.Count - 1].Type !=
                                LinkElementType.ClosedSwitchFromTam)
                            {
                                linkStartElement.SubLinkElements[linkStartElement.SubLinkElements.Count - 1].Type =
                                    LinkElementType.OpenSwitchFromTam;
                            }
                            else
                            {
                                double lastPosition = linkStartElement.SubLinkElements[linkStartElement.SubLinkElements.Count - 1].Position;
                                SubLinkElement subLinkElement = new SubLinkElement();
                                subLinkElement.Position = lastPosition;
                                subLinkElement.Type = LinkElementType.OpenSwitchFromTam;
                                linkStartElement.SubLinkElements.Add(subLinkElement);
                            }
                        }

                        SubLinkElement subLE = linkStartElement.SubLinkElements[linkStartElement.SubLinkElements.Count - 1];
                        subLE.Status |= LinkElementStatus.SelectedForFaultValidation;
                        
                    }
                    // Initial TAM case
                    else if (this.tamIsPresent)
                    {
                        if (linkStartElement.Type != LinkElementType.ClosedSwitchFromTam && linkStartElement != linkElements[0])
                        {
                            linkStartElement.Type = LinkElementType.OpenSwitchFromTam;
                        }
                        else
                        {
                            LinkElement clone = (LinkElement)linkStartElement.Clone();

                            SubLinkElement newSubElement = new SubLinkElement();
                            newSubElement.Position = linkStartElement.Position;
                            newSubElement.Type = LinkElementType.OpenSwitchFromTam;

                            linkStartElement.SubLinkElements.Add(new SubLinkElement(clone));
                            linkStartElement.SubLinkElements.Add(newSubElement);
                        }
                    }

                    linkStartFound = true;
                }

                // With no element there, a marker is inserted only when a proper fiber section was
                // found, so an uncertain start adds nothing.
                if (!linkStartFound && this.properFiberSectionFound)
                {
                    LinkElement linkStartLE = new LinkElement();
                    linkStartLE.Position = this.linkStartPosition;
                    linkStartLE.Status |= LinkElementStatus.SelectedForFaultValidation;
                    if (this.tamIsPresent)
                    {
                        linkStartLE.Type = LinkElementType.OpenSwitchFromTam;
                    }

                    // Insert the link Start
                    this.InsertElementToMeasure(linkStartLE, linkElements);
                }

                // Adjust link element positions
                // IT may happen that there are no more link elements in the olmMeasurement because an error happened..
                // the fiber may not exist (because the injection loss is over recommended value or because position
                // has move the link start...
                IEnumerable<LinkElement> linkElementEnumerator2 =
                    LinkElementCollectionTools.GetLinkElementEnumerator(linkElements);

                // Every position, sub element, HRD and optical fault is shifted so the link start
                // becomes 0; e.g. start 42 m moves an HRD at 1542 m to 1500 m.
                foreach (BaseLinkElement item in linkElementEnumerator2)
                {
                    item.Position -= this.linkStartPosition;
                    LinkElement element = item as LinkElement;
                    if (element != null)
                    {
                        foreach (SubLinkElement subLE in element.SubLinkElements)
                        {
                            subLE.Position -= this.linkStartPosition;
                        }
                    }

                    if (item.Hrd != null)
                    {
                        item.Hrd.Position -= this.linkStartPosition;
                    }
                }

                // adjust optical fault position
                if (olmMeasurement.Line != null && olmMeasurement.Line.OpticalFault != null)
                {
                    ////// Avoid any NullPointerExeption.
                    olmMeasurement.Line.OpticalFault.Position -= this.linkStartPosition;
                    olmMeasurement.Line.OpticalFault.MinPosition -= this.linkStartPosition;
                    olmMeasurement.Line.OpticalFault.MaxPosition -= this.linkStartPosition;
                }

                olmMeasurement.LinkLength -= this.linkStartPosition;
            }
        }

        /// <summary>
        /// The initialize link start.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        internal void InitializeLinkStart(double position)
        {
            LinkElement linkElement = new LinkElement();
            SubLinkElement subLEForEventStart = new SubLinkElement();

            MultiPulseEventMatching.FindMatchingEvent(this.outputReference.LinkElements, position, 2.0, out linkElement, out subLEForEventStart);

            if (linkElement != null)
            {
                double endLinkStart = linkElement.Position;

                if (linkElement.SubLinkElements.Count > 0)
                {
                    endLinkStart = linkElement.SubLinkElements[linkElement.SubLinkElements.Count - 1].Position;
                }

                // The link start is never moved back; it takes the further of the requested
                // position and the matched element's end.
                this.linkStartPosition = Math.Max(endLinkStart, position);
                this.ComputeInjectionLoss(this.outputReference, linkElement, true);
            }
        }

        /// <summary>
        /// Checks if the link element contains a switch.
        /// </summary>
        /// <param name="element">
        /// The link element.
        /// </param>
        /// <returns>
        /// True if the link element contains a switch.
        /// False otherwise.
        /// </returns>
        private bool VerifyIfLinkElementContainsASwitch(LinkElement element)
        {
            if (element.Type == LinkElementType.ClosedSwitchFromTam)
            {
                return true;
            }

            if (element.SubLinkElements != null)
            {
                foreach (SubLinkElement subElement in element.SubLinkElements)
                {
                    if (subElement.Type == LinkElementType.ClosedSwitchFromTam)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The test injection loss.
        /// </summary>
        /// <param name="traces">
        /// The traces.
        /// </param>
        /// <param name="wavelength">
        /// The wavelength.
        /// </param>
        public void TestInjectionLoss(SinglePulseTraceCollection traces, double wavelength)
        {
            ////// Sorted list of overall optical losses
            SinglePulseTraceCollection closedSwitchTraces = this.GetAllSwitchClosedTraces(traces); 

            // A null collection means every trace carries a switch stage, so there is no
            // closed-switch trace and nothing is measured.
            if (closedSwitchTraces != null)
            {
                // Now we work on fake measure data instead of traces matching last switch
                double totalLoss = 0;
                OlmMeasurement newMeasure = new OlmMeasurement();
                newMeasure.CompletionStatus = CompletionStatus.Completed;

                // Analyse
                OlmAnalysis olmAnalysis = new OlmAnalysis();
                olmAnalysis.IsPointToMultipointAnalysis = this.IsLineState(
                    LineProperties.P2MP);

                olmAnalysis.OlmMeasurement = newMeasure;
                olmAnalysis.CurrentWavelength = wavelength;
                olmAnalysis.Analyse(closedSwitchTraces, true);

                LinkElement extremityLinkElement = null;

                // Now we can add the Close Switch Element that is not detected as such in Analyze method
                LinkElementCollection switches = this.DetectSwitches();
                if (switches != null)
                {
                    this.MatchSwitchesToLinkElements(switches, newMeasure.LinkElements, closedSwitchTraces);
                    LinkElement closedSwitchLinkElement = null;

                    foreach (LinkElement linkElement in newMeasure.LinkElements)
                    {
                        if (linkElement.SubLinkElements.Count == 0)
                        {
                            ////// re-detected!
                            if (linkElement.Type == LinkElementType.ClosedSwitchFromTam)
                            {
                                closedSwitchLinkElement = linkElement;
                            }
                        }
                        else
                        {
                            foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                            {
                                if (subLinkElement.Type == LinkElementType.ClosedSwitchFromTam)
                                {
                                    closedSwitchLinkElement = linkElement;
                                }
                            }
                        }
                    }

                    if (closedSwitchLinkElement != null)
                    {
                        double maxPosition = closedSwitchLinkElement.Position;

                        // Elements after the closed switch are dropped so the total covers the
                        // line up to the switch; index 0 is always kept.
                        for (int i = newMeasure.LinkElements.Count - 1; i > 0; i--)
                        {
                            if (newMeasure.LinkElements[i].Position > maxPosition)
                            {
                                newMeasure.LinkElements.RemoveAt(i);
                            }
                        }

                        foreach (LinkElement linkElement in newMeasure.LinkElements)
                        {
                            totalLoss += linkElement.HighestLoss;
                        }

                        extremityLinkElement = newMeasure.LinkElements[newMeasure.LinkElements.Count - 1];
                    }
                    else
                    {
                        // Without switches the first element alone gives the injection loss; the
                        // analysed measurement must hold at least one element.
                        totalLoss = newMeasure.LinkElements[0].HighestLoss;
                        extremityLinkElement = newMeasure.LinkElements[0];
                    }
                }
                else
                {
                    totalLoss = newMeasure.LinkElements[0].HighestLoss;
                    extremityLinkElement = newMeasure.LinkElements[0];
                }

                ////// no dependency on RBS trace status anymiore!
                this.Measure.LinkElements.Clear();
                // The measure's elements are replaced by the closed-switch analysis, and the
                // output reference traces are cloned back in.
                this.Measure.LinkElements = (LinkElementCollection)newMeasure.LinkElements.Clone();
                this.ComputeInjectionLoss(this.Measure, extremityLinkElement, false);
                foreach (SinglePulseTrace trace in this.outputReference.SinglePulseTraces)
                {
                    this.Measure.SinglePulseTraces.Add((SinglePulseTrace)trace.Clone());
                }
            }
        }

        /// <summary>
        /// The compute injection loss.
        /// </summary>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <param name="elementAtInjectionLoss">
        /// The element at injection loss.
        /// </param>
        /// <param name="forceMeasure">
        /// The force Measure.
        /// </param>
        private void ComputeInjectionLoss(OlmMeasurement measurement, LinkElement elementAtInjectionLoss, bool forceMeasure)
        {
            ////// Valid for injection loss at link start <=> I.e. before any closed switch found
            LinkElementCollection linkElements = measurement.LinkElements;

            /*
            ////// Max loss is the highest flat loss OR physical Event loss depending on the
            ////// flag set in settings (IsSelected Flat)
            */
            double maxLoss = 0.0;
            // Sums highest losses up to the chosen element, stopping at the first splitter; e.g.
            // 0.5 + 3.2 dB before the start element gives 3.7 dB.
            foreach (LinkElement item in linkElements)
            {
                if (item.Position <= elementAtInjectionLoss.Position)
                {
                    maxLoss += item.HighestLoss;
                }

                if (item.Type == LinkElementType.Splitter)
                {
                    break; 
                }
            }

            // If Loss is exact, use it
            if (double.IsNaN(maxLoss))
            { 
                bool hasPositiveStatus = false;

                ////// Check for reset status of switch closed on Monitoring
                ////// Only if current trace is a monitoring trace
                if ((elementAtInjectionLoss.Status & LinkElementStatus.Switch) == (LinkElementStatus.Switch))
                {
                    hasPositiveStatus = true;
                }

                if (elementAtInjectionLoss.SubLinkElements.Count > 0)
                {
                    foreach (SubLinkElement subLE in elementAtInjectionLoss.SubLinkElements)
                    {
                        if ((subLE.Status & LinkElementStatus.Switch) == (LinkElementStatus.Switch))
                        {
                            hasPositiveStatus = true;
                            break;
                        }
                    }
                }

                // A switch at the start keeps the NaN unless forceMeasure is set.
                if (!hasPositiveStatus || forceMeasure)
                {
                    MultiPulseEventAttribute attribute = (MultiPulseEventAttribute)elementAtInjectionLoss.PhysicalEvents[0].PhysicalEvent.Tag;
                    double curveLevel = linkElements[0].PhysicalEvents[0].PhysicalEvent.CurveLevel;

                    // In case of adding a measure Element in middle of the line, the curvelevel measured is nan. (No loss && single element), So find it with measurement tag.
                    if (double.IsNaN(curveLevel))
                    {
                        MultiPulseEventAttribute tempAttribute = (MultiPulseEventAttribute)linkElements[0].PhysicalEvents[0].PhysicalEvent.Tag;
                        curveLevel = tempAttribute.EstimatedCurveLevel;
                    }

                    maxLoss = curveLevel - attribute.EstimatedEndLevel;
                }
            }


            LinkResult linkResult =
                measurement.LinkResults.FindByWavelength(this.wavelength, true);

            linkResult.TestInjectionLossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.Normal;
            // A limit loss on the start event marks the injection loss as a minimum, not an exact
            // value.
            if ((elementAtInjectionLoss.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
            {
                linkResult.TestInjectionLossAccuracy = Ralsanex.Otdr.Value.ValueAccuracy.GreaterThan;
            }

            linkResult.TestInjectionLoss = maxLoss;
            this.injectionLossAtLinkStart = maxLoss;
        }

        /// <summary>
        /// The match switches to measure link elements.
        /// </summary>
        /// <param name="switches">
        /// The switches.
        /// </param>
        internal void MatchSwitchesToMeasureLinkElements(LinkElementCollection switches)
        {
            LinkElementCollection linkElements = this.Measure.LinkElements;
            this.MatchSwitchesToLinkElements(switches, linkElements);
        }

        /// <summary>
        /// The match switches to link elements.
        /// </summary>
        /// <param name="switches">
        /// The switches.
        /// </param>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        /// <param name="singlePulseTraces">
        /// The trace where detected switches have been found..
        /// </param>
        internal void MatchSwitchesToLinkElements(
            LinkElementCollection switches,
            LinkElementCollection linkElements,
            SinglePulseTraceCollection singlePulseTraces)
        {
            if (switches != null)
            {
                foreach (LinkElement detectedSwitch in switches)
                {
                    // Find the hosting FLE
                    bool linkElementModified = false;
                    bool switchNotModified = false;
                    SubLinkElement subLEForEventStart = null;
                    LinkElement linkElementHosting = null;

                    ////// Double check sub elements
                    MultiPulseEventMatching.FindMatchingEvent(
                        linkElements,
                        detectedSwitch.Position + linkElements[0].Position,
                        2.0,
                        out linkElementHosting,
                        out subLEForEventStart);

                    // A switch on the first element does not move; only a sub element other than
                    // the first is retyped.
                    if (linkElementHosting == linkElements[0])
                    {
                        // The TAM switch is on the first link element, don't need to slide it
                        if (subLEForEventStart != null)
                        {
                            if (subLEForEventStart != linkElementHosting.SubLinkElements[0])
                            {
                                // No need to modify switch type
                                if (subLEForEventStart.Type == LinkElementType.ClosedSwitchFromTam)
                                {
                                    switchNotModified = true;
                                }
                                else
                                {
                                    subLEForEventStart.Type = LinkElementType.ClosedSwitchFromTam;
                                    linkElementModified = true;
                                }
                            }
                            else
                            {
                                // No need to modify switch type
                                switchNotModified = true;
                            }
                        }
                        else
                        {
                            switchNotModified = true;
                        }
                    }
                    else if (linkElementHosting != null)
                    {
                        if (linkElementHosting.SubLinkElements.Count == 0)
                        {
                            // Want to change the type of the host if it's the detected switch
                            if (linkElementHosting.Type == LinkElementType.ClosedSwitchFromTam)
                            {
                                switchNotModified = true;
                            }
                            else
                            {
                                // Set as switch
                                linkElementHosting.Type = LinkElementType.ClosedSwitchFromTam;
                                linkElementModified = true;
                            }
                        }
                        else
                        {
                            // Modify the subLinkElement trype, if it's the detected one
                            if (subLEForEventStart.Type == LinkElementType.ClosedSwitchFromTam)
                            {
                                switchNotModified = true;
                            }
                            else
                            {
                                // Set as switch
                                subLEForEventStart.Type = LinkElementType.ClosedSwitchFromTam;
                                linkElementModified = true;
                            }
                        }
                    }

                    // A host already typed as a switch gets an explicit switch sub element; a
                    // plain host is first split into itself plus the switch.
                    if (switchNotModified)
                    {
                        int insertPosition = 0;

                        ////// Was inserted as not hosting any existing link event.
                        if (linkElementHosting.SubLinkElements.Count == 0)
                        {
                            SubLinkElement hostingSubElement = new SubLinkElement(linkElementHosting);
                            linkElementHosting.SubLinkElements.Insert(insertPosition, hostingSubElement);
                            SubLinkElement switchSubElement = new SubLinkElement();
                            switchSubElement.Position = detectedSwitch.Position + linkElements[0].Position;
                            switchSubElement.Type = detectedSwitch.Type;
                            switchSubElement.SplitterRatio = detectedSwitch.SplitterRatio;
                            linkElementHosting.SubLinkElements.Insert(1, switchSubElement);
                        }
                        else
                        {
                            foreach (SubLinkElement subElement in linkElementHosting.SubLinkElements)
                            {
                                if (subElement.Position > detectedSwitch.Position + linkElements[0].Position)
                                {
                                    break;
                                }

                                insertPosition++;
                            }

                            SubLinkElement switchSubElement = new SubLinkElement();
                            switchSubElement.Position = detectedSwitch.Position + linkElements[0].Position;
                            switchSubElement.Type = detectedSwitch.Type;
                            switchSubElement.SplitterRatio = detectedSwitch.SplitterRatio;
                            linkElementHosting.SubLinkElements.Insert(insertPosition, switchSubElement);
                        }

                        linkElementModified = true;
                    }

                    // With no host, a switch copy with zero loss goes in before the first element
                    // further along.
                    if (!linkElementModified)
                    {
                        // The position if within the fiber. We consider the OTDR cuts the fiber first
                        // -  at the top of the switch and link elements found below the switch
                        // are then kept from the reference
                        // See issue FA-248-Measurment on switch still showing after closed switch
                        for (int i = 0; i < linkElements.Count; i++)
                        {
                            if (detectedSwitch.Position < linkElements[i].Position)
                            {
                                // Offset switch position to absolut position.                                 
                                LinkElement copyDetectedSwitch = (LinkElement)detectedSwitch.Clone();
                                copyDetectedSwitch.Position += linkElements[0].Position; // absolute value 
                                
                                // Reset all loss values
                                foreach (OlmPhysicalEvent eventItem in copyDetectedSwitch.PhysicalEvents)
                                {
                                    eventItem.PhysicalEvent.Loss = 0.0;
                                }

                                // Index 0 is reserved, since the element before the link start
                                // must stay first for the link start to be found again.
                                int insertPosition = Math.Max(0, i - 1); // Need to keep negative points before link start, so keep 1 slot.
                                if (singlePulseTraces != null)
                                {
                                    // Reassign peaks for the switch
                                    BaseLinkElement assignedElement = OlmAnalysis.InsertAndMeasureElement(
                                            linkElements,
                                            copyDetectedSwitch.Position,
                                            copyDetectedSwitch.Type,
                                            copyDetectedSwitch.Status,
                                            singlePulseTraces);

                                    break;
                                }

                                // Only one element available and in the negative side. if inserted at 0, we can't locate again the link start.
                                if (insertPosition == 0)
                                {
                                    break;
                                }

                                linkElements.Insert(insertPosition, copyDetectedSwitch);

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The match switches to link elements.
        /// </summary>
        /// <param name="switches">
        /// The switches.
        /// </param>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        internal void MatchSwitchesToLinkElements(
            LinkElementCollection switches, 
            LinkElementCollection linkElements)
        {
            this.MatchSwitchesToLinkElements(switches, linkElements, null);
        }

        /// <summary>
        /// The get switches index list.
        /// </summary>
        /// <returns>
        /// The <see cref="List`1"/>.
        /// </returns>
        internal List<int> GetSwitchesIndexList()
        {
            // Check all store OTDR acquisition for existing switch  -> to be used to detect switch even if
            // the fiber covers different section than in previous measurements
            List<int> indexList = new List<int>();

            foreach (SinglePulseTrace trace in this.outputReference.SinglePulseTraces)
            {
                string attributeValue =
                    OlmMeasurement.GetAttributeValue(
                    trace.TemplateComment,
                    OlmMeasurement.OpenedSwitchDetectionStage);

                // attributeValue is null when there is no trace with Attribute="OpenedSwitchDetectionStage"
                if (attributeValue != null)
                {
                    // Stage values must parse as invariant integers, or this throws
                    // FormatException.
                    int value = int.Parse(attributeValue, CultureInfo.InvariantCulture);
                    bool found = true;
                    foreach (int index in indexList)
                    {
                        if (index == value)
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        indexList.Add(value);
                    }
                }
            }

            return indexList;
        }

        /// <summary>
        /// The get switch traces.
        /// </summary>
        /// <param name="stageIndex">
        /// The stage index.
        /// </param>
        /// <returns>
        /// The <see cref="SinglePulseTraceCollection"/>.
        /// </returns>
        internal SinglePulseTraceCollection GetSwitchTraces(int stageIndex)
        {
            SinglePulseTraceCollection tempTracesCollection = null;

            foreach (SinglePulseTrace trace in this.outputReference.SinglePulseTraces)
            {
                string attributeValue =
                    OlmMeasurement.GetAttributeValue(
                    trace.TemplateComment,
                    OlmMeasurement.OpenedSwitchDetectionStage);

                // Null when no trace holds this stage; DetectSwitches clones it and would then
                // throw.
                if ((attributeValue != null) && (stageIndex == int.Parse(attributeValue, CultureInfo.InvariantCulture)))
                {
                    if (tempTracesCollection == null)
                    {
                        tempTracesCollection = new SinglePulseTraceCollection();
                    }

                    tempTracesCollection.Add(trace);
                }
            }

            return tempTracesCollection;
        }

        /// <summary>
        /// Picks all RBS traces that are detection traces for closed switches.
        /// Can be used to compute sum of all reflective events that are open TAM
        /// </summary>
        /// <param name="tracesInput">
        /// The single pulse traces.
        /// </param>
        /// <returns>
        /// The <see cref="SinglePulseTraceCollection"/> with matched traces.
        /// </returns>
        internal SinglePulseTraceCollection GetAllSwitchClosedTraces(SinglePulseTraceCollection tracesInput)
        {
            SinglePulseTraceCollection tracesToReturn = null;

            // Traces without a switch-stage attribute are the closed-switch ones; null is returned
            // when all traces carry a stage.
            foreach (SinglePulseTrace trace in tracesInput)
            {
                string attValue =
                    OlmMeasurement.GetAttributeValue(
                    trace.TemplateComment,
                    OlmMeasurement.OpenedSwitchDetectionStage);

                // attributeValue is null when there is no trace with Attribute="OpenedSwitchDetectionStage"
                if (attValue == null)
                {
                    if (tracesToReturn == null)
                    {
                        tracesToReturn = new SinglePulseTraceCollection();
                    }

                    tracesToReturn.Add(trace);
                }
            }

            return tracesToReturn;
        }

        /// <summary>
        /// The detect switches.
        /// </summary>
        /// <returns>
        /// The <see cref="LinkElementCollection"/>.
        /// </returns>
        public LinkElementCollection DetectSwitches()
        {
            ////// Get Stage Index List.
            List<int> indexList = this.GetSwitchesIndexList();

            // Null, not empty, means no switch stage exists; callers test for null before
            // indexing.
            if (indexList.Count == 0)
            {
                return null;
            }

            // Stages are handled in ascending order so the last switch in the list is the last
            // stage.
            indexList.Sort();

            LinkElementCollection switches = new LinkElementCollection();
            foreach (int stageIndex in indexList)
            {
                SinglePulseTraceCollection tempTracesColection = this.GetSwitchTraces(stageIndex);

                tempTracesColection = (SinglePulseTraceCollection)tempTracesColection.Clone();

                foreach (SinglePulseTrace tempTrace in tempTracesColection)
                {
                    // Cloned traces are tagged final analysis so LinkAnalysis treats them as the
                    // main trace without changing the stored ones.
                    OlmMeasurement.ApplyTraceAttributes(
                        tempTrace, new[] { OlmMeasurement.TraceFinalAnalysisAttribute });
                }

                OlmMeasurement tempOutputMeasurement = new OlmMeasurement();
                tempOutputMeasurement.SinglePulseTraces.AddRange(tempTracesColection);
                LinkAnalysis tempLinkAnalysis = new LinkAnalysis(tempOutputMeasurement);

                tempLinkAnalysis.Analyse();

                bool found = false;
                foreach (LinkElement element in tempOutputMeasurement.LinkElements)
                {
                    // A switch is the first element flagged Switch or losing over 10 dB; a grouped
                    // one uses its switch sub element, else its last sub element.
                    if ((element.Status & LinkElementStatus.Switch) == LinkElementStatus.Switch ||
                        element.HighestLoss > 10.0)
                    {
                        if (element.SubLinkElements.Count > 0)
                        {
                            foreach (SubLinkElement subElement in element.SubLinkElements)
                            {
                                if ((subElement.Status & LinkElementStatus.Switch) == LinkElementStatus.Switch)
                                {
                                    LinkElement temp = new LinkElement(element);
                                    temp.Type = LinkElementType.ClosedSwitchFromTam;
                                    temp.Status = LinkElementStatus.None;
                                    temp.Position = subElement.Position;
                                    switches.Add(temp);
                                    found = true;
                                    break;
                                }
                            }

                            if (found)
                            {
                                break;
                            }

                            LinkElement temp2 = new LinkElement(element);
                            temp2.Type = LinkElementType.ClosedSwitchFromTam;
                            temp2.Status = LinkElementStatus.None;
                            temp2.Position = element.SubLinkElements[element.SubLinkElements.Count - 1].Position;
                            switches.Add(temp2);
                            found = true;
                            break;
                        }

                        element.Type = LinkElementType.ClosedSwitchFromTam;
                        element.Status = LinkElementStatus.None;
                        switches.Add(element);
                        found = true;
                        break;
                    }
                }

                // Every stage must yield a switch; otherwise an exception stops the analysis.
                if (!found)
                {
                    throw new Exception("Switch detection: no end of fiber found");
                }
            }

            return switches;
        }

        /// <summary>
        /// Updates line link elements with links elements detected from the Configurataion Process
        /// only if this TestLinkMain exists. Else, simply create one. This is important otherwise
        /// the drawing algorithms based on bitmap width computation will crash etc.
        /// </summary>
        /// <param name="linkElements">Link elements returned from the configuration process</param>
        private void UpdateMeasureLinkElementsUpToLastSwitch(LinkElementCollection linkElements)
        {
            LinkElement previousPeak = null;

            // clean the measure (this may be used only for setting up the switches)
            LinkElementCollection splittersCollection = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);
            if (splittersCollection.Count > 0)
            {
                previousPeak = splittersCollection[0];

                // Elements before the first splitter are dropped, leaving the splitter and the
                // line beyond it.
                while (this.measure.LinkElements[0] != previousPeak)
                {
                    this.measure.LinkElements.RemoveAt(0);
                }
            }
            else
            {
                this.measure.LinkElements.Clear();
            }

            double lastSwitch = 0.0;

            foreach (LinkElement linkElement in linkElements)
            {
                if (linkElement.Type == LinkElementType.ClosedSwitchFromTam)
                {
                    lastSwitch = linkElement.Position;
                }

                if (linkElement.SubLinkElements != null)
                {
                    foreach (SubLinkElement subLink in linkElement.SubLinkElements)
                    {
                        if (subLink.Type == LinkElementType.ClosedSwitchFromTam)
                        {
                            lastSwitch = subLink.Position;
                        }
                    }
                }
            }

            LinkElement linkElementForInjectionLoss = null;
            // Elements up to the last switch are inserted at their own index, with the last one as
            // the injection loss element; with none, this throws below.
            for (int i = 0; i < linkElements.Count; i++)
            {
                if (linkElements[i].Position <= lastSwitch)
                {
                    this.measure.LinkElements.Insert(i, linkElements[i]);
                    linkElementForInjectionLoss = linkElements[i];
                }
            }

            this.linkStartPosition = linkElementForInjectionLoss.Position;
            if (linkElementForInjectionLoss.SubLinkElements.Count > 0)
            {
                this.linkStartPosition = linkElementForInjectionLoss.SubLinkElements[linkElementForInjectionLoss.SubLinkElements.Count - 1].Position;
            }

            this.ComputeInjectionLoss(this.measure, linkElementForInjectionLoss, true);
        }

        /// <summary>
        /// Updates the measure link elements.
        /// </summary>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        /// <param name="section">
        /// The reference Fiber section.
        /// </param>
        internal void UpdateMeasureLinkElements(LinkElementCollection linkElements, FiberSection section)
        {
            LinkElement previousPeak = null;
            LinkElement correspondingPeak = null;

            if (this.measure != null)
            {
                // clean the measure (this may be used only for setting up the switches)
                if (this.measure.LinkElements.Count > 0)
                {
                    LinkElementCollection splittersCollection = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);
                    if (splittersCollection.Count > 0)
                    {
                        previousPeak = splittersCollection[0];

                        // The splitter is found by loss when its position is unknown or on
                        // init/recovery; otherwise by position within twice the event tolerance.
                        if (double.IsNaN(previousPeak.Position) || this.IsLineState(LineProperties.InitLine) ||
                            this.IsLineState(LineProperties.RecoverLine))
                        {
                            correspondingPeak = this.FindSplitterFromLinkElementLoss(linkElements, section);
                        }
                        else
                        {
                            for (int i = 0; i < linkElements.Count; i++)
                            {
                                if (Math.Abs(linkElements[i].Position - previousPeak.Position) < 2 * linkElements[i].PhysicalEvents[0].PositionTolerance)
                                {
                                    correspondingPeak = linkElements[i];
                                    break;
                                }
                            }
                        }
                    }

                    ////// Matching found
                    if (correspondingPeak != null)
                    {
                        ////// Keep only the switch:
                        while (this.measure.LinkElements[0] != previousPeak)
                        {
                            this.measure.LinkElements.RemoveAt(0);
                        }

                        ////// the correctSwitch contains the complete link element inclunding the sub elements.
                        ////// the previous peak may contain sup elements that has been removed
                        ////// for simplicity reasons we redefine a new link element
                        ////// including a sub link element defined as the injection loss computation
                        ////// of the complete element (only of single pulse detected elements
                        ////// if orientation are set to A...
                        if (correspondingPeak == linkElements[0])
                        {
                            LinkElement tempCorrectSwitch = new LinkElement();
                            tempCorrectSwitch.SubLinkElements.Add(new SubLinkElement());
                            tempCorrectSwitch.SubLinkElements.Add(new SubLinkElement(correspondingPeak));
                            correspondingPeak = tempCorrectSwitch;
                        }

                        previousPeak.Position = correspondingPeak.Position;
                        previousPeak.PhysicalEvents = correspondingPeak.PhysicalEvents;
                        previousPeak.PreviousFiberSection = correspondingPeak.PreviousFiberSection;                        
                        previousPeak.Type = LinkElementType.Splitter;

                        MultiLinkElement multiLinkElement = previousPeak as MultiLinkElement;
                        if (multiLinkElement != null)
                        {
                            foreach (LinkElementCollection item in multiLinkElement.Links)
                            {
                                if (item.Count > 0)
                                {
                                    item[0].Position = previousPeak.Position;
                                }
                            }
                        }

                        ////// insert all previous detected elements
                        for (int i = 0; i < linkElements.Count; i++)
                        {
                            // Detected elements before the splitter are re-inserted ahead of it.
                            if (linkElements[i].Position < previousPeak.Position)
                            {
                                this.Measure.LinkElements.Insert(i, linkElements[i]);
                            }
                        }

                        return;
                    }
                    else
                    {
                        ////// Add all detected link elements in the array.
                        this.measure.LinkElements.Clear();
                        for (int i = 0; i < linkElements.Count; i++)
                        {
                            this.Measure.LinkElements.Insert(i, linkElements[i]);
                        }

                        return;
                    }
                }
                else
                {
                    //// Detect all the fibers. could be important for fiber cuts detection.
                    this.measure.LinkElements = (LinkElementCollection)linkElements.Clone();

                    return;
                }
            }

            // Without a measure, a new one is built around a clone of the detected elements.
            this.measure = new OlmMeasurement();
            this.measure.EnsureLineIsCreated();
            this.measure.LinkElements = (LinkElementCollection)linkElements.Clone();
        }

        /// <summary>
        /// The find splitter from link element loss.
        /// </summary>
        /// <param name="linkElementCollection">
        /// The link element collection.
        /// </param>
        /// <param name="section">
        /// The fiber section.
        /// </param>
        /// <returns>
        /// The <see cref="LinkElement"/>.
        /// </returns>
        private LinkElement FindSplitterFromLinkElementLoss(
            LinkElementCollection linkElementCollection,
            FiberSection section)
        {
            LinkElementCollection splittersCollection = LinkElementCollectionTools.GetSplitters(this.measure.LinkElements, 1);
            if (splittersCollection.Count > 0)
            {
                // The minimum loss for a splitter comes from the first stored splitter; a
                // candidate must start 10 m past the section start.
                double splitterLoss = TemplateMatching.GetSplitterDetectionMinLossFromCO(splittersCollection[0]);

                double sectionStart = section.CursorA + 10;

                // Clone collection to store merged splitter element
                LinkElementCollection clonedLinkElement = (LinkElementCollection)linkElementCollection.Clone();

                // Store wavelengths to set for merged element
                List<double> allWavelengths = new List<double>();
                foreach (LinkElement linkElement in clonedLinkElement)
                {
                    foreach (OlmPhysicalEvent eventFound in linkElement.PhysicalEvents)
                    {
                        double wv = eventFound.Wavelength;
                        bool found = true;

                        foreach (double w in allWavelengths)
                        {
                            if (Math.Abs(wv - w) < 1E-10)
                            {
                                found = false;
                                break;
                            }
                        }

                        if (found)
                        {
                            allWavelengths.Add(wv);
                        }
                    }
                }

                #region the Split case
                // Start look into Found LEs from last switch only, in case
                // we are in the second measure, after cold removal + update of switches.
                int indexLastSwitch = 0;
                // The search starts after the last switch so elements before a switch already
                // handled are not taken as splitters.
                for (int i = 0; i < clonedLinkElement.Count; i++)
                {
                    LinkElement linkElement = clonedLinkElement[i];
                    if (this.isSwitch(linkElement))
                    {
                        indexLastSwitch = i + 1;
                    }
                }

                // CASE 1: Split, Only one splitter found in link elements: don't look for first link element.
                for (int i = indexLastSwitch; i < clonedLinkElement.Count - 1; i++)
                {
                    LinkElement fiber1 = clonedLinkElement[i];
                    if (!(fiber1.Position < sectionStart))
                    {
                        if (!this.isSwitch(fiber1))
                        {                            
                            LinkElement returnFiber = this.ValidateSplitterLoss(
                                fiber1,
                                splitterLoss,
                                linkElementCollection,
                                false,
                                i,
                                clonedLinkElement);

                            if (returnFiber != null)
                            {
                                return returnFiber;
                            }

                            double fiberPositionToCheckSplit = fiber1.Position;
                            if (fiber1.SubLinkElements.Count > 0)
                            {
                                fiberPositionToCheckSplit = fiber1.SubLinkElements[fiber1.SubLinkElements.Count - 1].Position;
                            }

                            LinkElement fiber2 = clonedLinkElement[i + 1];

                            //// Check if a Merge split added is present:
                            //// Merge in the Fiber1
                            MultiPulseEventAttribute attributeOfTheSplit = fiber1.PhysicalEvents[0].PhysicalEvent.Tag as MultiPulseEventAttribute;

                            // A candidate with estimated loss over 1 dB on a mean-level RBS is
                            // merged with the next element, as the splitter was split across two
                            // events.
                            if (attributeOfTheSplit != null && attributeOfTheSplit.EstimatedLoss > 1.0)
                            {
                                if (attributeOfTheSplit.NextRbs.Lsa.UseMeanLevel)
                                {
                                    if (fiber1.SubLinkElements.Count == 0)
                                    {
                                        fiber1.SubLinkElements.Add(new SubLinkElement(fiber1));
                                    }

                                    if (fiber2.SubLinkElements.Count == 0)
                                    {
                                        fiber1.SubLinkElements.Add(new SubLinkElement(fiber2));
                                    }
                                    else
                                    {
                                        foreach (SubLinkElement subLinkElt in fiber2.SubLinkElements)
                                        {
                                            fiber1.SubLinkElements.Add(subLinkElt);
                                        }
                                    }

                                    foreach (SubLinkElement subLinkElt in fiber1.SubLinkElements)
                                    {
                                        if (subLinkElt.PhysicalEvents.Count == 0)
                                        {
                                            foreach (double wv in allWavelengths)
                                            {
                                                OlmPhysicalEvent olmPhysicalEvent = new OlmPhysicalEvent();

                                                olmPhysicalEvent.Wavelength = wv;
                                                olmPhysicalEvent.PhysicalEvent = new PhysicalEvent();
                                                subLinkElt.PhysicalEvents.Add(olmPhysicalEvent);
                                            }
                                        }
                                    }

                                    GroupElementManager.UpdateGroupMeasurement(fiber1);

                                    if ((fiber2.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                                    {
                                        fiber1.Status |= LinkElementStatus.LinkEnd;
                                    }

                                    if ((fiber2.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
                                    {
                                        fiber1.Status |= LinkElementStatus.EndOfFiber;
                                    }

                                    ////// Remove the deleted fiber link element
                                    clonedLinkElement.Remove(fiber2);
                                    // The merged neighbour is removed, and the index stepped back
                                    // so the enlarged element is checked again.
                                    i--;
                                }
                            }
                        }
                    }
                }

                // CASE 2: merge with first not single line
                for (int i = 0; i < clonedLinkElement.Count; i++)
                {
                    LinkElement fiber1 = clonedLinkElement[i];
                    if (!(fiber1.Position < sectionStart))
                    {
                        LinkElement returnFiber = this.ValidateSplitterLoss(
                            fiber1,
                            splitterLoss,
                            linkElementCollection,
                            true,
                            i,
                            clonedLinkElement);
                        
                        if (returnFiber != null)
                        {
                            return returnFiber;
                        }
                    }
                }
                #endregion
            }

            return null;
        }

        /// <summary>
        /// Validation of associated splitter with detected EBOL Loss higher than 4.16dB,
        /// if splitter loss match or is higher than the estimated splitter loss given in UTF
        /// as injection loss apply the same rules in case of access removal activated on a line
        /// </summary>
        /// <param name="elementToCheck">
        /// element to validate
        /// </param>
        /// <param name="splitterLoss">
        /// the reference splitter value
        /// </param>
        /// <param name="collectionForReturningLE">
        /// link element collection where validated LE is returned
        /// </param>
        /// <param name="lastChance">
        /// Add new criteria for last pass to détect splitter
        /// This case appear when merge fiber or loss is under than the estimated from UTF
        /// </param>
        /// <param name="n">Counter used to identify possible next GPON Event without loss</param>
        /// <param name="refLE">Reference link element list</param>
        /// <returns>
        /// status of validation
        /// </returns>
        private LinkElement ValidateSplitterLoss(LinkElement elementToCheck, double splitterLoss, LinkElementCollection collectionForReturningLE, bool lastChance, int n, LinkElementCollection refLE)
        {
            if (this.isSwitch(elementToCheck))
            { 
                return null;
            }

            if (elementToCheck.PhysicalEvents != null)
            { 
                if (elementToCheck.PhysicalEvents[0].PhysicalEvent.Loss >= splitterLoss || (lastChance
                    && double.IsNaN(elementToCheck.PhysicalEvents[0].PhysicalEvent.Loss)))
                {
                    ////// Find matching element in link element collection input
                    return this.MatchSplitterForReturning(elementToCheck, collectionForReturningLE);
                }

                // Take care of the possible split done by the OPL
                // Do not take this link element if the elt just after
                // contains a physical event with loss (GPON Split)
                if ((elementToCheck.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                {
                    // A GPON event is accepted when it is the last element, or when no later
                    // element has a numeric loss.
                    bool gponAdd = n == refLE.Count - 1;
                    
                    for (int j = n + 1; j < refLE.Count; j++)
                    {
                        gponAdd |= !double.IsNaN(refLE[j].PhysicalEvents[0].PhysicalEvent.Loss);
                    }

                    if (!gponAdd)
                    {
                        return this.MatchSplitterForReturning(elementToCheck, collectionForReturningLE);
                    }

                    if (lastChance)
                    {
                        // This assignment keeps only the Switch bits on the element status,
                        // changing the status while it is tested.
                        if ((elementToCheck.Status = elementToCheck.Status & LinkElementStatus.Switch) == LinkElementStatus.None)
                        {
                            return this.MatchSplitterForReturning(elementToCheck, collectionForReturningLE);
                        }
                    }
                }
                else if (lastChance)
                {
                    if ((elementToCheck.Status = elementToCheck.Status & LinkElementStatus.Switch) == LinkElementStatus.None)
                    {
                        return this.MatchSplitterForReturning(elementToCheck, collectionForReturningLE);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Gets link element from detected
        /// </summary>
        /// <param name="elementToCheck">element detected</param>
        /// <param name="collectionForReturningLE">Collection of link element to investigate</param>
        /// <returns>match element</returns>
        private LinkElement MatchSplitterForReturning(LinkElement elementToCheck, LinkElementCollection collectionForReturningLE)
        {
            ////// Find matching element in link element collection input
            LinkElement linkElementMatch;
            SubLinkElement subLinkElementMatch;

            // A 0.1 m tolerance ties the candidate to the caller's element, which is then retyped
            // as a splitter and given its loss.
            MultiPulseEventMatching.FindMatchingEvent(collectionForReturningLE, elementToCheck.Position, 0.1, out linkElementMatch, out subLinkElementMatch);

            ////// Only allow casting into link element if we would find the match in LE collection
            if (linkElementMatch != null)
            {
                linkElementMatch.Type = LinkElementType.Splitter;
                linkElementMatch.PhysicalEvents[0].PhysicalEvent.Loss = elementToCheck.PhysicalEvents[0].PhysicalEvent.Loss;
                return linkElementMatch;
            }

            return null;
        }

        /// <summary>
        /// Verify if link element is a switch
        /// </summary>
        /// <param name="linkElement">The link element</param>
        /// <returns>Is a switch</returns>
        private bool isSwitch(LinkElement linkElement) 
        { 
            bool returnValue = false;
            if (linkElement.Type == LinkElementType.ClosedSwitchFromTam)
            {
                returnValue = true;
            }
            else if (linkElement.SubLinkElements.Count > 0)
            {
                foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                {
                    if (subElement.Type == LinkElementType.ClosedSwitchFromTam)
                    {
                        returnValue = true;
                    }
                }
            }
    
            return returnValue;
        }

        /// <summary>
        /// The insert element to measure.
        /// </summary>
        /// <param name="element">
        /// The element.
        /// </param>
        /// <param name="elementCollection">
        /// The element collection.
        /// </param>
        private void InsertElementToMeasure(LinkElement element, LinkElementCollection elementCollection)
        {
            // With one element, the new one goes before or after it by position.
            if (elementCollection.Count == 1)
            {
                if (elementCollection[0].Position > element.Position)
                {
                    elementCollection.Insert(0, element);
                }
                else
                {
                    elementCollection.Insert(1, element);
                }
            }
            else
            {
                for (int i = 1; i < elementCollection.Count; i++)
                {
                    if (elementCollection[i].Position > element.Position)
                    {
                        ////// TFS#3380: Dual Fiber Report show fiber end that is not on line - OLM bug
                        ////// We cannot position an OLP skipping a element!
                        if (element is MultiLinkElement)
                        {
                            return;
                        }

                        double targetStart = element.Position;
                        double targetEnd = element.Position;
                        if (element.PhysicalEvents.Count > 0)
                        {
                            targetStart = element.PhysicalEvents[0].PhysicalEvent.CursorA;
                            targetEnd = element.PhysicalEvents[0].PhysicalEvent.CursorB;
                        }

                        if (elementCollection[i].PhysicalEvents.Count > 0 && elementCollection[i - 1].PhysicalEvents.Count > 0)
                        {
                            // Insertion needs the new element's cursor span to sit in the gap
                            // between its neighbours' events; otherwise nothing is inserted.
                            if (elementCollection[i].PhysicalEvents[0].PhysicalEvent.CursorA > targetEnd &&
                                elementCollection[i - 1].PhysicalEvents[0].PhysicalEvent.CursorB < targetStart)
                            {
                                elementCollection.Insert(i, element);
                                return;
                            }
                        }
                        else if (elementCollection[i].PhysicalEvents.Count > 0)
                        {
                            if (elementCollection[i].PhysicalEvents[0].PhysicalEvent.CursorA > targetEnd)
                            {
                                elementCollection.Insert(i, element);
                                return;
                            }
                        }
                        else if (elementCollection[i - 1].PhysicalEvents.Count > 0)
                        {
                            if (elementCollection[i - 1].PhysicalEvents[0].PhysicalEvent.CursorB < targetStart)
                            {
                                elementCollection.Insert(i, element);
                                return;
                            }
                        }
                        else
                        {
                            elementCollection.Insert(i, element);
                        }

                        return;
                    }
                }

                elementCollection.Insert(elementCollection.Count, element);
            }
        }

        /// <summary>
        /// The reset output reference hrd elements.
        /// </summary>
        /// <param name="hrdType">The hrd type</param>
        /// <param name="linkElements">The selected link elements</param>
        internal void ResetOutputReferenceHrdElements(Hrd hrdType, LinkElementCollection linkElements)
        {
            // Reset Hrd Reports
            LinkElementCollection copyLinkElements = (LinkElementCollection)linkElements.Clone();
            // Working on a clone keeps the caller's HRDs unchanged while matched ones are removed.
            LinkElementCollection installedHrds = LinkElementCollectionTools.GetAllElementWithHrd(copyLinkElements, null, true);

            foreach (LinkElement hrdElement in installedHrds)
            {
                if (hrdElement.Hrd.LinkReports != null)
                {
                    hrdElement.Hrd.LinkReports.Clear();
                }
            }

            // Find the new Hrd on the reference  line measurement and replace OLP installs
            LinkElementCollection referenceHrds = LinkElementCollectionTools.GetAllElementWithHrd(this.outputReference.LinkElements, null, true);
            for (int i = 0; i < referenceHrds.Count; i++)
            {
                LinkElement linkElement = referenceHrds[i];
                if (linkElement.Hrd != null && linkElement.Hrd.IsSameType(hrdType))
                {
                    LinkElement match = HrdDetection.FindMatchingHrd(linkElement.Hrd, installedHrds);

                    if (match != null)
                    {
                        if (match.Hrd.LossAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.Normal)
                        {
                            linkElement.Hrd.Loss = match.Hrd.Loss;
                            linkElement.Hrd.TotalLoss = match.Hrd.TotalLoss;
                        }
                        
                        linkElement.Hrd.Status = match.Hrd.Status;
                        linkElement.Hrd.InConflict = match.Hrd.InConflict;

                        // Matched HRDs are removed so only new installs remain to be added below.
                        LinkElementCollectionTools.RemoveLinkElement(installedHrds, match);
                    }
                }
            }

            // Qdd the Hrds selected as new installs to the line
            this.AddNewHrdToLineMeasure(installedHrds, this.outputReference, false);
        }

        /// <summary>
        /// The reset output reference link elements.
        /// </summary>
        /// <param name="linkElements">
        /// The link elements.
        /// </param>
        internal void ResetOutputReferenceLinkElements(LinkElementCollection linkElements)
        {
            // Reset Hrd Reports
            this.outputReference.LinkElements.Clear();

            if (linkElements != null)
            {
                this.outputReference.LinkElements = (LinkElementCollection)linkElements.Clone();
            }
        }
        #endregion
    }
}
