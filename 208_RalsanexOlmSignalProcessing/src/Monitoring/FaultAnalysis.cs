namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Value;
    using Ralsanex.Olm.LinkReports;
    using Ralsanex.Otdr;
    using Ralsanex.Kernos;
    // The thresholds validator of the OLM model, not the OTDR one the using above also brings in.
    using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;

    /// <summary>
    /// Holds one measure and its local reference, the wavelength used by every FindByWavelength
    /// lookup, and the working state of the trace comparison. Results are not returned: they are
    /// written onto the measure's physical events, its link result, Measure.Line.OpticalFault and
    /// the three candidate fault collections.
    /// </summary>
    public class FaultAnalysis
    {
        #region Constants

        /// <summary>
        /// Minimum DR to include trace in the trace compare.
        /// </summary>
        private const double minimumDR = 5.0;

        /// <summary>
        /// Limit of the position deviation between the fault on the measure and the fault on the local reference.
        /// </summary>
        private const double reflectancePositionDeviationTolerance = 2.0;

        /// <summary>
        /// Maximum position deviation to consider positions matching.
        /// </summary>
        private const double matchingPositionTolerance = 2.0;

        /// <summary>
        /// Maximum reflectance deviation to consider reflectances matching.
        /// </summary>
        private const double reflectanceDeviationTolerance = 4.0;

        /// <summary>
        /// Maximum loss deviation to consider losses matching.
        /// </summary>
        private const double lossDeviationTolerance = 1.0;  // dB

        /// <summary>
        /// Target SNR for the trace compare.
        /// </summary>
        private const double targetTraceCompareSnr = 100.0;

        /// <summary>
        /// Maximum loss to compute for failed hrd when there are only failed hrd with low SNR
        /// </summary>
        private const double maxLossOnFailedHrdWithLowSNR = 3.0;

        /// <summary>
        /// Maximum loss threshold used to declare a fault.
        /// </summary>
        private const double defaultLossForInFault = 4.0;
        #endregion

        #region Private Members

        /// <summary>
        /// Variables for algo execution followup.
        /// </summary>
        private double highSNRMinimumThresholddB = 0.2;

        /// <summary>
        /// Monitoring measurement; deviations, link length and the located OpticalFault are written
        /// onto it.
        /// </summary>
        private OlmMeasurement measure;
        /// <summary>
        /// Baseline measurement. Depending on the method, its link elements are matched to the
        /// measure by associated IDs, by position, or by element identity inside a port.
        /// </summary>
        private OlmMeasurement localReference;
        /// <summary>
        /// Chooses which physical event, link result and fiber section every FindByWavelength
        /// lookup returns. It defaults to 1.625e-6.
        /// </summary>
        private double wavelength = 1.625e-6;

        /// <summary>
        /// Filled from measure.SinglePulseTraces by the two-argument constructor.
        /// </summary>
        private SinglePulseTraceCollection traces;
        /// <summary>
        /// RbsTraceCompare pairs MeasureTraces[k] with ReferenceTraces[k], so both collections must
        /// hold the same number of traces in matching order.
        /// </summary>
        private SinglePulseTraceCollection measureTraces;
        /// <summary>
        /// RbsTraceCompare iterates over this collection, and the pulse of the next entry becomes
        /// NextPulse, so the order of this collection decides which trace is treated as the last
        /// one.
        /// </summary>
        private SinglePulseTraceCollection referenceTraces;
        /// <summary>
        /// Splitter topology. For point-to-point lines it holds one placeholder splitter at
        /// positive infinity, so code that reads FirstSplitter still works.
        /// </summary>
        private SplitterTree tree;
        /// <summary>
        /// Only the P2MP flag is tested in this class. It switches the behaviour of LocateFault,
        /// the detection floor, the monitoring bounds and the fault search strategy.
        /// </summary>
        private OlmLineAnalysis.LineProperties lineProperties;

        /// <summary>
        /// Reference elements used for position matching in ComputeFault,
        /// CheckIfReflectanceIsInFault, CheckLinkElementLoss and GroupElementsToCompareLoss. The
        /// caller sets this collection through the property.
        /// </summary>
        private LinkElementCollection linkElementCollectionReference;
        /// <summary>
        /// Measure elements scanned by SearchForReflectanceInfault and
        /// SearchForLossDeviationOnLinkElement and matched against in CheckFiberSections. It is
        /// kept separate from Measure.LinkElements, which a few matches near the first splitter
        /// search instead.
        /// </summary>
        private LinkElementCollection linkElementCollectionMeasure;

        private LinkElement otdrConnector;
        /// <summary>
        /// Reflectance candidates rebuilt by SearchForReflectanceInfault and read by
        /// FindFaultOnLinkPortion and GetFirstFaultInPosition.
        /// </summary>
        private FaultCollection reflectanceInFault;
        /// <summary>
        /// Loss candidates rebuilt by SearchForLossDeviationOnLinkElement and searched first by
        /// FindFaultOnLinkPortion.
        /// </summary>
        private FaultCollection lossInFault;
        /// <summary>
        /// Faults found by the trace comparison. RbsTraceCompare replaces the collection at each
        /// run and CheckFiberSections appends to it.
        /// </summary>
        private RbsFaultCollection rbsFaultList;

        /// <summary>
        /// Proportional noise factor that ComputeSpeckleFactor sets for each reference trace and
        /// ComputeLocateNoise multiplies with the sample level.
        /// </summary>
        private double linSpeckle;
        /// <summary>
        /// Position up to which the trace comparison has already looked. CheckFiberSections never
        /// restarts before it, so a stretch already compared with one trace is not compared again
        /// with the next.
        /// </summary>
        private double lastPositionTested;
        /// <summary>
        /// Last compared position whose threshold was below the tree profile while no RBS fault had
        /// yet been found. FindMainOpticalFault uses it as a search bound.
        /// </summary>
        private double lastTrustedPosition;
        /// <summary>
        /// Number of acquisition samples before the first raw sample, computed as SummedSamples
        /// length minus RawSamples length. It is added to a raw index to get an acquisition index
        /// and subtracted to go back.
        /// </summary>
        private int samplesToOutputConnector;
        /// <summary>
        /// dB offset added to every measure-versus-reference difference. It is computed as
        /// 5·log10(reference level / measure level), so two identical traces with different
        /// injection compare as zero.
        /// </summary>
        private double traceInjectionAdjustment;   // dB
        /// <summary>
        /// Pulse of the next reference trace, or NaN while the last one is compared. A NaN value
        /// changes how CheckFiberSections and ComputeRequiredAverageLength end a section.
        /// </summary>
        private double nextPulse;

        /// <summary>
        /// Start of the link relative to the first measure element. FindLinkStartPosition sets it;
        /// RbsTraceCompare uses it as the first LastPositionTested, and
        /// MeasureFiberCurveLevelAtLinkStart uses it to find where to measure the level.
        /// </summary>
        private double linkStartPosition;
        /// <summary>
        /// Set once a detection has happened on the first sample of a section. CheckFiberSections
        /// keeps a local variable of the same name for the current section, and tests both together
        /// before giving up on a low end SNR.
        /// </summary>
        private bool faultDetectedOnFirstSample;

        /// <summary>
        /// Tolerances that go with the two end-of-monitoring positions below; bounds are compared
        /// as position plus or minus tolerance.
        /// </summary>
        private double endOfLossMonitoringTolerance;
        private double endOfReflMonitoringTolerance;

        /// <summary>
        /// Positive infinity until ComputeDeviations or AdjustLinkLength computes it. Without that
        /// computation, every position counts as monitored.
        /// </summary>
        private double endOfLossMonitoring = double.PositiveInfinity;
        private double endOfReflMonitoring = double.PositiveInfinity;

        /// <summary>
        /// Distinct non-empty IDs of the local reference. ComputeDeviations sets it before
        /// GetAllPreviousUnexpectedLinkElementsBefore reads it.
        /// </summary>
        private List<string> localRefIDs;

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the measurements, traces and tree null; lineProperties and all numeric fields
        /// keep their defaults.
        /// </summary>
        public FaultAnalysis()
        {
            measure = null;
            localReference = null;
            traces = null;
            tree = null;
        }

        /// <summary>
        /// The measure must not be null, because its SinglePulseTraces is read at once. The line is
        /// treated as P2MP when any top-level element of the local reference is a MultiLinkElement.
        /// </summary>
        public FaultAnalysis(OlmMeasurement measure, OlmMeasurement localReference)
            : this()
        {
            this.measure = measure;
            this.localReference = localReference;
            this.traces = measure.SinglePulseTraces;
            // Starts with AutomaticLocateFault only; P2MP is added below when the reference holds
            // a splitter.
            this.lineProperties = OlmLineAnalysis.LineProperties.AutomaticLocateFault;

            /* If the localref has splitter then this is a P2MP measure, otherwise the fault analysis is designed for
             * P2P measure*/
            bool hasSplitter = false;
            foreach (LinkElement element in this.LocalReference.LinkElements)
            {
                if (element as MultiLinkElement != null)
                {
                    hasSplitter = true;
                    break;
                }
            }

            if (hasSplitter)
            {
                // Builds the real topology from both measurements. This throws when a measure
                // splitter has no counterpart on the reference.
                this.tree = new SplitterTree(this.measure, this.localReference);
                this.lineProperties |= OlmLineAnalysis.LineProperties.P2MP;
            }
            else
            {
                // A point-to-point line gets one stage-1 placeholder splitter at positive
                // infinity. Tests such as position <= FirstSplitter.SplitterNode.Position then
                // hold for every finite position, and BuiltThresholdProfile writes a flat profile.
                this.tree = new SplitterTree();
                this.tree.SplitterCollection = new List<Splitter>();
                this.tree.SplitterCollection.Add(new Splitter());
                this.tree.SplitterCollection[0].SplitterNode = new MultiLinkElement();
                this.tree.SplitterCollection[0].SplitterNode.Position = double.PositiveInfinity;
                this.tree.SplitterCollection[0].Stage = 1;
                this.tree.Mesure = this.measure;
                this.tree.LocalReference = this.localReference;
            }
        }

        /// <summary>
        /// The given flags replace the whole value set by the other constructor, including any P2MP
        /// flag found from the reference. The tree built there is kept.
        /// </summary>
        public FaultAnalysis(OlmMeasurement measure, OlmMeasurement localReference, OlmLineAnalysis.LineProperties lineProperties)
            : this(measure, localReference)
        {
            this.lineProperties = lineProperties;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Floor, in dB, of the threshold from ComputeDbThresholdFromBothSnr. RbsTraceCompare
        /// overwrites it with 0.2 for P2MP lines and 0.25 otherwise.
        /// </summary>
        public double HighSNRMinimumThresholddB
        {
            get
            {
                return this.highSNRMinimumThresholddB;
            }

            set
            {
                this.highSNRMinimumThresholddB = value;
            }
        }

        public LinkElement OtdrConnector
        {
            get
            {
                return this.otdrConnector;
            }

            set
            {
                this.otdrConnector = value;
            }
        }

        internal FaultCollection ReflectanceInFault
        {
            get
            {
                return this.reflectanceInFault;
            }

            set
            {
                this.reflectanceInFault = value;
            }
        }

        internal FaultCollection LossInFault
        {
            get
            {
                return this.lossInFault;
            }

            set
            {
                this.lossInFault = value;
            }
        }

        internal RbsFaultCollection RbsFaultList
        {
            get
            {
                return this.rbsFaultList;
            }

            set
            {
                this.rbsFaultList = value;
            }
        }

        public LinkElementCollection LinkElementCollectionReference
        {
            get
            {
                return this.linkElementCollectionReference;
            }

            set
            {
                this.linkElementCollectionReference = value;
            }
        }

        public LinkElementCollection LinkElementCollectionMeasure
        {
            get
            {
                return this.linkElementCollectionMeasure;
            }

            set
            {
                this.linkElementCollectionMeasure = value;
            }
        }

        public SplitterTree Tree
        {
            get
            {
                return this.tree;
            }

            set
            {
                this.tree = value;
            }
        }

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
        /// Read-only: the local reference is fixed by the constructor.
        /// </summary>
        public OlmMeasurement LocalReference
        {
            get
            {
                return this.localReference;
            }
        }

        public SinglePulseTraceCollection Traces
        {
            get
            {
                return this.traces;
            }

            set
            {
                this.traces = value;
            }
        }

        public SinglePulseTraceCollection MeasureTraces
        {
            get
            {
                return this.measureTraces;
            }

            set
            {
                this.measureTraces = value;
            }
        }

        public SinglePulseTraceCollection ReferenceTraces
        {
            get
            {
                return this.referenceTraces;
            }

            set
            {
                this.referenceTraces = value;
            }
        }

        public OlmLineAnalysis.LineProperties LineProperties
        {
            get
            {
                return this.lineProperties;
            }

            set
            {
                this.lineProperties = value;
            }
        }

        /// <summary>
        /// ComputeSpeckleFactor overwrites this for each reference trace, so a value set here lasts
        /// only until the next trace is compared.
        /// </summary>
        public double LinSpeckle
        {
            get
            {
                return this.linSpeckle;
            }

            set
            {
                this.linSpeckle = value;
            }
        }

        public double LastPositionTested
        {
            get
            {
                return this.lastPositionTested;
            }

            set
            {
                this.lastPositionTested = value;
            }
        }

        public double LastTrustedPosition
        {
            get
            {
                return this.lastTrustedPosition;
            }

            set
            {
                this.lastTrustedPosition = value;
            }
        }

        /// <summary>
        /// RbsTraceCompare recomputes this for every reference trace.
        /// </summary>
        public int SamplesToOutputConnector
        {
            get
            {
                return this.samplesToOutputConnector;
            }

            set
            {
                this.samplesToOutputConnector = value;
            }
        }

        /// <summary>
        /// Replaced at the start of RbsTraceCompare and again after each detection in
        /// CheckFiberSections.
        /// </summary>
        public double TraceInjectionAdjustment
        {
            get
            {
                return this.traceInjectionAdjustment;
            }

            set
            {
                this.traceInjectionAdjustment = value;
            }
        }

        public double NextPulse
        {
            get
            {
                return this.nextPulse;
            }

            set
            {
                this.nextPulse = value;
            }
        }

        /// <summary>
        /// FindLinkStartPosition sets this to 0 and then to the end of the OTDR connector element.
        /// </summary>
        public double LinkStartPosition
        {
            get
            {
                return this.linkStartPosition;
            }

            set
            {
                this.linkStartPosition = value;
            }
        }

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
        #endregion

        #region Methods

        /// <summary>
        /// Places a fault for a point-to-point line from the deviations already stored on the
        /// measure, so ComputeDeviations has to run first. The first check that yields a fault
        /// wins; the later checks run only while OpticalFault is still null. P2MP lines are
        /// rejected with an exception.
        /// </summary>
        public void LocateFault()
        {
            if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) == OlmLineAnalysis.LineProperties.P2MP)
            {
                throw new Exception("FaultAnalysis for P2MP not implemented yet.");
            }
            else
            {
                // Clears any earlier result, so the null tests below reflect only this run.
                this.Measure.Line.OpticalFault = null;

                // Nothing is located unless the measure as a whole failed its deviation check; in
                // that case OpticalFault stays null.
                if (this.measure.CultureDependent.DeviationState == MeasureState.Fail)
                {
                    this.CheckLinkElementLossDeviations();

                    if (this.measure.Line.OpticalFault == null)
                    {
                        this.CheckFiberSectionsLossDeviations();
                    }

                    if (this.measure.Line.OpticalFault == null)
                    {
                        this.CheckLinkLossDeviation();
                    }

                    /* Add empty fault for failed trace */
                    OpticalFault fault = this.measure.Line.OpticalFault;

                    // When the measure failed but no check could place a fault, an OpticalFault
                    // with NaN values is still attached. A failing point-to-point measure
                    // therefore never ends without a fault object.
                    if (fault == null)
                    {
                        this.measure.Line.OpticalFault = new OpticalFault();
                        this.measure.Line.OpticalFault.LossDeviation = double.NaN;
                        this.measure.Line.OpticalFault.LossDeviationThreshold = double.NaN;
                        this.measure.Line.OpticalFault.Position = double.NaN;
                        this.measure.Line.OpticalFault.MinPosition = double.NaN;
                        this.measure.Line.OpticalFault.MaxPosition = double.NaN;
                        this.measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                        this.measure.Line.OpticalFault.ReflectanceDeviation = double.NaN;
                        this.measure.Line.OpticalFault.ReflectanceDeviationThreshold = double.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a range fault from the failing element whose preceding fiber section shows the
        /// largest positive loss deviation. maxLoss starts at 0, so only deviations above zero
        /// qualify, ties keep the first element, and NaN values never win. With deviations 0.3, 0.8
        /// and -0.2, the 0.8 element is chosen.
        /// </summary>
        private void CheckFiberSectionsLossDeviations()
        {
            LinkElementCollection elementsWithFiberSectionDeviation = new LinkElementCollection();

            foreach (LinkElement element in this.measure.LinkElements)
            {
                if (element.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Fail)
                {
                    elementsWithFiberSectionDeviation.Add(element);
                }
            }

            /* Get max fiber section deviation element */
            LinkElement linkElementWithMaxFiberSectionDeviation = null;
            double maxLoss = 0;

            foreach (LinkElement element in elementsWithFiberSectionDeviation)
            {
                OlmPhysicalEvent physicalEvent = element.PhysicalEvents.FindByWavelength(this.wavelength);
                double loss = physicalEvent.Deviation.PreviousFiberSectionLoss;

                if (loss > maxLoss)
                {
                    maxLoss = loss;
                    linkElementWithMaxFiberSectionDeviation = element;
                }
            }

            if (linkElementWithMaxFiberSectionDeviation != null)
            {
                /* Define fiber section deviation fault */
                OlmPhysicalEvent physEventFailEvt = linkElementWithMaxFiberSectionDeviation.PhysicalEvents.FindByWavelength(this.wavelength);

                List<string> elementId = new List<string>();
                elementId = linkElementWithMaxFiberSectionDeviation.GetAllAssociatedIds();

                LinkElementCollection elementsOnRef = new LinkElementCollection();

                // The chosen element is mapped to every reference element that shares one of its
                // associated IDs. At least one must exist, because the first and last of them give
                // the range.
                elementsOnRef = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(elementId, this.localReference.LinkElements);

                // The range runs from CursorA of the first matched reference element's previous
                // fiber section to CursorB of the last one's. A group spanning several reference
                // elements therefore yields one continuous span.
                int cursorBIdx = elementsOnRef.Count - 1;
                double fiberSectionCursorA = elementsOnRef[0].PhysicalEvents.FindByWavelength(this.wavelength).PreviousFiberSection.CursorA;
                double fiberSectionCursorB = elementsOnRef[cursorBIdx].PhysicalEvents.FindByWavelength(this.wavelength).PreviousFiberSection.CursorB;

                this.Measure.Line.OpticalFault = new OpticalFault();
                this.Measure.Line.OpticalFault.LossDeviation = physEventFailEvt.Deviation.PreviousFiberSectionLoss;
                // A threshold of 0.0 and a NaN position mark a range fault; only MinPosition and
                // MaxPosition locate it.
                this.Measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
                this.Measure.Line.OpticalFault.Position = double.NaN;
                this.Measure.Line.OpticalFault.MinPosition = fiberSectionCursorA;
                this.Measure.Line.OpticalFault.MaxPosition = fiberSectionCursorB;
                this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
            }
        }

        /// <summary>
        /// Last fallback of LocateFault. When the link result's loss deviation failed, the fault
        /// covers the whole link from 0 to LinkLength, with the link loss deviation as its value.
        /// </summary>
        private void CheckLinkLossDeviation()
        {
            LinkResult linkResult = this.measure.LinkResults.FindByWavelength(this.wavelength);

            if (linkResult.Deviation.CultureDependent.LossState == MeasureState.Fail)
            {
                this.measure.Line.OpticalFault = new OpticalFault();
                this.measure.Line.OpticalFault.LossDeviation = linkResult.Deviation.Loss;
                this.measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
                this.measure.Line.OpticalFault.Position = double.NaN;
                this.measure.Line.OpticalFault.MinPosition = 0.0;
                this.measure.Line.OpticalFault.MaxPosition = this.measure.LinkLength;
                this.measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
            }
        }

        /// <summary>
        /// Among measure elements whose deviation state failed, picks the one with the largest loss
        /// deviation at the wavelength and reports a point fault at its position.
        /// </summary>
        private void CheckLinkElementLossDeviations()
        {
            LinkElementCollection elementsWithDeviation = new LinkElementCollection();

            foreach (LinkElement element in this.measure.LinkElements)
            {
                if (element.CultureDependent.DeviationState == MeasureState.Fail)
                {
                    elementsWithDeviation.Add(element);
                }
            }

            /* Get max loss deviation element */
            LinkElement linkElementWithMaxLossDev = null;
            // Starting at double.MinValue lets any non-NaN deviation win, negative ones included.
            // NaN comparisons are false, so NaN entries are skipped in this pass.
            double maxLossDev = double.MinValue;

            foreach (LinkElement element in elementsWithDeviation)
            {
                OlmPhysicalEvent physicalEvent = element.PhysicalEvents.FindByWavelength(this.wavelength);
                double linkLossDev = physicalEvent.Deviation.Loss;

                if (linkLossDev > maxLossDev)
                {
                    maxLossDev = linkLossDev;
                    linkElementWithMaxLossDev = element;
                }
            }

            /* Get nan */
            if (linkElementWithMaxLossDev == null)
            {
                // Reached only when every failing element has a NaN deviation, or none failed. The
                // loop keeps overwriting, so the last NaN element is chosen and its NaN deviation
                // is reported.
                foreach (LinkElement element in elementsWithDeviation)
                {
                    OlmPhysicalEvent physicalEvent = element.PhysicalEvents.FindByWavelength(this.wavelength);
                    double linkLossDev = physicalEvent.Deviation.Loss;

                    if (double.IsNaN(linkLossDev))
                    {
                        maxLossDev = linkLossDev;
                        linkElementWithMaxLossDev = element;
                    }
                }
            }

            if (linkElementWithMaxLossDev != null)
            {
                /* Define link element deviation fault */
                OlmPhysicalEvent physEventFailEvt = linkElementWithMaxLossDev.PhysicalEvents.FindByWavelength(this.wavelength);

                // Position, MinPosition and MaxPosition all equal the element position, which
                // makes this a point fault. The reflectance deviation is copied without a
                // threshold.
                this.measure.Line.OpticalFault = new OpticalFault();
                this.measure.Line.OpticalFault.LossDeviation = physEventFailEvt.Deviation.Loss;
                this.measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
                this.measure.Line.OpticalFault.Position = linkElementWithMaxLossDev.Position;
                this.measure.Line.OpticalFault.MinPosition = linkElementWithMaxLossDev.Position;
                this.measure.Line.OpticalFault.MaxPosition = linkElementWithMaxLossDev.Position;
                this.measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                this.measure.Line.OpticalFault.ReflectanceDeviation = physEventFailEvt.Deviation.Reflectance;
                this.measure.Line.OpticalFault.ReflectanceDeviationThreshold = double.NaN;
            }
        }

        /// <summary>
        /// Fills the measure's deviations against the local reference: first the link loss
        /// deviation, then a loss deviation per event up to the end of loss monitoring, then a
        /// reflectance deviation per event. When the reference RBS traces are not OK, nothing is
        /// computed and a CannotPerformFaultLocateLinkReport is added instead.
        /// </summary>
        public void ComputeDeviations()
        {
            if (this.LocalReference.Line.RbsTracesStatus != RbsTraceStatus.OK)
            {
                this.Measure.LinkReports.Add(new CannotPerformFaultLocateLinkReport());

                return;
            }

            // The monitored length is the shorter of the measure's and the reference's end of loss
            // monitoring, with the matching tolerance. ComputeLinkLossUsingLossAccumulation and
            // the later searches read these two fields.
            this.endOfLossMonitoring = MonitoringAnalysisTools.FindEndOfLossMonitoringPosition(this.measure, out this.endOfLossMonitoringTolerance);

            double refEndOfLossMonitoringTolerance;
            double refEndOfLossMonitoring = MonitoringAnalysisTools.FindEndOfLossMonitoringPosition(this.localReference, out refEndOfLossMonitoringTolerance);

            if (refEndOfLossMonitoring < this.endOfLossMonitoring)
            {
                this.endOfLossMonitoring = refEndOfLossMonitoring;
                this.endOfLossMonitoringTolerance = refEndOfLossMonitoringTolerance;
            }

            // Must be set before GetAllPreviousUnexpectedLinkElementsBefore is used in the event
            // loop below.
            this.localRefIDs = this.GetAllIds(this.localReference);
            LinkResultDeviation linkResultDeviation = new LinkResultDeviation();
            // A new deviation object replaces any previous one on the link result for this
            // wavelength; the branches below fill only its Loss.
            this.measure.LinkResults.FindByWavelength(this.wavelength).Deviation = linkResultDeviation;

            // True when any measure element carries the Connector flag. It chooses between loss
            // accumulation and a plain link loss difference.
            bool isOTDRConnected = false;
            for (int idx = 0; idx < this.measure.LinkElements.Count; idx++)
            {
                LinkElement currentLinkElement = this.measure.LinkElements[idx];
                if ((currentLinkElement.Type & LinkElementType.Connector) == LinkElementType.Connector)
                {
                    isOTDRConnected = true;
                    break;
                }
            }

            // The link loss deviation is decided by the first reference element that is either
            // exactly of type Connector or flagged Fail. If neither occurs, Loss keeps whatever
            // the new LinkResultDeviation holds.
            for (int idx = 0; idx < this.localReference.LinkElements.Count; idx++)
            {
                LinkElement currentLinkElement = this.localReference.LinkElements[idx];
                if (currentLinkElement.Type == LinkElementType.Connector)
                {
                    if (isOTDRConnected)
                    {
                        // With a connector on both sides, the deviation is the difference of the
                        // losses accumulated up to the common end of loss monitoring.
                        linkResultDeviation.Loss = this.ComputeLinkLossUsingLossAccumulation();
                    }
                    else
                    {
                        // Otherwise the deviation is the difference of the two link result losses;
                        // for example, 6.1 dB measured against 5.4 dB gives 0.7 dB.
                        linkResultDeviation.Loss = (this.measure.LinkResults.FindByWavelength(this.wavelength).Loss - this.localReference.LinkResults.FindByWavelength(this.wavelength).Loss);
                    }

                    break;
                }
                else if ((currentLinkElement.Status & LinkElementStatus.Fail) == LinkElementStatus.Fail)
                {
                    // For the first failing reference element, the plain link loss difference is
                    // used when its previous RBS trace exists and its estimated loss exceeds 5.
                    // Otherwise a reflectance comparison stands in for the link loss.
                    OlmPhysicalEvent physEvent = currentLinkElement.PhysicalEvents.FindByWavelength(this.wavelength);
                    if (physEvent.MultiPulseData.PreviousRbs.Trace != null && physEvent.MultiPulseData.EstimatedLoss > 5)
                    {
                        /* Handle case where link stop just before the RBS */
                        linkResultDeviation.Loss = (this.measure.LinkResults.FindByWavelength(this.wavelength).Loss - this.localReference.LinkResults.FindByWavelength(this.wavelength).Loss);
                        break;
                    }

                    // Grouped elements use their last reflective sub-element, scanning from the
                    // end; if none is reflective, Loss is left unset.
                    if (currentLinkElement.SubLinkElements.Count > 0)
                    {
                        for (int i = currentLinkElement.SubLinkElements.Count - 1; i >= 0; i--)
                        {
                            SubLinkElement subElement = currentLinkElement.SubLinkElements[i];
                            if ((subElement.Type & LinkElementType.Reflectance) == LinkElementType.Reflectance)
                            {
                                // The reference element is passed with the measure as the
                                // comparison side, so ComputeReflectanceDeviation looks up the
                                // measure element with the same ID.
                                linkResultDeviation.Loss = this.ComputeReflectanceDeviation(subElement, this.measure);
                                break;
                            }
                        }
                    }
                    else
                    {
                        linkResultDeviation.Loss = this.ComputeReflectanceDeviation(currentLinkElement, this.measure);
                    }

                    break;
                }
            }

            // Per-event loss deviations. Elements without a physical event at the wavelength are
            // skipped and keep their previous Deviation.
            for (int idx = 0; idx < this.measure.LinkElements.Count; idx++)
            {
                LinkElement linkElement = this.measure.LinkElements[idx];
                OlmPhysicalEvent physEvent = linkElement.PhysicalEvents.FindByWavelength(this.wavelength);

                if (physEvent != null)
                {
                    /* if position is after end of monitoring plus tolerance then stop */
                    if (linkElement.Position - physEvent.PositionTolerance > refEndOfLossMonitoring + refEndOfLossMonitoringTolerance)
                    {
                        break;   // Deviation out of end of monitoring are not measured -> stop deviation computation
                    }

                    List<string> elementId = new List<string>();
                    elementId = linkElement.GetAllAssociatedIds();

                    LinkElementCollection elementsOnRef = new LinkElementCollection();

                    // All reference elements sharing an associated ID form the reference group for
                    // this event. Their losses are summed below, so one measured event can be
                    // compared with several reference events merged into it.
                    elementsOnRef = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(elementId, this.localReference.LinkElements);
                    OlmPhysicalDeviation deviation = new OlmPhysicalDeviation();

                    if (physEvent.PreviousFiberSection != null)
                    {
                        double measFiberSectionLoss = physEvent.PreviousFiberSection.Loss;
                        // Unexpected measure elements just before this one have no reference
                        // counterpart. Their previous sections and event losses are added back, so
                        // the sum spans the same fiber as the single reference section. Example: a
                        // measured section of 0.4 dB plus one unexpected element with a 0.3 dB
                        // section and a 0.1 dB event gives 0.8 dB.
                        LinkElementCollection unexpectedEventColection = this.GetAllPreviousUnexpectedLinkElementsBefore(idx);

                        foreach (LinkElement unexpectedLinkElement in unexpectedEventColection)
                        {
                            OlmPhysicalEvent unexpectedPhysEvent = unexpectedLinkElement.PhysicalEvents.FindByWavelength(this.wavelength);
                            measFiberSectionLoss += unexpectedPhysEvent.PreviousFiberSection.Loss + unexpectedPhysEvent.PhysicalEvent.Loss;
                        }

                        // An event with no reference group gets a fiber section deviation of 0.0.
                        // A group whose first element has no previous section leaves the value as
                        // constructed.
                        if (elementsOnRef.Count > 0)
                        {
                            FiberSection fiberSection = elementsOnRef[0].PhysicalEvents.FindByWavelength(this.wavelength).PreviousFiberSection;

                            if (fiberSection != null)
                            {
                                double referenceFiberSectionLoss = elementsOnRef[0].PhysicalEvents.FindByWavelength(this.wavelength).PreviousFiberSection.Loss;
                                deviation.PreviousFiberSectionLoss = measFiberSectionLoss - referenceFiberSectionLoss;
                            }
                        }
                        else
                        {
                            deviation.PreviousFiberSectionLoss = 0.0;
                        }
                    }

                    // Sum of the event losses of the whole reference group at this wavelength.
                    double referenceTotalLoss = 0.0;
                    foreach (LinkElement refLinkElement in elementsOnRef)
                    {
                        OlmPhysicalEvent physicalEvent = refLinkElement.PhysicalEvents.FindByWavelength(this.wavelength);

                        if (physicalEvent != null)
                        {
                            referenceTotalLoss += physicalEvent.PhysicalEvent.Loss;
                        }
                    }

                    double measValue = physEvent.PhysicalEvent.Loss;
                    // A launch level problem makes the measured loss unusable, so it becomes NaN,
                    // which triggers the estimate below.
                    if ((physEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                    {
                        measValue = double.NaN;
                    }

                    // Beyond position 0, a missing loss, or the loss of a reflective event, is
                    // replaced by the multi-pulse estimated loss when that data exists.
                    if (linkElement.Position > 0.0)
                    {
                        if (double.IsNaN(measValue) || (physEvent.PhysicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective)
                        {
                            if (physEvent.MultiPulseData != null)
                            {
                                measValue = physEvent.MultiPulseData.EstimatedLoss;
                            }
                        }
                    }

                    // True when any element of the reference group failed.
                    bool islinkElementFail = (linkElement.Status & LinkElementStatus.Fail) == LinkElementStatus.Fail;
                    bool isRefElementFail = false;
                    foreach (LinkElement refLinkElement in elementsOnRef)
                    {
                        isRefElementFail = isRefElementFail || ((refLinkElement.Status & LinkElementStatus.Fail) == LinkElementStatus.Fail);
                    }

                    // When the event fails on the measure but nothing in its reference group
                    // failed, the loss is taken as the estimated curve level above the end noise
                    // level.
                    if (islinkElementFail && !isRefElementFail && physEvent.MultiPulseData != null)
                    {
                        /* Hard catch for extrapolation */
                        measValue = physEvent.MultiPulseData.EstimatedCurveLevel - physEvent.MultiPulseData.EndNoiseLevel;
                    }

                    // Deviation.Loss is measured minus reference, so a positive value means more
                    // loss than on the reference; for example, 0.9 dB measured against a 0.3 dB
                    // group gives 0.6 dB.
                    deviation.Loss = measValue - referenceTotalLoss;
                    physEvent.Deviation = deviation;
                }
            }

            /* Now we can estimate ORL values */
            bool rbsAllowToComputeReflectance = false;
            foreach (LinkElement e in this.measure.LinkElements)
            {
                if (rbsAllowToComputeReflectance)
                {
                    if (!double.IsNaN(e.HighestReflectance))
                    {
                        if (e.SubLinkElements.Count > 0)
                        {
                            foreach (SubLinkElement subElement in e.SubLinkElements)
                            {
                                OlmPhysicalEvent physEvent = subElement.PhysicalEvents.FindByWavelength(this.wavelength);
                                if (!double.IsNaN(subElement.HighestReflectance) && physEvent != null)
                                {
                                    if (physEvent.Deviation == null)
                                    {
                                        physEvent.Deviation = new OlmPhysicalDeviation();
                                    }

                                    physEvent.Deviation.Reflectance = 2 * this.ComputeReflectanceDeviation(subElement, this.localReference);
                                }
                            }
                        }
                        else
                        {
                            OlmPhysicalEvent physEvent = e.PhysicalEvents.FindByWavelength(this.wavelength);
                            if (physEvent != null)
                            {
                                if (physEvent.Deviation == null)
                                {
                                    physEvent.Deviation = new OlmPhysicalDeviation();
                                }

                                physEvent.Deviation.Reflectance = 2 * this.ComputeReflectanceDeviation(e, this.localReference);
                            }
                        }
                    }
                }
                else
                {
                    // Each measure event with data at the wavelength gets a reflectance deviation.
                    // An existing deviation object is reused, so the loss values set above are
                    // kept.
                    OlmPhysicalEvent physEvent = e.PhysicalEvents.FindByWavelength(this.wavelength);

                    if (physEvent != null)
                    {
                        if (physEvent.Deviation == null)
                        {
                            physEvent.Deviation = new OlmPhysicalDeviation();
                        }

                        double measReflectance = physEvent.PhysicalEvent.Reflectance;

                        /* Find a reflectance on reference */
                        List<string> elementId = new List<string>();
                        elementId = e.GetAllAssociatedIds();

                        LinkElementCollection elementsOnRef = new LinkElementCollection();

                        // The reference value is the highest non-NaN reflectance among the
                        // associated reference events; reference stays null when none has one.
                        elementsOnRef = LinkElementCollectionTools.GetAllLinkElementsAssociatedWithIdList(elementId, this.localReference.LinkElements);

                        /* Find negative reflectance in group */
                        OlmPhysicalEvent reference = null;
                        double highestReflectance = double.MinValue;
                        foreach (LinkElement refElement in elementsOnRef)
                        {
                            OlmPhysicalEvent refPhysEvent = refElement.PhysicalEvents.FindByWavelength(this.wavelength);
                            if (refPhysEvent != null && !double.IsNaN(refPhysEvent.PhysicalEvent.Reflectance) && refPhysEvent.PhysicalEvent.Reflectance > highestReflectance)
                            {
                                reference = refPhysEvent;
                                highestReflectance = refPhysEvent.PhysicalEvent.Reflectance;
                            }
                        }

                        if (double.IsNaN(measReflectance))
                        {
                            /* a. (Template=Reflectance. otdr.native) [or RBS]; (DUT =Non Reflectance) [but close to a reflective event] -> miss Deviation=2*refReflectance
                             * b. (Template=Reflectance. otdr.native) [or RBS]; (DU=Non Reflectance) [And the template reflectance falls inside noise] -> miss Deviation=2*refReflectance
                             * c. (Template=none) [Or Reflectance<DespikeTH]; (DUT=NonReflectance) -> miss
                             * d. (Temlate = FiberCut); (DUT=none) -> ok, no miss, Deviation=0*/
                            if (reference != null)
                            {
                                // When the measured reflectance is missing and the reference had
                                // one, the deviation is minus twice the reference peak-to-RBS
                                // ratio. With no reference reflectance either, the deviation is
                                // left untouched.
                                physEvent.Deviation.Reflectance = -2 * reference.PhysicalEvent.PeakReflectionToRbs;
                            }
                        }
                        else
                        {
                            // The deviation is reference minus measured reflectance, so a
                            // reflectance that grew from -50 dB to -40 dB gives -10 dB. With no
                            // reference event, it is twice the measured peak-to-RBS ratio.
                            if (reference != null)
                            {
                                /* Found a RL on the reference.  -> Deviation=Meas-ref */
                                physEvent.Deviation.Reflectance = reference.PhysicalEvent.Reflectance - physEvent.PhysicalEvent.Reflectance;
                            }
                            else
                            {
                                /* Measured a RL but unable to find it on reference: add to deviation minus noise level*/
                                 physEvent.Deviation.Reflectance = 2 * physEvent.PhysicalEvent.PeakReflectionToRbs;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compute the link loss deviation by using the loss accumulation on the link instead of the loss using zero crossing of pull back
        /// When the trace is not stitched with an output connector the zero crossing is not reliable but the loss accumulation is still reliable.
        /// The problem is that in Roaming loss accumulation is not compared to the life time reference. So the 'global' loss (dB, realloss)
        /// is used instead of the accumulated loss.
        /// That means that if you switch an otdr and compare with a even better otdr the link loss deviation will be improved by the the number of
        /// dB by whcih the otdr is better
        /// </summary>
        /// <returns>Link loss deviation</returns>
        private double ComputeLinkLossUsingLossAccumulation()
        {
            // Relies on endOfLossMonitoring and its tolerance, which ComputeDeviations sets before
            // calling this. Both measurements are summed up to the same position, so the
            // difference compares equal spans; for example, 6.0 dB against 5.2 dB gives 0.8 dB.
            double linkLossOnReference = this.GetLinkLoss(this.localReference, this.endOfLossMonitoring, this.endOfLossMonitoringTolerance);
            double linkLossOnMeasure = this.GetLinkLoss(this.measure, this.endOfLossMonitoring, this.endOfLossMonitoringTolerance);

            double linkLossDeviation = linkLossOnMeasure - linkLossOnReference;

            return (linkLossDeviation);
        }

        /// <summary>
        /// Looks up the element with the same ID in referenceMeasure. When one is found, the two
        /// events' peaks are compared; otherwise the event's own reflectance is returned as the
        /// deviation. Both elements must have an event at the wavelength.
        /// </summary>
        private double ComputeReflectanceDeviation(BaseLinkElement baseLinkElement, OlmMeasurement referenceMeasure)
        {
            double reflectanceDeviation = 0.0;
            string idOnMeasure = baseLinkElement.ID;
            BaseLinkElement baseLinkElementOnRef = this.GetBaseLinkElementAssociatedWithID(idOnMeasure, referenceMeasure);

            OlmPhysicalEvent physEvent = baseLinkElement.PhysicalEvents.FindByWavelength(this.wavelength);

            if (baseLinkElementOnRef != null)
            {
                OlmPhysicalEvent physEventOnRef = baseLinkElementOnRef.PhysicalEvents.FindByWavelength(this.wavelength);
                reflectanceDeviation = this.CompareReflectancePeaks(physEvent, physEventOnRef);
            }
            else
            {
                reflectanceDeviation = this.CompareReflectancePeaks(physEvent);
            }

            return reflectanceDeviation;
        }

        /// <summary>
        /// Returns the reflectance of the measured event when there is no reference event to compare with.
        /// </summary>
        /// <param name="mesOlmPhysEvent">Merasure OLM physical event</param>
        ///  <returns>Reflectance</returns>
        private double CompareReflectancePeaks(OlmPhysicalEvent mesOlmPhysEvent)
        {
            return mesOlmPhysEvent.PhysicalEvent.Reflectance;
        }

        /// <summary>
        /// This function compares reflectance peaks following the algorithm described in "Monitoring reflectance mesurement" MAUP170242.
        /// </summary>
        /// <param name="mesEvent">Measure event</param>
        /// <param name="refEvent">Reference event</param>
        /// <returns>Deviation</returns>
        private double CompareReflectancePeaks(OlmPhysicalEvent mesEvent, OlmPhysicalEvent refEvent)
        {
            // Returns 0.0 when neither the peak comparison nor the noise fallback applies.
            OlmPhysicalEvent.MultiPulse mesMultiPulse = mesEvent.MultiPulseData;
            OlmPhysicalEvent.MultiPulse refMultiPulse = refEvent.MultiPulseData;

            double deviation = 0.0;
            // A peak-based comparison needs multi-pulse data on both sides, a measured peak trace,
            // and a peak that clears the noise by more than minimumDR.
            if (refMultiPulse != null && mesMultiPulse != null && mesMultiPulse.PeakTrace != null && mesMultiPulse.PeakPower - mesMultiPulse.PeakTrace.RmsNoise > minimumDR)
            {
                /* Found reflectance peak level */
                double unattPowerLevelMeas = 60.00 - mesMultiPulse.PeakPower;
                // Both levels are expressed as 60 minus a peak power. In the difference the
                // constant cancels, leaving reference peak minus measured peak.
                double unattPowerLevelRef = 0;
                if (!double.IsNaN(refMultiPulse.PeakPower))
                {
                    unattPowerLevelRef = 60 - refMultiPulse.PeakPower;

                    /* Look for pulse width ratio */
                    double mesPulse = mesMultiPulse.DetectionTrace.Pulse;
                    if (mesMultiPulse.PeakTrace != null)
                    {
                        mesPulse = mesMultiPulse.PeakTrace.Pulse;
                    }

                    double refPulse = refMultiPulse.DetectionTrace.Pulse;
                    if (refMultiPulse.PeakTrace != null)
                    {
                        refPulse = refMultiPulse.PeakTrace.Pulse;
                    }

                    // Peaks taken with different pulses are put on the same footing by removing
                    // 5·log10 of the pulse ratio. Example: a measured peak of 20 and a reference
                    // peak of 25 give 40 - 35 = 5. With 100 ns against 50 ns the ratio term is
                    // 1.505, so the deviation is about 3.49.
                    double pulseRatioxdB = 5 * Math.Log10(mesPulse / refPulse);
                    deviation = unattPowerLevelMeas - unattPowerLevelRef - pulseRatioxdB;
                }
                else
                {
                    unattPowerLevelRef = 60.00 - refMultiPulse.EstimatedCurveLevel;   // Estimation because modulation can cause a zero level

                    deviation = unattPowerLevelMeas - unattPowerLevelRef;
                }
            }
            else if (refEvent.PhysicalEvent.PeakReflectionToRbs > 2)
            {
                deviation = -refEvent.PhysicalEvent.Reflectance;   // Reflectance event with noise level as ref value
            }

            return deviation;
        }

        /// <summary>
        /// Returns the first element yielded by GetLinkElementsEnumerator whose ID equals id, or
        /// null when there is none.
        /// </summary>
        private BaseLinkElement GetBaseLinkElementAssociatedWithID(string id, OlmMeasurement olmMeasurement)
        {
            foreach (BaseLinkElement e in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                if (e.ID == id)
                {
                    return e;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds linkElement in the measure by reference identity and returns the unexpected
        /// elements just before it. An element not in the measure gives an empty collection.
        /// </summary>
        private LinkElementCollection GetAllPreviousUnexpectedLinkElementsBefore(LinkElement linkElement)
        {
            LinkElementCollection outPut = new LinkElementCollection();

            for (int i = 0; i < this.measure.LinkElements.Count; i++)
            {
                if (this.measure.LinkElements[i] == linkElement)
                {
                    outPut = this.GetAllPreviousUnexpectedLinkElementsBefore(i);
                    break;
                }
            }

            return outPut;
        }

        /// <summary>
        /// Walks backwards from index i - 1 and collects measure elements none of whose associated
        /// IDs occurs in localRefIDs, stopping at the first element that the reference knows. The
        /// loop stops before index 0, so the first element is never collected. Example: for i = 4,
        /// with elements 3 and 2 unknown and element 1 known, elements 3 and 2 are returned in that
        /// order.
        /// </summary>
        private LinkElementCollection GetAllPreviousUnexpectedLinkElementsBefore(int i)
        {
            LinkElementCollection outPut = new LinkElementCollection();

            for (int idx = i - 1; idx > 0; idx--)
            {
                List<string> associatedElementsIds = this.measure.LinkElements[idx].GetAllAssociatedIds();
                bool isAssociated = false;
                foreach (string id in associatedElementsIds)
                {
                    if (this.localRefIDs.Contains(id))
                    {
                        isAssociated = true;
                        break;
                    }
                }

                if (isAssociated)
                {
                    break;
                }

                outPut.Add(this.measure.LinkElements[idx]);
            }

            return outPut;
        }

        /// <summary>
        /// Collects the distinct, non-empty IDs of every element the enumerator yields, in order of
        /// first appearance.
        /// </summary>
        private List<string> GetAllIds(OlmMeasurement olmMeasurement)
        {
            List<string> outPut = new List<string>();

            foreach (BaseLinkElement e in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
            {
                if (!string.IsNullOrEmpty(e.ID) && !outPut.Contains(e.ID))
                {
                    outPut.Add(e.ID);
                }
            }

            return outPut;
        }

        /// <summary>
        /// Recomputes both end-of-monitoring positions from the measure alone, then sets the
        /// measure's link length from them or from the reference. Unlike ComputeDeviations, it does
        /// not consider the reference's end of loss monitoring.
        /// </summary>
        private void AdjustLinkLength()
        {
            /* Compute and Adjust End of deviation checking */
            this.endOfLossMonitoring = MonitoringAnalysisTools.FindEndOfLossMonitoringPosition(this.measure, out this.endOfLossMonitoringTolerance);
            this.endOfReflMonitoring = MonitoringAnalysisTools.FindEndOfReflectanceMonitoringPosition(this.measure, out this.endOfReflMonitoringTolerance);

            // When the loss monitoring end plus tolerance passes the reference link length, it is
            // clamped to that length. The tolerance becomes 0.0, unless a reference event's
            // tolerance window contains the link length; then the first such event's tolerance is
            // kept.
            if (this.endOfLossMonitoring + this.endOfLossMonitoringTolerance > this.localReference.LinkLength)
            {
                /* If End event (added by olmAnalysis) has no other _Lref_ event at the link length, */
                this.endOfLossMonitoring = this.localReference.LinkLength;
                this.endOfLossMonitoringTolerance = 0.0;

                for (int idx = 0; idx < localReference.LinkElements.Count; idx++)
                {
                    LinkElement localReferenceElement = this.localReference.LinkElements[idx];
                    OlmPhysicalEvent phyEvent = localReferenceElement.PhysicalEvents.FindByWavelength(this.wavelength);
                    if (phyEvent != null && localReferenceElement.Position - phyEvent.PositionTolerance <= this.localReference.LinkLength && this.localReference.LinkLength <= localReferenceElement.Position + phyEvent.PositionTolerance)
                    {
                        /* If End event has another event at the position of the link length, the event position tolerance is kept */
                        this.endOfLossMonitoringTolerance = phyEvent.PositionTolerance;
                        break;
                    }
                }
            }

            double max;
            double maxTolerance;
            // The later of the two ends defines the monitored span. When loss monitoring ends
            // later, reflectance monitoring is pulled up to the same point.
            if (this.endOfReflMonitoring >= this.endOfLossMonitoring)
            {
                max = this.endOfReflMonitoring;
                maxTolerance = this.endOfReflMonitoringTolerance;
            }
            else
            {
                max = this.endOfLossMonitoring;
                maxTolerance = this.endOfLossMonitoringTolerance;

                /* Set reflectance also to loss position */
                this.endOfReflMonitoring = this.endOfLossMonitoring;
                this.endOfReflMonitoringTolerance = this.endOfLossMonitoringTolerance;
            }

            // If the reference span (LinkLength minus the first element position) is longer than
            // the monitored span plus tolerance, the measure did not reach the end. Its length
            // then becomes the monitored span, with Failure accuracy. Example: a reference span of
            // 10000 against a maximum of 8000 and a tolerance of 50 gives LinkLength 8000 and
            // Failure.
            if (this.localReference.LinkLength - this.localReference.LinkElements[0].Position > max + maxTolerance)
            {
                this.measure.LinkLength = max;
                this.measure.LinkLengthAccuracy = ValueAccuracy.Failure;
            }
            else
            {
                this.measure.LinkLength = this.localReference.LinkLength - this.localReference.LinkElements[0].Position;
                this.measure.LinkLengthAccuracy = this.localReference.LinkLengthAccuracy;
            }
        }

        /// <summary>
        /// Sums losses along olmMeasure from the start up to position. Each event starting before
        /// position + tolerance adds its previous fiber section loss and, unless it is the event at
        /// position, its own loss; NaN losses are skipped. The first event beyond the window adds
        /// only the share of its previous section up to position, and the sum ends there. Every
        /// element must have an event at the wavelength.
        /// </summary>
        private double GetLinkLoss(OlmMeasurement olmMeasure, double position, double tolerance)
        {
            double currentLoss = 0;

            for (int idx = 0; idx < olmMeasure.LinkElements.Count; idx++)
            {
                OlmPhysicalEvent phyEvent = olmMeasure.LinkElements[idx].PhysicalEvents.FindByWavelength(this.wavelength);

                if (phyEvent.PhysicalEvent.Position - phyEvent.PositionTolerance < position + tolerance)
                {
                    if (phyEvent.PreviousFiberSection != null)
                    {
                        if (!double.IsNaN(phyEvent.PreviousFiberSection.Loss))
                        {
                            currentLoss += phyEvent.PreviousFiberSection.Loss;
                        }
                        else
                        {
                            currentLoss += 0;
                        }
                    }

                    // The event sitting at position closes the sum after its preceding section, so
                    // its own loss is not included.
                    if (Math.Abs(phyEvent.PhysicalEvent.Position - position) < phyEvent.PositionTolerance + tolerance)
                    {
                        break;
                    }

                    if (!double.IsNaN(phyEvent.PhysicalEvent.Loss))
                    {
                        currentLoss += phyEvent.PhysicalEvent.Loss;
                    }
                }
                else
                {
                    if (phyEvent.PreviousFiberSection == null)
                    {
                        break;
                    }

                    // Example: position 2000 and a section starting at 1010 give a partial length
                    // of 990; with an attenuation of 0.00035 per unit, the partial loss is 0.3465.
                    // A zero or negative length, or a NaN partial loss, adds nothing.
                    double fiberSectionPartialLength = position - phyEvent.PreviousFiberSection.CursorA;

                    if (!(fiberSectionPartialLength > 0))
                    {
                        break;
                    }

                    double partialLoss = phyEvent.PreviousFiberSection.Attenuation * fiberSectionPartialLength;

                    if (double.IsNaN(partialLoss))
                    {
                        break;
                    }

                    currentLoss += partialLoss;

                    break;
                }
            }

            return currentLoss;
        }

        /// <summary>
        /// Builds a fresh SplitterTree from the two measurements and returns the isolation of the
        /// tree node whose SplitterNode equals splitter. Building the tree also re-validates every
        /// HRD and writes HrdFaultStatus on the measure's HRDs. Throws when splitter is not a
        /// MultiLinkElement or is not found in the tree.
        /// </summary>
        public static SplitterFaultIsolation GetTopologicalIsolation(OlmMeasurement mesure, OlmMeasurement localReference, LinkElement splitter)
        {
            MultiLinkElement multiSplitter = splitter as MultiLinkElement;

            if (multiSplitter == null)
            {
                throw new NullReferenceException("The LinkElement parameter is not a splitter.");
            }

            SplitterTree tree = new SplitterTree(mesure, localReference);

            foreach (Splitter s in tree.SplitterCollection)
            {
                if (object.Equals(s.SplitterNode, splitter))
                {
                    return GetlIsolationOfSplitter(s);
                }
            }

            throw new Exception("The splitter is not present in the topology");
        }

        /// <summary>
        /// Builds a tree to validate the HRDs and reports whether any HRD under the first splitter
        /// failed. The measure needs at least one stage-1 splitter; otherwise FirstSplitter is
        /// null.
        /// </summary>
        public static bool CheckHrdLossDeviation(OlmMeasurement mesure, OlmMeasurement localReference)
        {
            SplitterTree tree = new FaultAnalysis.SplitterTree(mesure, localReference);
            return tree.FirstSplitter.HasFailHrd;
        }

        /// <summary>
        /// Writes the isolation of every splitter onto both the tree node and its MultiLinkElement.
        /// FirstSplitterWithFaultBefore and FirstSplitterWithFaultAfter read these values and cache
        /// their result, so this must run before FindMainOpticalFault reads them.
        /// </summary>
        public void IsolateFault()
        {
            foreach (Splitter splitter in this.Tree.SplitterCollection)
            {
                splitter.FaultIsolationLocation = FaultAnalysis.GetlIsolationOfSplitter(splitter);

                MultiLinkElement multiLink = (MultiLinkElement)splitter.SplitterNode;
                multiLink.SplitterFaultIsolation = splitter.FaultIsolationLocation;
            }
        }

        /// <summary>
        /// Classifies where the fault lies relative to a splitter, from the loss deviations of its
        /// HRDs. It returns NoFault when no HRD failed, LowSnr when no HRD has usable SNR or only
        /// one port holds a failing HRD, and FaultIsBefore or FaultIsAfter otherwise.
        /// </summary>
        private static SplitterFaultIsolation GetlIsolationOfSplitter(Splitter splitter)
        {
            if (!splitter.HasFailHrd)
            {
                return SplitterFaultIsolation.NoFault;
            }
            else if (FaultAnalysis.EveryHrdIsUnderMinimalSNR(splitter) || FaultAnalysis.OnlyOnePortOnSplitterAndIsFail(splitter))
            {
                return SplitterFaultIsolation.LowSnr;
            }
            else
            {
                // The margin given to low-SNR HRDs falls as the peak of the worst low-SNR HRD
                // rises above the RBS; a PeakReflectionToRbs of 3 gives 1.5 - 1 = 0.5. The margin
                // stays NaN when no low-SNR deviation exists.
                double limit = double.NaN;

                if (!double.IsNaN(splitter.LossDeviationOfHrdWithLowSNR.Max))
                {
                    limit = 1.5 - splitter.HrdWithMaxLossDeviationAndLowSNR.PhysicalEvents[0].PhysicalEvent.PeakReflectionToRbs / 3;
                }

                /* On a splitter with only some Hrd Failed, 2 cases could appear :
                 *  - The fault is on a branch where is connected one of the Hrd that fail.
                 *  - The fault is on other splitter and impact all the Hrd of this splitter ad some other splitter behind.
                 *  Example :
                 *              H1 H2 H3 H4
                 *               \ | |/ / 
                 *                \ | / /
                 *                 \|/ /
                 *                  S1
                 *                   \
                 *                    \
                 *                     H5 H6 H7 H8 H9
                 *                      \ | | | |/ /
                 *                       \ | | | / /
                 *                        \| | | /
                 *                         \\|//
                 *                           S2
                 *                           |
                 *                           |
                 *                           H10
                 *                           
                 *  In both cases the loss deviation of the failed hrd should be greater than the loss deviation of other Hrd.
                 */
                if (splitter.LossDeviationOfHrdWithHighSNR.Spread < 0.5)
                {
                    // The high-SNR HRDs moved together, with a spread under 0.5 dB. Without
                    // low-SNR HRDs the fault is before the splitter. With them, FaultIsBefore
                    // holds when the worst low-SNR deviation stays below the failing high-SNR mean
                    // plus the margin; for example, a mean of 0.3, a margin of 0.5 and a low-SNR
                    // maximum of 1.0 give FaultIsAfter. A NaN mean or margin makes the comparison
                    // false, which also gives FaultIsAfter.
                    if (!double.IsNaN(splitter.LossDeviationOfHrdWithLowSNR.Mean))
                    {
                        if (splitter.LossDeviationOfHrdWithLowSNR.Max < splitter.LossDeviationOfFailHrdWithHighSNR.Mean + limit)
                        {
                            return SplitterFaultIsolation.FaultIsBefore;
                        }
                        else
                        {
                            return SplitterFaultIsolation.FaultIsAfter;
                        }
                    }
                    else
                    {
                        return SplitterFaultIsolation.FaultIsBefore;
                    }
                }
                else
                {
                    // A spread of 0.5 dB or more, or a NaN spread when there is no high-SNR HRD,
                    // places the fault after the splitter.
                    return SplitterFaultIsolation.FaultIsAfter;
                }
            }
        }

        /// <summary>
        /// True when no child HRD has a loss accuracy other than Failure, which includes a splitter
        /// without HRDs.
        /// </summary>
        private static bool EveryHrdIsUnderMinimalSNR(Splitter splitter)
        {
            foreach (LinkElement hrd in splitter.ChildHrds)
            {
                if (hrd.Hrd.LossAccuracy != ValueAccuracy.Failure)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool OnlyOnePortOnSplitterAndIsFail(Splitter splitter)
        {
            /* This method helps to discriminate the case of the Hrd at the end of a dongle (case A) , from the case where
             * there is a fault connected on the last port of a split (case B).
             *  
             *                         Case A
             *  
             * [LwrEvt]--HRD(Fail)--[Connector]--   --[Connector]--[EndOfFiber]
             *  
             *  
             *  
             *                         Case B
             *                         
             * .............[LwrEvt]--HRD(Fail)--[Connector]--/
             * [LwrEvt]--/                                   [Connector]--[EndOfFiber]
             * ............[LwrEvt]--HRD(OK)--[Connector]--\
             * .............[LwrEvt]--HRD(OK)--[Connector]--\
             *  
             *  In case A the result is good, but for case B this method returns NO. That means for this exemple, only 
             *  one HRD is connected on splitter S1. So the faefault is on the last port.
             *  
             * if method returns true, for CASE A, value can be False or True for case B, the bellwether plugged on the last
             * port success to reach the otdr and can its loss deviation is not overriden by the combination of other losses 
             * of others hrd. 
             * 
             * BeLL = No
             * 
             *  
             *            |------------ HRD1  (FAIL)
             *            |    
             *  ----------|----------- HRD2   
             *            |    
             *            |------------ HRD3            
             */

            if (splitter.ChildSplitter.Count == 0)
            {
                // Leaf splitter: true only when it has exactly one HRD and that HRD failed.
                if (splitter.ChildHrds.Count == 1 && splitter.ChildHrds[0].Hrd.HrdFaultStatus == MeasureState.Fail)
                {
                    return true;
                }
            }
            else
            {
                // Splitter with children: true when exactly one child splitter holds HRDs and none
                // of those HRDs passed.
                List<int> splitterWithHrdIdxList = new List<int>();
                for (int iSubSpl = 0;
                    iSubSpl < splitter.ChildSplitter.Count;
                    iSubSpl++)
                {
                    if (splitter.ChildSplitter[iSubSpl].ChildHrds.Count > 0)
                    {
                        splitterWithHrdIdxList.Add(iSubSpl);
                    }
                }

                if (splitterWithHrdIdxList.Count == 1 && EveryHrdOfSplitterAreFail(splitter.ChildSplitter[splitterWithHrdIdxList[0]]))
                {
                    /*  
                     *                            |---HRD1 (FAIL) 
                     *                            |
                     *  ---S1---HRD3 (FAIL)-------|---HRD2 (FAIL)     -> Yes
                     *                            |
                     *                           OTDR
                     *                            
                     *   
                     *                            |---HRD1 (FAIL) 
                     *                            |
                     *  -----S1-HRD3 (OK) -------|---HRD2 (OK)    
                     *                            |
                     *                           OTDR
                     *                            
                     *                            
                     *                            |---HRD1 (OK) 
                     *                            |
                     *  -----S1-HRD3 (OK) -------|---HRD2 (FAIL)     -> OK: Fail HRD is on the last port
                     *                            |
                     *                           OTDR
                     *                            
                     */

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false on the first HRD whose status is Pass. A status of None counts as failed,
        /// and an empty splitter returns true.
        /// </summary>
        private static bool EveryHrdOfSplitterAreFail(Splitter splitter)
        {
            foreach (LinkElement hrd in splitter.ChildHrds)
            {
                if (hrd.Hrd.HrdFaultStatus == MeasureState.Pass)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets LinkStartPosition from the first element flagged OtdrConnectorFail: its position,
        /// or the position of its last sub-element when it groups more than one, minus the first
        /// element's position. With no such element, it stays 0.0.
        /// </summary>
        private void FindLinkStartPosition()
        {
            this.LinkStartPosition = 0.0;
            foreach (BaseLinkElement element in this.Measure.LinkElements.GetLinkElementsEnumerator())
            {
                if ((element.Status & LinkElementStatus.OtdrConnectorFail) == LinkElementStatus.OtdrConnectorFail)
                {
                    double endPos = element.Position;
                    LinkElement le = element as LinkElement;

                    if (le != null && le.SubLinkElements.Count > 1)
                    {
                        endPos = le.SubLinkElements[le.SubLinkElements.Count - 1].Position; /* Using last sub link Element of OTDR element */
                    }

                    this.LinkStartPosition = endPos - this.Measure.LinkElements[0].Position;

                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first trace whose first acquisition matches traceRef's: same nominal pulse
        /// and wavelength, DeltaT within 5e-11, summed analog and APD gain within 0.1, equal number
        /// of averages, and a close enough RangeStart. Throws when none matches.
        /// </summary>
        public static SinglePulseTrace FindCorrespondingTrace(SinglePulseTraceCollection traceCollection, SinglePulseTrace traceRef)
        {
            foreach (SinglePulseTrace compareTrace in traceCollection)
            {
                // This trace can also be a 3db trace so take this into account.
                double currentDynRange = compareTrace.AcquisitionDatas[0].TypicalAnalogGain + compareTrace.AcquisitionDatas[0].TypicalApdGain;
                double refDynRange = traceRef.AcquisitionDatas[0].TypicalAnalogGain + traceRef.AcquisitionDatas[0].TypicalApdGain;

                // The RangeStart tolerance is the largest of 10 % of the reference start, 300e-9,
                // and three DeltaT. For a 1e-6 start and a DeltaT of 2.5e-9, it is 3e-7.
                if (Pulse.Equals((Pulse)compareTrace.AcquisitionDatas[0].NominalPulseWidth, (Pulse)traceRef.AcquisitionDatas[0].NominalPulseWidth) &&
                    Ralsanex.Otdr.Value.Wavelength.Equals((Ralsanex.Otdr.Value.Wavelength)compareTrace.AcquisitionDatas[0].NominalWavelength, (Ralsanex.Otdr.Value.Wavelength)traceRef.AcquisitionDatas[0].NominalWavelength) &&
                    Math.Abs(compareTrace.AcquisitionDatas[0].DeltaT - traceRef.AcquisitionDatas[0].DeltaT) < 5e-11 &&
                    Math.Abs(currentDynRange - refDynRange) < 0.1 &&
                    compareTrace.AcquisitionDatas[0].NumberOfAverages == traceRef.AcquisitionDatas[0].NumberOfAverages &&
                    Math.Abs(compareTrace.AcquisitionDatas[0].RangeStart - traceRef.AcquisitionDatas[0].RangeStart) < Math.Max(0.1 * traceRef.AcquisitionDatas[0].RangeStart, Math.Max(300e-9, 3.0 * traceRef.AcquisitionDatas[0].DeltaT)))
                {
                    return compareTrace;
                }
            }

            throw new Exception("No trace in the collection fill the matching criteria");
        }

        /// <summary>
        /// Returns a copy of the collection without the traces whose PulseSamplingDelay is
        /// positive, ordered by ascending RmsNoiseLinkLoss. That value is the SortedDictionary key,
        /// so two kept traces with the same RmsNoiseLinkLoss make Add throw.
        /// </summary>
        public static SinglePulseTraceCollection SelectAndSortTracesByDR(SinglePulseTraceCollection traces)
        {
            SinglePulseTraceCollection copyOfTrace = (SinglePulseTraceCollection)(traces.Clone());
            SortedDictionary<double, SinglePulseTrace> dictionaryWindowByDR = new SortedDictionary<double, SinglePulseTrace>();

            // Walking backwards lets RemoveAt drop a trace without shifting the ones still to be
            // visited.
            for (int itrace = copyOfTrace.Count - 1; itrace >= 0; itrace--)
            {
                SinglePulseTrace reference = copyOfTrace[itrace];
                double RmsNoiseLinkLoss = reference.AcquisitionDatas[0].RmsNoiseLinkLoss;

                if (reference.AcquisitionDatas[0].PulseSamplingDelay > 0)
                {
                    copyOfTrace.RemoveAt(itrace);
                    continue;
                }

                dictionaryWindowByDR.Add(RmsNoiseLinkLoss, reference);
            }

            // sort the new collection
            copyOfTrace.Clear();

            foreach (KeyValuePair<double, SinglePulseTrace> pair in dictionaryWindowByDR)
            {
                copyOfTrace.Add(pair.Value);
            }

            return copyOfTrace;
        }

        /// <summary>
        /// Runs the trace comparison over each pair of reference and measure traces. MeasureTraces,
        /// ReferenceTraces, both link element collections, LinkStartPosition and the tree must be
        /// ready. It resets RbsFaultList, sets the tree's LossToSearch (which rebuilds the
        /// threshold profile) and hands each pair to CompareFiberSections.
        /// </summary>
        private void RbsTraceCompare()
        {
            /* 0.25 dB is a good deviation for classic network because the patch cord has 0.5dB. For FTTUN
             * just use 0.2 dB because FTTUN patch cord has 0.2 dB. */
            if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) == OlmLineAnalysis.LineProperties.P2MP)
            {
                this.HighSNRMinimumThresholddB = 0.2;
            }
            else
            {
                this.HighSNRMinimumThresholddB = 0.25;
            }

            /* Set the LossToSearch value for threshold computing */
            if (this.Tree.FirstSplitter.HasFailHrd)
            {
                // LossToSearch is the smallest loss deviation among failing high-SNR HRDs. When
                // there is none, the smallest low-SNR deviation, capped at
                // maxLossOnFailedHrdWithLowSNR, is used instead. Without failing HRDs it is 0.0.
                if (double.IsNaN(this.Tree.FirstSplitter.LossDeviationOfFailHrdWithHighSNR.Mean))
                {
                    /* Known cases of Link on FTTUn is hrd failed with low SNR and on the second split
                     * there is one failed Hrd with high SNR (parasite N2).
                     * In that case the failed Hrd with low SNR are useful for splitter isolation -> then
                     * the max threshold is limited to 3dB
                     */
                    this.Tree.LossToSearch = Math.Min(this.Tree.FirstSplitter.LossDeviationOfHrdWithLowSNR.Min, maxLossOnFailedHrdWithLowSNR);
                }
                else
                {
                    this.Tree.LossToSearch = this.Tree.FirstSplitter.LossDeviationOfFailHrdWithHighSNR.Min;
                }
            }
            else
            {
                this.Tree.LossToSearch = 0.0;
            }

            this.RbsFaultList = new RbsFaultCollection();
            // The comparison starts at the link start; each later section resumes from where the
            // comparison last stopped.
            this.LastPositionTested = this.linkStartPosition;

            // The injection offset is measured once, from the first pair. After that,
            // CheckFiberSections only re-bases it after each detection.
            bool useReferenceToComputeOffSet = true;

            for (int traceIndex = 0; traceIndex < this.ReferenceTraces.Count; traceIndex++)
            {
                SinglePulseTrace reference = this.ReferenceTraces[traceIndex];
                SinglePulseTrace compTrace = this.MeasureTraces[traceIndex];

                if (useReferenceToComputeOffSet)
                {
                    double fibreCurveOnRef = this.MeasureFiberCurveLevelAtLinkStart(reference);
                    double fibreCurveOnMeas = this.MeasureFiberCurveLevelAtLinkStart(compTrace);
                    // Example: a reference level of 2.0 and a measure level of 1.0 give 5·log10(2)
                    // ≈ 1.505 dB. This is added to every later difference, so the two traces start
                    // level.
                    this.TraceInjectionAdjustment = 5.0 * Math.Log10(fibreCurveOnRef / fibreCurveOnMeas);

                    useReferenceToComputeOffSet = false;
                }

                // SummedSamples holds samples ahead of the raw samples; their count is the shift
                // between the two index spaces for this trace.
                this.SamplesToOutputConnector = reference.AcquisitionDatas[0].SummedSamples.Length - reference.RawSamples.Length;

                // NextPulse is NaN only for the last reference trace, which lets that trace accept
                // larger thresholds and makes it stop after one detection.
                if (traceIndex < this.ReferenceTraces.Count - 1)
                {
                    this.NextPulse = this.referenceTraces[traceIndex + 1].Pulse;
                }
                else
                {
                    this.NextPulse = double.NaN;
                }

                // The speckle factor depends on this trace's pulse, so it must be set before
                // CompareFiberSections computes noise.
                this.ComputeSpeckleFactor(reference.AcquisitionDatas[0]);

                // Detections are appended to RbsFaultList, and LastPositionTested moves forward,
                // across all traces.
                this.CompareFiberSections(reference, compTrace);
            }
        }

        /// <summary>
        /// Sends to CheckFiberSections each fiber section of the reference event table that is long
        /// enough and ends at or after LastPositionTested, starting at the CursorB index of the
        /// event just before it. A NaN result ends the scan of this trace.
        /// </summary>
        private void CompareFiberSections(SinglePulseTrace traceReference, SinglePulseTrace traceMeasure)
        {
            for (int eventIndex = 0; eventIndex < traceReference.EventTable.Count; eventIndex++)
            {
                FiberSection fiberSection = traceReference.EventTable[eventIndex] as FiberSection;

                if (fiberSection != null)
                {
                    // Minimum section length: ten PulseWidths divided by log10 of PulseWidth /
                    // 1e-9. When that ratio is 100, the divisor is 2 and the limit is five
                    // PulseWidths.
                    double minFiberSecTol = 10.0 * traceReference.PulseWidth / Math.Log10(traceReference.PulseWidth / 1e-9);

                    /* Look only at detected fiber sections in length dimension (not counting in length accumulation monitoring scope)
                     * and position (not already count in the position accumulation monitoring scope)*/
                    if (!(fiberSection.Length < minFiberSecTol) && !(fiberSection.CursorB < this.LastPositionTested))
                    {
                        // A fiber section is expected to follow a physical event in the event
                        // table; that event's CursorB is where the comparison begins.
                        PhysicalEvent precedentPhysEvent = (PhysicalEvent)traceReference.EventTable[eventIndex - 1];
                        double sampleIndexAcq = this.CheckFiberSections(precedentPhysEvent.CursorBIndex, fiberSection, traceReference, traceMeasure);
                        if (double.IsNaN(sampleIndexAcq))
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares a reference and a measure trace over one fiber section, one averaging window at
        /// a time, and records an RbsFault when the measure drops below the reference by more than
        /// the SNR-based threshold. Indices here are acquisition indices, that is, raw index plus
        /// samplesToOutputConnector. It returns the SNR reached when the window arrives at the
        /// section end, or NaN when the trace cannot be trusted further, which stops
        /// CompareFiberSections for this trace.
        /// </summary>
        private double CheckFiberSections(int traceCompareStartIdx, FiberSection fiberSection, SinglePulseTrace traceReference, SinglePulseTrace traceMeasure)
        {
            AcquisitionData acqDataRef = traceReference.AcquisitionDataAtInjection;
            AcquisitionData acqDataMeas = traceMeasure.AcquisitionDataAtInjection;

            // Number of samples from the comparison start to the section's CursorB, both included.
            int fiberEndAcqSampleIdx = fiberSection.CursorBIndex - traceCompareStartIdx + 1;
            /* The "i" sample idx is on the bfd so it must be shifted of the number of samples to the output connector */
            int i = traceCompareStartIdx + this.samplesToOutputConnector; /* idx at power injection */

            /* Check that we start not before the last pos tested */
            bool faultDetectedOnFirstSample = false;

            // When the last tested position lies before the section start, the first window begins
            // right at the start and is flagged as a first-sample window. Otherwise i advances
            // until it reaches the last tested position.
            if (this.LastPositionTested < traceReference.ConvertSampleIndexToPosition(i - this.SamplesToOutputConnector))
            {
                faultDetectedOnFirstSample = true;
            }
            else
            {
                while (this.LastPositionTested > traceReference.ConvertSampleIndexToPosition(i - this.SamplesToOutputConnector))
                {
                    i++;
                }
            }

            bool continueTrace = false;

            /* The end of the bfd is shifted to the same point */
            int endCurrPhysicalEventAcqDataSampleIndex = fiberSection.CursorBIndex + this.samplesToOutputConnector;
            // Threshold ceiling derived from the pulse: log10 of the pulse in ns, for example 2
            // for a 100 ns pulse.
            double targetSnr = this.ComputeSnrThresholdLimit(traceReference.Pulse);
            double endOfLossMonitottingPosition = double.PositiveInfinity;

            // Point-to-point lines stop at the end of loss monitoring plus tolerance; P2MP lines
            // stop at the farthest failing HRD of the first splitter.
            if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) != OlmLineAnalysis.LineProperties.P2MP)
            {
                endOfLossMonitottingPosition = this.endOfLossMonitoring + this.endOfLossMonitoringTolerance;
            }
            else
            {
                endOfLossMonitottingPosition = this.Tree.FartherHrdInFault;
            }

            do
            {
                double targetTraceCompareSnr = FaultAnalysis.targetTraceCompareSnr;

                // Stitched traces hold several acquisitions. Once sample i passes the used portion
                // of the current acquisition, the acquisition covering that sample is looked up;
                // if either trace has none, the comparison ends.
                if (i * acqDataRef.DeltaT + acqDataRef.RangeStart > acqDataRef.UsedPortionEnd)
                {
                    acqDataRef = traceReference.FindAcquisitionDataForSampleIndex(i - this.samplesToOutputConnector);
                }

                if (i * acqDataMeas.DeltaT + acqDataMeas.RangeStart > acqDataMeas.UsedPortionEnd)
                {
                    acqDataMeas = traceMeasure.FindAcquisitionDataForSampleIndex(i - this.samplesToOutputConnector);
                }

                if (acqDataRef == null || acqDataMeas == null)
                {
                    return double.NaN;
                }

                int nbPtsAvgOnRef = 0;

                // The window length is sized on the reference acquisition for a first-sample
                // window and on the measure acquisition otherwise. targetTraceCompareSnr comes
                // back as the SNR that length reaches.
                if (faultDetectedOnFirstSample)
                {
                    nbPtsAvgOnRef = this.ComputeRequiredAverageLength(traceReference, acqDataRef, i, ref targetTraceCompareSnr);
                }
                else
                {
                    nbPtsAvgOnRef = this.ComputeRequiredAverageLength(traceReference, acqDataMeas, i, ref targetTraceCompareSnr);
                }

                /* Avoid potential wrong detection in the x meter of fiber beyond the HRD at Zero tolerance,
                 * especially when the Hrd is Healthy but at the limit of the threshold. The fact that we cannot reach
                 * traceCompareSnr because of number of pulse limitation should lower threshold...
                 */
                if (nbPtsAvgOnRef == 0)
                {
                    return double.NaN;
                }

                int endSampleIdx = i + nbPtsAvgOnRef - 1;

                // If the window needs more samples than the section has, two outcomes follow. When
                // the window already passes the section end, the SNR is returned. Otherwise it is
                // clamped to the section end, the SNR target is reduced by the square root of the
                // shortfall, and this becomes the last pass. Example: 40 points for a 25-sample
                // section divide the target by sqrt(1.6) ≈ 1.265.
                if (nbPtsAvgOnRef > fiberEndAcqSampleIdx)
                {
                    if (endSampleIdx >= endCurrPhysicalEventAcqDataSampleIndex)
                    {
                        return targetTraceCompareSnr;
                    }

                    /* The averaging window is limited to the end of the fiber section */
                    endSampleIdx = endCurrPhysicalEventAcqDataSampleIndex;
                    targetTraceCompareSnr /= Math.Sqrt((double)nbPtsAvgOnRef / (double)fiberEndAcqSampleIdx);
                    continueTrace = true;
                }
                else if (endSampleIdx >= endCurrPhysicalEventAcqDataSampleIndex)
                {
                    // A window that reaches the section end ends this section normally.
                    return targetTraceCompareSnr;
                }

                /* Position at the end of the averaging window */
                double currentPhysEndFatPos = traceReference.ConvertSampleIndexToPosition(endSampleIdx - this.samplesToOutputConnector);

                /* Shoot false split detection on patch at end of fiber */
                if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) != OlmLineAnalysis.LineProperties.P2MP && currentPhysEndFatPos > endOfLossMonitottingPosition)
                {
                    // On a point-to-point line, a window that ends beyond the monitored end stops
                    // the comparison for this trace.
                    return double.NaN;
                }

                // SNR at the window end, in the same half-dB scale: a sample 10 times the noise,
                // averaged over 16 points, gives 5·log10(40) ≈ 8.0.
                double currentSnr = 5 * Math.Log10(acqDataMeas.SummedSamples[endSampleIdx] / this.ComputeLocateNoise(acqDataMeas, endSampleIdx) * Math.Sqrt(nbPtsAvgOnRef));

                // A NaN SNR on a non-final trace ends the trace. On the final trace the NaN falls
                // through, and since NaN < 3.0 is false, the comparison continues.
                if (double.IsNaN(currentSnr) && !double.IsNaN(this.NextPulse))
                {
                    /* Somehow we've hit the end of the trace, just leave it */
                    return double.NaN;
                }

                // Below 3.0 the comparison stops. The exception is a first-sample window when no
                // earlier first-sample detection has happened; that one window is still evaluated.
                if (currentSnr < 3.0)
                {
                    /* The SNR at the end of the averaging window is too low to trust the comparison */
                    if ((faultDetectedOnFirstSample && this.faultDetectedOnFirstSample) || !faultDetectedOnFirstSample)
                    {
                        return double.NaN;
                    }
                }

                // The linear SNRs at the window start, for both traces, drive the detection
                // threshold below.
                double refNoise = this.ComputeLocateNoise(acqDataRef, i);
                double measNoise = this.ComputeLocateNoise(acqDataMeas, i);
                double currentSnrMeas = acqDataMeas.SummedSamples[i] / measNoise * Math.Sqrt(nbPtsAvgOnRef);
                double currentSnrRef = acqDataRef.SummedSamples[i] / refNoise * Math.Sqrt(nbPtsAvgOnRef);
                // Both levels are window means scaled to a common gain, so acquisitions with
                // different averaging compare directly.
                double refLinearAvgCurveLevel = this.ComputeNormalizedLinearCurveLevel(acqDataRef, i, endSampleIdx);
                double measLinearAvgCurveLevel = this.ComputeNormalizedLinearCurveLevel(acqDataMeas, i, endSampleIdx);

                if (faultDetectedOnFirstSample)
                {
                    /* When difference between traces is first computed, the max of positive value is used.
                     * As the first sample of the summed samples could be very noisy, the noise level is used
                     * as floor value to avoid a corresponding loss max. This max loss value is usefull when
                     * the measure has high gain compared to reference and max(summedSamples) exceed the until-here
                     * linearAverageCurveLevel.
                     */
                    double traceAddedGain = 1d / (acqDataMeas.NumberOfAddedSamplesDecimation * acqDataMeas.NumberOfAverages) * acqDataMeas.NormalizationGainAppliedForStitch;
                    // Floors the measured level at twice the measured noise, scaled to the same
                    // gain, so a noisy first sample cannot pull the level toward zero.
                    measLinearAvgCurveLevel = Math.Max(measLinearAvgCurveLevel, 2.0 * measNoise * traceAddedGain);
                }

                // Negative when the measure lost level against the reference. Example: levels of
                // 0.5 and 1.0 with no adjustment give -1.505 dB, which triggers against a 0.3 dB
                // threshold.
                double difference = 5 * Math.Log10(measLinearAvgCurveLevel / refLinearAvgCurveLevel) + this.TraceInjectionAdjustment;

                double threshold = this.ComputeDbThresholdFromBothSnr(currentSnrRef, currentSnrMeas);

                // A threshold above the pulse ceiling is too uncertain. A non-final trace stops
                // here so a later trace can cover the rest, while the final trace caps the
                // threshold at 1.0 dB.
                if (threshold > targetSnr)
                {
                    if (!double.IsNaN(this.NextPulse))
                    {
                        /* Somehow we've hit the end of the trace, just leave it */
                        return double.NaN;
                    }
                    else
                    {
                        /* The start of the last event is not worthy of great uncertainty, leave it as a base event */
                        threshold = Math.Min(threshold, 1.0);
                    }
                }

                // The fault position defaults to the window end until an event or a link element
                // refines it.
                double tracePositionOfEvent = currentPhysEndFatPos;

                // Detection: locate the drop on the measure, build an RbsFault, then skip past the
                // event and re-base the offset.
                if (difference < -threshold)
                {
                    PhysicalEvent eventToCompareWithMeasureEvent = null;

                    // extending the RBS window one pulse wide before the I sample in that way to be sure to see possible reflectance event.
                    double previousSnapShotTrigOffset = 0.0;

                    // The first detection on a first-sample window widens the event search by two
                    // PulseWidths and records in the field that such a detection happened.
                    if (faultDetectedOnFirstSample)
                    {
                        previousSnapShotTrigOffset = 2.0 * traceMeasure.PulseWidth;  // Widen the window previously defined
                        faultDetectedOnFirstSample = false;
                        this.faultDetectedOnFirstSample = true;
                    }

                    // The position snaps to the CursorA of a measure event whose cursors contain
                    // the window end, but never to a point before LastPositionTested. With several
                    // matches, the last one in the list wins.
                    foreach (PhysicalEvent evt in traceMeasure.PhysicalEvents)
                    {
                        if (tracePositionOfEvent > evt.CursorA - previousSnapShotTrigOffset && tracePositionOfEvent < evt.CursorB + previousSnapShotTrigOffset)
                        {
                            eventToCompareWithMeasureEvent = evt;
                            tracePositionOfEvent = Math.Max(evt.CursorA, this.LastPositionTested);   // could we be before the last pos tested? Yes we could have the cursorB of the precedent event so put > control
                        }
                    }

                    // The search tolerance is at least three PulseWidths, or the distance from the
                    // window start to the candidate position if larger, and the search is centred
                    // halfway between them.
                    double eventPosition = traceReference.ConvertSampleIndexToPosition(i - this.samplesToOutputConnector);
                    double tolPos = Math.Max(traceMeasure.PulseWidth * 3.0, tracePositionOfEvent - eventPosition);
                    double halfPosOfEvent = (tracePositionOfEvent + eventPosition) / 2;
                    LinkElement eventToCompareWithLinkElement = null;
                    SubLinkElement subEventToCompareWithLinkElement = null;

                    // Match the event on the first splitter (which match the origin)
                    // or the event on the midlle of the fault (which match the HRD)
                    if (halfPosOfEvent < this.Tree.FirstSplitter.SplitterNode.Position + tolPos)
                    {
                        // Near or before the first splitter, the whole measure is searched, so a
                        // drop on the splitter itself can be matched. Any other result is replaced
                        // by a match in LinkElementCollectionMeasure.
                        MultiPulseEventMatching.FindMatchingEvent(this.Measure.LinkElements, halfPosOfEvent, tolPos, out eventToCompareWithLinkElement, out subEventToCompareWithLinkElement);
                    }

                    if (eventToCompareWithLinkElement == null || eventToCompareWithLinkElement.Position != this.Tree.FirstSplitter.SplitterNode.Position)
                    {
                        MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionMeasure, halfPosOfEvent, tolPos, out eventToCompareWithLinkElement, out subEventToCompareWithLinkElement);
                    }

                    if (eventToCompareWithLinkElement != null)
                    {
                        // A sub-element position is preferred, unless the match is the first
                        // splitter, which keeps its own position.
                        if (subEventToCompareWithLinkElement != null && eventToCompareWithLinkElement.Position != this.Tree.FirstSplitter.SplitterNode.Position)
                        {
                            tracePositionOfEvent = subEventToCompareWithLinkElement.Position;
                        }
                        else
                        {
                            tracePositionOfEvent = eventToCompareWithLinkElement.Position;
                        }
                    }

                    RbsFault detectionDetails = new RbsFault();
                    detectionDetails.Position = tracePositionOfEvent;
                    detectionDetails.TriggerDeltaDB = difference;
                    detectionDetails.TriggerThreshold = threshold;
                    detectionDetails.Pulse = traceMeasure.Pulse;
                    detectionDetails.PulseWidth = traceMeasure.PulseWidth;
                    detectionDetails.StartPosition = eventPosition;
                    detectionDetails.BeginFiberPosition = traceMeasure.ConvertSampleIndexToPosition(traceCompareStartIdx);
                    detectionDetails.EndFiberPosition = traceMeasure.ConvertSampleIndexToPosition(fiberSection.CursorBIndex);
                    // Pulse is written twice; this second assignment leaves the reference trace
                    // pulse on the fault.
                    detectionDetails.Pulse = traceReference.Pulse;
                    detectionDetails.NbPtsAvg = nbPtsAvgOnRef;
                    detectionDetails.Adjustment = this.TraceInjectionAdjustment;
                    detectionDetails.CurrSNR = currentSnrMeas;
                    detectionDetails.EndSNR = currentSnr;
                    detectionDetails.StopPosition = traceMeasure.ConvertSampleIndexToPosition(endSampleIdx - this.samplesToOutputConnector);

                    detectionDetails.DetectionTrace = (SinglePulseTrace)traceMeasure.Clone();
                    detectionDetails.DetectionTrace.Samples = null;
                    detectionDetails.DetectionTrace.RawSamples = null;
                    detectionDetails.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                    detectionDetails.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                    detectionDetails.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                    detectionDetails.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                    detectionDetails.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                    // Despite its name, this flag is true when a fault already exists at exactly
                    // this position; such a duplicate is neither added nor characterised.
                    bool newFaultPos = false;   // The rbs could trigs and wrong deviation could appear on the same location. In this case forget the deviation

                    foreach (RbsFault rbsFault in this.RbsFaultList)
                    {
                        if (rbsFault.Position == tracePositionOfEvent)
                        {
                            newFaultPos = true;
                        }
                    }

                    // Pulse length in samples, rounded; for example, 1e-7 s at a 2.5e-9 s period
                    // gives 40.
                    int pwSample = (int)((traceReference.Pulse / traceReference.SamplingPeriod) + 0.5);

                    // Resumes two pulse lengths after the window end, but not past the section
                    // end.
                    i = Math.Min((int)(endSampleIdx + Math.Floor(2.0 * pwSample)), endCurrPhysicalEventAcqDataSampleIndex);

                    if (!newFaultPos)
                    {
                        // ComputeFault receives i by reference and may move it to the end of the
                        // event.
                        this.RbsFaultList.Add(detectionDetails);
                        this.ComputeFault(detectionDetails, traceMeasure, traceReference, ref i);
                    }

                    // Records where the comparison resumes after the fault.
                    detectionDetails.ResetDeviationPosition = traceReference.ConvertSampleIndexToPosition(i - this.samplesToOutputConnector);

                    this.LastPositionTested = detectionDetails.ResetDeviationPosition;

                    // The window after the jump, clamped to the section end, is where the new
                    // offset is measured.
                    endSampleIdx = Math.Min(i + nbPtsAvgOnRef - 1, endCurrPhysicalEventAcqDataSampleIndex);
                    refLinearAvgCurveLevel = this.ComputeNormalizedLinearCurveLevel(acqDataRef, i, endSampleIdx);
                    measLinearAvgCurveLevel = this.ComputeNormalizedLinearCurveLevel(acqDataMeas, i, endSampleIdx);
                    // Re-bases the offset on the window after the fault, so the loss already found
                    // is not detected again on every following sample.
                    this.TraceInjectionAdjustment = 5.0 * Math.Log10(refLinearAvgCurveLevel / measLinearAvgCurveLevel);

                    // On the last trace, one detection ends the comparison.
                    if (double.IsNaN(this.NextPulse))
                    {
                        /* Somehow we've hit the end of the trace, just leave it */
                        return double.NaN;
                    }
                }
                else
                {
                    // No drop: the window end becomes the last tested position, and the window
                    // slides by one sample.
                    this.LastPositionTested = traceReference.ConvertSampleIndexToPosition(endSampleIdx - this.samplesToOutputConnector);

                    // The position counts as trusted only while the threshold is finer than the
                    // tree profile there and no RBS fault has been recorded.
                    if (threshold < this.Tree.GetThresholdAtPosition(this.LastPositionTested) && this.RbsFaultList.Count == 0)
                    {
                        this.LastTrustedPosition = this.LastPositionTested;
                    }

                    i++;
                }
            }
            while (continueTrace == false);

            return double.NaN;
        }

        /// <summary>
        /// Fills in the loss and reflectance deviations and the before and after RBS windows of a
        /// detected fault. When a measure link element lies within one PulseWidth of the fault, the
        /// values come from that element and its reference match; otherwise they are measured on
        /// the traces themselves. endOfEventAcqDataIndex is set to the acquisition index where the
        /// comparison should resume.
        /// </summary>
        private void ComputeFault(RbsFault fault, SinglePulseTrace traceMeasure, SinglePulseTrace traceReference, ref int endOfEventAcqDataIndex)
        {
            LinkElement matchingLinkElement;
            SubLinkElement matchingSubLinkElement;
            double tol = traceMeasure.PulseWidth;

            MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionMeasure, fault.Position, tol, out matchingLinkElement, out matchingSubLinkElement);

            if (matchingLinkElement != null)
            {
                /* It corresponds to a LinkElement, we must find out the corresponding
                 * one and estimate the Loss Deviation
                 */
                LinkElement refLinkElement;
                SubLinkElement refSubLinkElement;

                MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionReference, fault.Position, tol, out refLinkElement, out refSubLinkElement);

                // The loss deviation is measured minus reference HighestLoss, with each side
                // falling back to estimated values when NaN. On the reference, the fallback order
                // is multi-pulse data, then the event tag's estimate, then the plain event loss.
                if (refLinkElement != null)
                {
                    double measLoss = matchingLinkElement.HighestLoss;
                    double refLoss = refLinkElement.HighestLoss;

                    if (double.IsNaN(measLoss))
                    {
                        measLoss = matchingLinkElement.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                    }

                    if (double.IsNaN(refLoss))
                    {
                        if (refLinkElement.PhysicalEvents[0].MultiPulseData == null)
                        {
                            MultiPulseEventAttribute eventTag = (MultiPulseEventAttribute)refLinkElement.PhysicalEvents[0].PhysicalEvent.Tag;

                            if (eventTag == null)
                            {
                                refLoss = refLinkElement.PhysicalEvents[0].PhysicalEvent.Loss;
                            }
                            else
                            {
                                refLoss = eventTag.EstimatedLoss;
                            }
                        }
                        else
                        {
                            refLoss = refLinkElement.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                        }
                    }

                    fault.LossDeviation = measLoss - refLoss;
                    fault.ReflectanceDeviation = matchingLinkElement.HighestReflectance - refLinkElement.HighestReflectance;
                }
                else
                {
                    // An element unknown to the reference contributes its full loss and
                    // reflectance as the deviation.
                    fault.LossDeviation = matchingLinkElement.HighestLoss;

                    if (double.IsNaN(fault.LossDeviation))
                    {
                        fault.LossDeviation = matchingLinkElement.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                    }

                    fault.ReflectanceDeviation = matchingLinkElement.HighestReflectance;
                }

                // The threshold that triggered the detection is reused for both deviations.
                fault.LossThreshold = fault.TriggerThreshold;
                fault.ReflectanceThreshold = fault.TriggerThreshold;

                /* Search original position in measured fiber */
                double distMax = double.PositiveInfinity;
                PhysicalEvent retainedEvent = null;

                // The measure event nearest to the fault, within one PulseWidth, supplies the RBS
                // windows, as positions and raw sample indices. The before window runs from
                // SubCursorA to its position; the after window runs from CursorB to SubCursorB.
                foreach (PhysicalEvent eventMeas in traceMeasure.PhysicalEvents)
                {
                    double dist = Math.Abs(eventMeas.Position - fault.Position);

                    if (dist < traceMeasure.PulseWidth && dist < distMax)
                    {
                        retainedEvent = eventMeas;
                        distMax = dist;
                    }
                }

                if (retainedEvent != null)
                {
                    fault.RbsBeforePositionA = retainedEvent.SubCursorA;
                    fault.RbsBeforePositionB = retainedEvent.Position;
                    fault.RbsAfterPositionA = retainedEvent.CursorB;
                    fault.RbsAfterPositionB = retainedEvent.SubCursorB;
                    fault.RbsBeforePositionAidx = retainedEvent.SubCursorAIndex;
                    fault.RbsBeforePositionBidx = retainedEvent.CursorAIndex;
                    fault.RbsAfterPositionAidx = retainedEvent.CursorBIndex;
                    fault.RbsAfterPositionBidx = retainedEvent.SubCursorBIndex;
                }
                else
                {
                    /* Linkelement could be sampled but not splitted by the RBS. 
                     * Because of the Noise Floor, the LinkELement can be extrapolated before the RBS level reach an high SNR
                     * but after the beginning of sampling.
                     * 
                     * In that case, the FaultIsolation can not be done, but if there is a fault there is no 
                     * fiber section before the RBS (if fibersection is over the Noise Floor, the RBS is over and
                     * the linkelement will not be extrapolted.
                     */
                    fault.RbsBeforePositionA = matchingLinkElement.PhysicalEvents[0].PhysicalEvent.SubCursorA;
                    fault.RbsBeforePositionB = matchingLinkElement.Position;
                    fault.RbsAfterPositionA = matchingLinkElement.PhysicalEvents[0].PhysicalEvent.CursorB;
                    fault.RbsAfterPositionB = matchingLinkElement.PhysicalEvents[0].PhysicalEvent.SubCursorB;
                    fault.RbsBeforePositionAidx = traceMeasure.ConvertPositionToSampleIndex(fault.RbsBeforePositionA);
                    fault.RbsBeforePositionBidx = traceMeasure.ConvertPositionToSampleIndex(fault.RbsBeforePositionB);
                    fault.RbsAfterPositionAidx = traceMeasure.ConvertPositionToSampleIndex(fault.RbsAfterPositionA);
                    fault.RbsAfterPositionBidx = traceMeasure.ConvertPositionToSampleIndex(fault.RbsAfterPositionB);
                }

                // The comparison resumes at the start of the after window, converted back to an
                // acquisition index.
                endOfEventAcqDataIndex = fault.RbsAfterPositionAidx + this.SamplesToOutputConnector;
            }
            else
            {
                /* It does not correspond to any linkelement, Old vs New compare analysis */
                int sampleIdxAcqData = traceReference.ConvertPositionToSampleIndex(fault.Position) + this.SamplesToOutputConnector;
                AcquisitionData acqDataRef = traceReference.AcquisitionDataAtInjection;
                AcquisitionData acqDataMeas = traceMeasure.AcquisitionDataAtInjection;

                if (sampleIdxAcqData * acqDataRef.DeltaT + acqDataRef.RangeStart > acqDataRef.UsedPortionEnd)
                {
                    acqDataRef = traceReference.FindAcquisitionDataForSampleIndex(sampleIdxAcqData - this.samplesToOutputConnector);
                }

                if (sampleIdxAcqData * acqDataMeas.DeltaT + acqDataMeas.RangeStart > acqDataMeas.UsedPortionEnd)
                {
                    acqDataMeas = traceMeasure.FindAcquisitionDataForSampleIndex(sampleIdxAcqData - this.samplesToOutputConnector);
                }

                // Throws when either trace has no acquisition covering the fault.
                if (acqDataRef == null || acqDataMeas == null)
                {
                    throw new NullReferenceException("Impossible to find proper AcquisitionData while comparing traces.");
                }

                int sampleInSummSamplesFiberEnd = traceReference.ConvertPositionToSampleIndex(fault.BeginFiberPosition) + this.SamplesToOutputConnector;
                int sampleInSummSamplesFiber1End = traceReference.ConvertPositionToSampleIndex(fault.EndFiberPosition) + this.SamplesToOutputConnector;
                int pwSample = (int)((traceReference.Pulse / traceReference.SamplingPeriod) + 0.5);
                // The before window spans one pulse length ending at the fault. It does not start
                // before the fiber start, and it ends at least one sample after its start but not
                // past the fiber end.
                int startSampleIdx = Math.Max(sampleIdxAcqData - pwSample, sampleInSummSamplesFiberEnd);
                int endSampleIdx = Math.Min(Math.Max(sampleIdxAcqData, startSampleIdx + 1), sampleInSummSamplesFiber1End);
                double refLinAvgCurveLevelValueBeforeStartPosition = this.ComputeNormalizedLinearCurveLevel(acqDataRef, startSampleIdx, endSampleIdx);
                double measLinAvgCurveLevelValueBeforeStartPosition = this.ComputeNormalizedLinearCurveLevel(acqDataMeas, startSampleIdx, endSampleIdx);

                fault.RbsBeforePositionA = traceMeasure.ConvertSampleIndexToPosition(startSampleIdx - this.samplesToOutputConnector);
                fault.RbsBeforePositionAidx = startSampleIdx - this.samplesToOutputConnector;
                fault.RbsBeforePositionB = traceMeasure.ConvertSampleIndexToPosition(endSampleIdx - this.samplesToOutputConnector);
                fault.RbsBeforePositionBidx = endSampleIdx - this.samplesToOutputConnector;

                // Raw samples of both traces over the fiber span are copied, so the slope fits
                // below can use fiber-relative indices.
                int fiberLength = sampleInSummSamplesFiber1End - sampleInSummSamplesFiberEnd + 1;
                ushort[] refRawSamples = new ushort[fiberLength];
                ushort[] measRawSamples = new ushort[fiberLength];

                for (int idx = sampleInSummSamplesFiberEnd; idx <= sampleInSummSamplesFiber1End; idx++)
                {
                    refRawSamples[idx - sampleInSummSamplesFiberEnd] = traceReference.RawSamples[idx - this.samplesToOutputConnector];
                    measRawSamples[idx - sampleInSummSamplesFiberEnd] = traceMeasure.RawSamples[idx - this.samplesToOutputConnector];
                }

                /* __________________________________________________
                                Estimate Remaining Deviation
                   __________________________________________________  */
                Lsa lsa = new Lsa();
                int remainingDeviationLength = 0;

                // The event ends where the measured slope stops being more than ten times the
                // reference slope, after at least four consecutive steep windows. If that never
                // happens, endOfEventAcqDataIndex keeps the value passed in.
                for (int index = startSampleIdx; index < sampleInSummSamplesFiber1End; index++)
                {
                    int idxInFiber = index - sampleInSummSamplesFiberEnd;
                    // Each fit window is the shorter of three averaging lengths and three quarters
                    // of a pulse.
                    int rbsLenOnFiber = Math.Min(3 * fault.NbPtsAvg, (int)Math.Floor((double)pwSample * 3.0 / 4.0));
                    int endSampleFiberIdx = Math.Min(index + rbsLenOnFiber, sampleInSummSamplesFiber1End) - sampleInSummSamplesFiberEnd;
                    lsa.Fit(idxInFiber, endSampleFiberIdx, refRawSamples, traceReference.RawSamplesFactor);

                    // Only the spacing between the two converted positions is used; it turns the
                    // fitted slope per sample into a slope per unit of position.
                    double tmp = traceReference.ConvertSampleIndexToPosition(endSampleFiberIdx) - traceReference.ConvertSampleIndexToPosition(idxInFiber);
                    double refSlope = Math.Abs(lsa.Slope / (tmp / (endSampleFiberIdx - idxInFiber)));
                    lsa.Fit(idxInFiber, endSampleFiberIdx, measRawSamples, traceMeasure.RawSamplesFactor); /* Remember, lsa could return 1e10 as float max */
                    tmp = traceMeasure.ConvertSampleIndexToPosition(endSampleFiberIdx) - traceMeasure.ConvertSampleIndexToPosition(idxInFiber);
                    double measSlope = Math.Abs(lsa.Slope / (tmp / (endSampleFiberIdx - idxInFiber)));

                    // A measured slope more than ten times the reference slope marks the event as
                    // still in progress.
                    if (measSlope / refSlope > 10)
                    {
                        remainingDeviationLength++;
                    }
                    else
                    {
                        if (remainingDeviationLength >= 4)
                        {
                            endOfEventAcqDataIndex = endSampleFiberIdx + sampleInSummSamplesFiberEnd;
                            break;
                        }

                        remainingDeviationLength = 0;
                    }
                }

                double traceAddedGain = 1d / (acqDataMeas.NumberOfAddedSamplesDecimation * acqDataMeas.NumberOfAverages) * acqDataMeas.NormalizationGainAppliedForStitch;
                // Highest measured sample between the window start and the event end, scaled to
                // the same gain as the levels.
                double sampleMaximumValueDecim = Ralsanex.Otdr.SignalProcessing.DspTools.Max(acqDataMeas.SummedSamples, startSampleIdx, endOfEventAcqDataIndex) * traceAddedGain;

                // The reflectance deviation is that peak over the measured level before the event,
                // expressed with 10·log10.
                fault.ReflectanceDeviation = 10.0 * Math.Log10(sampleMaximumValueDecim / measLinAvgCurveLevelValueBeforeStartPosition);

                // The after window spans one pulse length from the event end, limited to the fiber
                // end.
                double refLinAvgCurveLevelValueAfterEndPosition = this.ComputeNormalizedLinearCurveLevel(acqDataRef, endOfEventAcqDataIndex, Math.Min(endOfEventAcqDataIndex + pwSample, sampleInSummSamplesFiber1End));
                double measLinAvgCurveLevelValueAfterEndPosition = this.ComputeNormalizedLinearCurveLevel(acqDataMeas, endOfEventAcqDataIndex, Math.Min(endOfEventAcqDataIndex + pwSample, sampleInSummSamplesFiber1End));
                // The loss deviation is the measure-to-reference offset before the event minus the
                // offset after it. Example: a ratio of 1.0 before and 0.5 after gives 0 - (-1.505)
                // = 1.505 dB.
                fault.LossDeviation = (5.0 * Math.Log10(measLinAvgCurveLevelValueBeforeStartPosition / refLinAvgCurveLevelValueBeforeStartPosition)) - (5.0 * Math.Log10(measLinAvgCurveLevelValueAfterEndPosition / refLinAvgCurveLevelValueAfterEndPosition));
                fault.RbsAfterPositionA = traceMeasure.ConvertSampleIndexToPosition(endOfEventAcqDataIndex - this.samplesToOutputConnector);
                fault.RbsAfterPositionAidx = endOfEventAcqDataIndex - this.samplesToOutputConnector;
                fault.RbsAfterPositionBidx = Math.Min(endOfEventAcqDataIndex + pwSample, sampleInSummSamplesFiber1End) - this.samplesToOutputConnector;
                fault.RbsAfterPositionB = traceMeasure.ConvertSampleIndexToPosition(fault.RbsAfterPositionBidx);
                fault.LossThreshold = fault.TriggerThreshold;
                fault.ReflectanceThreshold = fault.TriggerThreshold;
            }
        }

        private double MeasureInternalFiberCurveLevel(SinglePulseTrace trace)
        {
            AcquisitionData acqData = trace.AcquisitionDataAtInjection;
            int lowerLimit = 0;
            // Mean raw level from sample 0 up to the sample at the output connector distance,
            // divided by RawSamplesFactor. The distance comes from the acquisition's time to the
            // output connector, converted with the first fiber characteristics.
            double timeOfFlight = trace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(acqData.TimeToOutputConnector);
            int middle = trace.ConvertPositionToSampleIndex(timeOfFlight);
            double fiberCurveValue = (double)Ralsanex.Otdr.SignalProcessing.DspTools.Mean(trace.RawSamples, lowerLimit, middle) / trace.RawSamplesFactor;

            return fiberCurveValue;
        }

        /// <summary>
        /// Mean raw level over the 10 units of position after the CursorB of the event nearest to
        /// LinkStartPosition, chosen among the events whose cursors, widened by 2, contain that
        /// position. Without such an event, the window starts at sample 0.
        /// </summary>
        private double MeasureFiberCurveLevelAtLinkStart(SinglePulseTrace trace)
        {
            double reactDist = 2;   // not used but should be after OTDR connector, could simply use the cursorA of the physical event.
            int fibreSampleLimit = 0;
            double offset = double.PositiveInfinity;

            // Find the event on the reflectance link start position (don't forget this event could be extrapolated so there is not always a physical event at this position).
            foreach (Ralsanex.Otdr.PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                if (physicalEvent.CursorA - reactDist < this.LinkStartPosition && physicalEvent.CursorB + reactDist > this.LinkStartPosition)
                {
                    double dist = Math.Abs(physicalEvent.Position - this.LinkStartPosition);

                    if (dist < offset)
                    {
                        offset = dist;
                        fibreSampleLimit = physicalEvent.CursorBIndex;
                    }
                }
            }

            int startPositionTo10m = trace.ConvertPositionToSampleIndex(0.0);
            int endPositionTo10m = trace.ConvertPositionToSampleIndex(10.0);   // 10m after pull back position
            // The third Mean argument is an end index: the CursorB index plus the number of
            // samples covering 0 to 10.
            int windowLength = fibreSampleLimit + (endPositionTo10m - startPositionTo10m);

            double fiberCurveValue = (double)Ralsanex.Otdr.SignalProcessing.DspTools.Mean(trace.RawSamples, fibreSampleLimit, windowLength) / trace.RawSamplesFactor;

            return fiberCurveValue;
        }

        /// <summary>
        /// Returns log10 of the pulse in ns, scaled by 1.0: 1 for 10 ns, 2 for 100 ns and 3 for 1
        /// µs.
        /// </summary>
        private double ComputeSnrThresholdLimit(double pulse)
        {
            double maxThreshold = 1.0;   // 0.16dB is a starting point, loss acquisition is supposed to be at 0.2dB.
            return (maxThreshold * Math.Log10(pulse * 1e9));
        }

        /// <summary>
        /// Chooses how many samples to average at acqDataSampleIndex to reach the SNR passed in
        /// snr, and returns through snr the SNR that count reaches. It returns 0 when the window
        /// would reach more than halfway into the next pulse, which makes CheckFiberSections give
        /// up on the trace.
        /// </summary>
        private int ComputeRequiredAverageLength(SinglePulseTrace trace, AcquisitionData acqData, int acqDataSampleIndex, ref double snr)
        {
            // Upper bound on averaging: ten pulse widths times the number of phases, measured in
            // decimated clock periods.
            int nbAverageMaxOnAcqData = (int)((10.0 * acqData.NominalPulseWidth * acqData.NumberOfPhases) / (acqData.BaseClockPeriod * acqData.NumberOfAddedSamplesDecimation));
            double targetSnr = snr;

            // Single-sample SNR, floored at 1.0 so that weak or negative samples do not collapse
            // the estimate.
            snr = acqData.SummedSamples[acqDataSampleIndex] / acqData.UnfilteredRawDataRmsNoise;
            snr = Math.Max(snr, 1.0);

            int beginOfManipulationZoneOnTrace = (int)((acqData.NominalPulseWidth / (3.0 * acqData.DeltaT)) + 0.5);

            int beginSignalForAvg = (int)((trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(5.0) / acqData.DeltaT) + 0.5);
            int endsignalForAvg = (int)((trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(200.0) / acqData.DeltaT) + 0.5);
            int limitToAvg = Math.Max(beginOfManipulationZoneOnTrace, beginSignalForAvg);
            int endPulsezoneForAvg = Math.Min(nbAverageMaxOnAcqData, endsignalForAvg);

            // The starting count is 5, unless the larger of the manipulation zone and the 5-unit
            // offset is smaller.
            int numberOfAverages = Math.Min(5, limitToAvg);
            snr *= Math.Sqrt(numberOfAverages);

            // If the SNR is still short of the target, the count is scaled by the square of the
            // missing factor, with at least 2 and at most the pulse-zone limit. Example:
            // sample/noise of 4 and 5 points give 8.94; a target of 100 asks for 125 points, cut
            // to 80 if that is the limit, which reaches 8.94·sqrt(80) ≈ 80.
            if (snr < targetSnr)
            {
                double linearAttenuation = 1.0;
                numberOfAverages = (int)(Math.Pow(targetSnr / (linearAttenuation * snr), 2.0) + 0.5);
                numberOfAverages = Math.Max(2, numberOfAverages);
                numberOfAverages = Math.Min(endPulsezoneForAvg, numberOfAverages);
                snr = snr * Math.Sqrt(numberOfAverages) * linearAttenuation;
            }

            if (!double.IsNaN(this.nextPulse))
            {
                /* If half of the average point lands in the next event, then do not accept */
                int samplesInNextEvent = (int)((this.NextPulse / acqData.DeltaT) + 0.5);

                // Example: a next pulse of 1e-7 s at 2.5e-9 s spacing is 40 samples, so more than
                // 80 averages are refused.
                if (2 * samplesInNextEvent < numberOfAverages)
                {
                    /* Somehow we've hit the end of the trace, just leave it */
                    return 0;
                }
            }

            return numberOfAverages;
        }

        /// <summary>
        /// Sets linSpeckle from the acquisition's 10 ns speckle noise. It picks one of two fixed dB
        /// pairs depending on whether that noise is above 0.0501, and scales the first term by the
        /// square root of the pulse over 10 ns. Example: the lower pair with a 100 ns pulse gives
        /// 0.01859 / 3.162 + 0.00277 ≈ 0.00865.
        /// </summary>
        private void ComputeSpeckleFactor(AcquisitionData acqData)
        {
            this.linSpeckle = 0;

            // Get speckle factor
            double speckleFor10ns = acqData.SpeckleNoiseFor10nsPulse;
            double speckleForPW03 = 0;

            if (speckleFor10ns > 0.0501)
            {
                speckleFor10ns = 0.1;
                speckleForPW03 = 0.01;
            }
            else
            {
                speckleFor10ns = 0.04;
                speckleForPW03 = 0.006;
            }

            this.linSpeckle = Math.Pow(10, speckleFor10ns / 5) - 1;
            this.linSpeckle /= Math.Sqrt(acqData.NominalPulseWidth / 0.01e-6);
            this.linSpeckle += Math.Pow(10, speckleForPW03 / 5) - 1;
        }

        /// <summary>
        /// Noise used for SNR: the unfiltered RMS noise plus the sample level times linSpeckle, so
        /// the noise grows with the signal.
        /// </summary>
        private double ComputeLocateNoise(AcquisitionData acqData, int index)
        {
            double noiseAcqDataValue = acqData.UnfilteredRawDataRmsNoise;
            double speckleOffset = acqData.SummedSamples[index] * this.LinSpeckle;

            double sumAndSpeckleNoise = noiseAcqDataValue + speckleOffset;

            return sumAndSpeckleNoise;
        }

        /// <summary>
        /// Mean of SummedSamples over the window, or the single sample when start equals stop,
        /// times NormalizationGainAppliedForStitch / (decimation × averages). Example: a mean of
        /// 4000 with decimation 4, 1000 averages and gain 1 gives 1.0.
        /// </summary>
        private double ComputeNormalizedLinearCurveLevel(AcquisitionData acqData, int startIndex, int stopIndex)
        {
            double averageOfLevelInWindow;

            if (startIndex == stopIndex)
            {
                averageOfLevelInWindow = acqData.SummedSamples[startIndex];
            }
            else
            {
                averageOfLevelInWindow = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(acqData.SummedSamples, startIndex, stopIndex);
            }

            double traceAddedGain = 1d / (acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages) * acqData.NormalizationGainAppliedForStitch;

            return averageOfLevelInWindow * traceAddedGain;
        }

        /// <summary>
        /// Combines the two SNRs as a root sum of their 10/snr terms, converts the result with
        /// 5·log10, and never returns less than highSNRMinimumThresholddB. Example: two SNRs of 100
        /// give 0.1414 and 5·log10(1.1414) ≈ 0.29 dB; at 1000 each, the 0.03 dB result is raised to
        /// the floor.
        /// </summary>
        private double ComputeDbThresholdFromBothSnr(double snr1, double snr2)
        {
            double referencedB = 10.0;   // for 10dB target

            double combinedSnr = Math.Sqrt(Math.Pow(referencedB / snr1, 2.0) + Math.Pow(referencedB / snr2, 2.0));

            return Math.Max(5.0 * Math.Log10(combinedSnr + 1.0), this.highSNRMinimumThresholddB);
        }

        /// <summary>
        /// Rebuilds ReflectanceInFault in two passes. Measure reflective elements are first checked
        /// against the reference; then reference reflective elements not matched in the first pass
        /// are checked for having disappeared. The first pass fills the position list that the
        /// second pass reads, so the order matters.
        /// </summary>
        internal void SearchForReflectanceInfault()
        {
            this.ReflectanceInFault = new FaultCollection();
            List<double> listOfTestedReflectancePositionOnRef = new List<double>();

            foreach (LinkElement linkOnMeasure in this.LinkElementCollectionMeasure)
            {
                // Only elements whose type is exactly Reflectance are considered; grouped elements
                // are checked sub-element by sub-element.
                if (linkOnMeasure.Type == LinkElementType.Reflectance)
                {
                    if (linkOnMeasure.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement linkOnSubMeasure in linkOnMeasure.SubLinkElements)
                        {
                            this.CheckIfReflectanceIsInFault(linkOnSubMeasure, listOfTestedReflectancePositionOnRef);
                        }
                    }
                    else
                    {
                        this.CheckIfReflectanceIsInFault(linkOnMeasure, listOfTestedReflectancePositionOnRef);
                    }
                }
            }

            foreach (LinkElement linkOnRef in this.LinkElementCollectionReference)
            {
                if (linkOnRef.Type == LinkElementType.Reflectance)
                {
                    /* For P2MP, all deviation before the first splitter will be locate on loss and is not monitoring */
                    if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) == OlmLineAnalysis.LineProperties.P2MP)
                    {
                        // On P2MP lines, reference reflectances at or before the first splitter
                        // are not checked.
                        if (linkOnRef.Position <= this.tree.FirstSplitter.SplitterNode.Position)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        /* Default case test if link element is in between the monitoring portion */
                        if (linkOnRef.Position < this.endOfLossMonitoring - this.endOfLossMonitoringTolerance || linkOnRef.Position > this.endOfReflMonitoring + this.endOfReflMonitoringTolerance)
                        {
                            // Point-to-point lines check only the reference reflectances lying
                            // between the end of loss monitoring and the end of reflectance
                            // monitoring, tolerances included.
                            continue;
                        }
                    }

                    if (linkOnRef.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement linkOnSubRef in linkOnRef.SubLinkElements)
                        {
                            if (!this.ReflectanceAlreadyValidated(linkOnSubRef, listOfTestedReflectancePositionOnRef))
                            {
                                this.CheckIfReferenceReflectanceDisappeared(linkOnSubRef);
                            }
                        }
                    }
                    else
                    {
                        if (!this.ReflectanceAlreadyValidated(linkOnRef, listOfTestedReflectancePositionOnRef))
                        {
                            this.CheckIfReferenceReflectanceDisappeared(linkOnRef);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when CheckIfReflectanceIsInFault recorded a position within 0.001 of the element's
        /// position.
        /// </summary>
        private bool ReflectanceAlreadyValidated(BaseLinkElement item, List<double> listOfTestedReflectancePositionOnRef)
        {
            foreach (double pos in listOfTestedReflectancePositionOnRef)
            {
                if (Math.Abs(item.Position - pos) < 0.001)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Raises a new-event reflectance fault for a reference reflective element that has no
        /// measure element within twice its position tolerance. Elements at position 0.0 are
        /// ignored. The event tag must be a MultiPulseEventAttribute with a DetectionTrace.
        /// </summary>
        private void CheckIfReferenceReflectanceDisappeared(BaseLinkElement linkOnRefBase)
        {
            if (linkOnRefBase.Position == 0.0)
            {
                return;
            }

            LinkElement linkOnRef = new LinkElement(linkOnRefBase);
            PhysicalEvent physicalEvent = linkOnRef.PhysicalEvents[0].PhysicalEvent;
            double positionTolerance = linkOnRef.PhysicalEvents[0].PositionTolerance;
            MultiPulseEventAttribute evtAttribute = (MultiPulseEventAttribute)physicalEvent.Tag;

            SubLinkElement subLinkOnMeas = null;
            LinkElement linkOnMeas = null;

            MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionMeasure, linkOnRef.Position, 2 * positionTolerance, out linkOnMeas, out subLinkOnMeas);

            if (linkOnMeas == null)
            {
                Fault reflectanceInFault = new Fault(linkOnRef);
                reflectanceInFault.ReflectanceDeviation = linkOnRef.HighestReflectance;
                reflectanceInFault.ReflectanceThreshold = 0.0;
                reflectanceInFault.LossDeviation = linkOnRef.HighestLoss;
                reflectanceInFault.LossThreshold = 0.0;
                reflectanceInFault.NewEvent = true;

                reflectanceInFault.DetectionTrace = (SinglePulseTrace)evtAttribute.DetectionTrace.Clone();
                reflectanceInFault.DetectionTrace.Samples = null;
                reflectanceInFault.DetectionTrace.RawSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                this.ReflectanceInFault.Add(reflectanceInFault);
            }
        }

        /// <summary>
        /// Compares one measure reflective element with its reference match and adds a reflectance
        /// fault in these cases: the reflectance is new; the peak level moved by more than 2 dB
        /// after pulse correction; the positions disagree; or only the reference had a peak above
        /// the RBS.
        /// </summary>
        private void CheckIfReflectanceIsInFault(BaseLinkElement linkOnMeasureBase, List<double> positionListOnRef)
        {
            if (linkOnMeasureBase.Position == 0.0)
            {
                return;
            }

            LinkElement linkOnMeasure = new LinkElement(linkOnMeasureBase);
            PhysicalEvent physicalEvent = linkOnMeasure.PhysicalEvents[0].PhysicalEvent;
            double positionTolerance = linkOnMeasure.PhysicalEvents[0].PositionTolerance;
            MultiPulseEventAttribute evtAttribute = (MultiPulseEventAttribute)physicalEvent.Tag;

            // Elements beyond the end of reflectance monitoring are ignored.
            if (!(linkOnMeasure.Position - positionTolerance < this.endOfReflMonitoring + this.endOfReflMonitoringTolerance))
            {
                return;
            }

            SubLinkElement subLinkOnRef = null;
            LinkElement linkOnRef = null;

            MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionReference, linkOnMeasure.Position, 2 * positionTolerance, out linkOnRef, out subLinkOnRef);

            // No reference element within twice the tolerance: the fault is a new reflectance,
            // with its full value as the deviation and its estimated loss.
            if (linkOnRef == null)
            {
                /* Must be a reflectance event greater than ref */
                Fault reflectanceInFault = new Fault(linkOnMeasure);
                reflectanceInFault.ReflectanceDeviation = linkOnMeasure.HighestReflectance;
                reflectanceInFault.ReflectanceThreshold = 0.0;
                reflectanceInFault.LossDeviation = linkOnMeasure.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                reflectanceInFault.LossThreshold = 0.0;
                reflectanceInFault.NewEvent = true;

                reflectanceInFault.DetectionTrace = (SinglePulseTrace)evtAttribute.DetectionTrace.Clone();
                reflectanceInFault.DetectionTrace.Samples = null;
                reflectanceInFault.DetectionTrace.RawSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                this.ReflectanceInFault.Add(reflectanceInFault);

                return;
            }

            double measRefPosition = linkOnMeasure.Position;
            double refMeasPosition = linkOnRef.Position;
            double positionTol;

            PhysicalEvent refEvent = null;

            // A matched sub-element gives a more precise reference event, position and tolerance
            // than its parent.
            if (subLinkOnRef != null)
            {
                refEvent = subLinkOnRef.PhysicalEvents[0].PhysicalEvent;
                refMeasPosition = subLinkOnRef.Position;
                positionTol = subLinkOnRef.PhysicalEvents[0].PositionTolerance;
            }
            else
            {
                refEvent = linkOnRef.PhysicalEvents[0].PhysicalEvent;
                positionTol = linkOnRef.PhysicalEvents[0].PositionTolerance;
            }

            // Without a reflectance on both sides, nothing is compared and the reference position
            // is not recorded, so the second pass may still report it.
            if (double.IsNaN(refEvent.Reflectance) || double.IsNaN(physicalEvent.Reflectance))
            {
                return;
            }

            // The position is recorded before the P2MP filter below, so reference reflectances
            // before the first splitter are not reported as disappeared either.
            positionListOnRef.Add(refMeasPosition);

            MultiPulseEventAttribute evtRefAttribute = (MultiPulseEventAttribute)refEvent.Tag;

            /* P2MP: all deviation before the first splitter will be locate on loss */
            if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) != OlmLineAnalysis.LineProperties.P2MP || !(physicalEvent.Position <= this.Tree.FirstSplitter.SplitterNode.Position))
            {
                // Measured peak above the RBS: the unattenuated levels are compared relative to
                // the expected injection, using the reference peak when it is known and the
                // reference's estimated curve level otherwise.
                if (physicalEvent.PeakReflectionToRbs > 2.0)
                {
                    /* Found a peak reflectance that exceeds noise floor estimation*/
                    /* 4 pw events are judged 0dB Deviation anyway
                     * However 4pw1 might be measured at 52.9dB instead of 53 -> it is a fault */
                    double unattPowerLevelMeas = evtAttribute.DetectionTrace.ExpectedInjection - evtAttribute.PeakPower;
                    double unattPowerLevelRef = evtRefAttribute.DetectionTrace.ExpectedInjection - evtRefAttribute.EstimatedCurveLevel;

                    /* The peak level is convenient for section reference but the signal is not correct.
                     * Here, we compare Est SigLvl vs Est SigLvl but not accessible outside the loop.
                     */
                    double unattPowerLevelMeas2 = evtAttribute.PeakTrace.Pulse;
                    double unattPowerLevelRef2 = evtRefAttribute.PeakTrace.Pulse;
                    // Pulse correction from the two peak traces' pulses, as in
                    // CompareReflectancePeaks.
                    double pulseRatioxdB = 5 * Math.Log10(unattPowerLevelMeas2 / unattPowerLevelRef2);

                    if (double.IsNaN(evtRefAttribute.PeakPower) == false)
                    {
                        unattPowerLevelRef = evtRefAttribute.DetectionTrace.ExpectedInjection - evtRefAttribute.PeakPower;
                    }

                    // A fault is raised when the corrected level difference exceeds 2 dB or the
                    // positions differ by more than both tolerances combined. Example: 40 measured
                    // and 37.5 reference with no pulse correction differ by 2.5, so a fault is
                    // raised with deviation 2 × 2.5 = 5.
                    if (Math.Abs(unattPowerLevelMeas - unattPowerLevelRef - pulseRatioxdB) > 2.0 || Math.Abs(physicalEvent.Position - refEvent.Position) > positionTolerance + positionTol)
                    {
                        /* Find the corresponding event on the OLM global measure to have better position and fault isolation
                         * This is only required on link near the splitter due to wrong detection probability.
                         * i.e.a short event near the splitter may be detected on a trace started after the splitter.
                         * As the trace position remains relative to the end of the bfd, the changes in indexing has to be taken care of.
                         * Then the position of the event on the trace can be matched on another outside the trace (before the splitter)
                         */
                        double finalPosition = measRefPosition;

                        // Don't compute for all faults, the corresponding value must be below the first Split 1continue to search blindly in other cases
                        if (measRefPosition < this.Tree.FirstSplitter.SplitterNode.Position + 10.0)
                        {
                            // Within 10 of the first splitter, the position is re-matched on the
                            // whole measure. linkOnRef is reused to hold this result, and it is
                            // the element whose loss is read below.
                            subLinkOnRef = null;
                            linkOnRef = null;
                            MultiPulseEventMatching.FindMatchingEvent(this.Measure.LinkElements, linkOnMeasure.Position, 2 * positionTolerance, out linkOnRef, out subLinkOnRef);

                            if (linkOnRef != null)
                            {
                                finalPosition = linkOnRef.Position;

                                if (subLinkOnRef != null)
                                {
                                    finalPosition = subLinkOnRef.Position;
                                }
                            }
                        }

                        /* Set the position of the link element on the measure position
                         * in order to display link Element on the measure close to the the fault */
                        LinkElement clone = (LinkElement)linkOnMeasure.Clone();

                        // The reported element is a clone, moved to the refined position only when
                        // that position is within tolerance of the measured one.
                        if (Math.Abs(linkOnMeasure.Position - finalPosition) < positionTolerance)
                        {
                            clone.Position = finalPosition;
                        }

                        Fault reflectanceInFault = new Fault(clone);
                        reflectanceInFault.ReflectanceDeviation = Math.Abs((unattPowerLevelRef + pulseRatioxdB) - unattPowerLevelMeas) * 2.0;
                        reflectanceInFault.ReflectanceThreshold = reflectanceDeviationTolerance;

                        double loss;
                        if (linkOnRef.PhysicalEvents[0].MultiPulseData == null)
                        {
                            MultiPulseEventAttribute eventTag = (MultiPulseEventAttribute)linkOnRef.PhysicalEvents[0].PhysicalEvent.Tag;

                            if (eventTag == null)
                            {
                                loss = linkOnRef.PhysicalEvents[0].PhysicalEvent.Loss;
                            }
                            else
                            {
                                loss = eventTag.EstimatedLoss;
                            }
                        }
                        else
                        {
                            loss = linkOnRef.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                        }

                        reflectanceInFault.LossDeviation = linkOnMeasure.PhysicalEvents[0].MultiPulseData.EstimatedLoss - loss;

                        // InNoise marks a loss that could not be measured directly.
                        if (double.IsNaN(linkOnMeasure.HighestLoss) || (linkOnMeasure.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                        {
                            /* Means that eveb by interpolation we in deep noise floor */
                            reflectanceInFault.InNoise = true;
                        }

                        reflectanceInFault.LossThreshold = 0.0;

                        /* Add a snapshot */
                        reflectanceInFault.DetectionTrace = (SinglePulseTrace)evtAttribute.DetectionTrace.Clone();
                        reflectanceInFault.DetectionTrace.Samples = null;
                        reflectanceInFault.DetectionTrace.RawSamples = null;
                        reflectanceInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                        reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                        reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                        reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                        reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                        this.ReflectanceInFault.Add(reflectanceInFault);
                    }
                }
                else if (refEvent.PeakReflectionToRbs > 2.0)
                {
                    /* This corresponds to an unexpected reflectance thats suddenly appear on measure */
                    double finalPosition = measRefPosition;

                    // Don't compute for all faults, the corresponding value must be below the first Split 1
                    if (linkOnRef.Position < this.Tree.FirstSplitter.SplitterNode.Position + 10.0)
                    {
                        subLinkOnRef = null;
                        linkOnRef = null;
                        MultiPulseEventMatching.FindMatchingEvent(this.Measure.LinkElements, linkOnMeasure.Position, 2 * positionTolerance, out linkOnRef, out subLinkOnRef);

                        if (linkOnRef != null)
                        {
                            finalPosition = linkOnRef.Position;

                            if (subLinkOnRef != null)
                            {
                                finalPosition = subLinkOnRef.Position;
                            }
                        }
                    }

                    /* Set the position of the link element on the measure position
                     * in order to display link Element on the measure close to the the fault */
                    LinkElement clone = (LinkElement)linkOnMeasure.Clone();

                    if (Math.Abs(linkOnMeasure.Position - finalPosition) < positionTolerance)
                    {
                        clone.Position = finalPosition;
                    }

                    // Measured peak not above the RBS while the reference's was: the deviation is
                    // twice the reference peak-to-RBS ratio, with no threshold.
                    Fault reflectanceInFault = new Fault(clone);
                    reflectanceInFault.ReflectanceDeviation = refEvent.PeakReflectionToRbs * 2.0;
                    reflectanceInFault.ReflectanceThreshold = 0.0;

                    double loss;
                    if (linkOnRef.PhysicalEvents[0].MultiPulseData == null)
                    {
                        MultiPulseEventAttribute eventTag = (MultiPulseEventAttribute)linkOnRef.PhysicalEvents[0].PhysicalEvent.Tag;

                        if (eventTag == null)
                        {
                            loss = linkOnRef.PhysicalEvents[0].PhysicalEvent.Loss;
                        }
                        else
                        {
                            loss = eventTag.EstimatedLoss;
                        }
                    }
                    else
                    {
                        loss = linkOnRef.PhysicalEvents[0].MultiPulseData.EstimatedLoss;
                    }

                    reflectanceInFault.LossDeviation = linkOnMeasure.PhysicalEvents[0].MultiPulseData.EstimatedLoss - loss;

                    reflectanceInFault.LossThreshold = 0.0;

                    /* Add a snapshot */
                    reflectanceInFault.DetectionTrace = (SinglePulseTrace)evtAttribute.DetectionTrace.Clone();
                    reflectanceInFault.DetectionTrace.Samples = null;
                    reflectanceInFault.DetectionTrace.RawSamples = null;
                    reflectanceInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                    reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                    reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                    reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                    reflectanceInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                    this.ReflectanceInFault.Add(reflectanceInFault);
                }
            }
        }

        /// <summary>
        /// Rebuilds LossInFault by checking every element of LinkElementCollectionMeasure.
        /// </summary>
        internal void SearchForLossDeviationOnLinkElement()
        {
            this.LossInFault = new FaultCollection();

            foreach (LinkElement linkOnMeasure in this.LinkElementCollectionMeasure)
            {
                this.CheckLinkElementLoss(linkOnMeasure);
            }
        }

        /// <summary>
        /// Adds a loss fault for a measure element that is new, or whose loss differs from its
        /// reference match by more than lossDeviationTolerance. Elements beyond the end of loss
        /// monitoring, connectors, and events without an estimated loss are skipped.
        /// </summary>
        private void CheckLinkElementLoss(LinkElement linkOnMeasure)
        {
            double positionTolerance = linkOnMeasure.PhysicalEvents[0].PositionTolerance;

            if (!(linkOnMeasure.Position - positionTolerance < this.endOfLossMonitoring + this.endOfLossMonitoringTolerance))
            {
                return;
            }

            if ((linkOnMeasure.Type & LinkElementType.Connector) == LinkElementType.Connector)
            {
                return;
            }

            PhysicalEvent physicalEvent = linkOnMeasure.PhysicalEvents[0].PhysicalEvent;
            MultiPulseEventAttribute evtAttribute = (MultiPulseEventAttribute)physicalEvent.Tag;

            if (double.IsNaN(evtAttribute.EstimatedLoss))
            {
                return;
            }

            /* Get associated linkelement event on reference within 2 tolerance intervals */
            SubLinkElement subLinkOnRef = null;
            LinkElement linkOnRef = null;

            MultiPulseEventMatching.FindMatchingEvent(this.LinkElementCollectionReference, linkOnMeasure.Position, 2 * positionTolerance, out linkOnRef, out subLinkOnRef);

            // No reference match within twice the tolerance: the full estimated loss becomes the
            // deviation of a new event.
            if (linkOnRef == null)
            {
                /* Must be a loss event greater than ref */
                Fault lossInFault = new Fault(linkOnMeasure);
                lossInFault.LossDeviation = evtAttribute.EstimatedLoss;
                lossInFault.LossThreshold = 0.0;
                lossInFault.NewEvent = true;
                lossInFault.ReflectanceDeviation = linkOnMeasure.HighestReflectance;
                lossInFault.ReflectanceThreshold = 0.0;

                lossInFault.DetectionTrace = (SinglePulseTrace)evtAttribute.DetectionTrace.Clone();
                lossInFault.DetectionTrace.Samples = null;
                lossInFault.DetectionTrace.RawSamples = null;
                lossInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                lossInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                lossInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                lossInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                lossInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                this.LossInFault.Add(lossInFault);

                return;
            }

            // An index stays 0 when its element is not found by identity in its collection.
            int indexLinkOnRefInCollection = 0;
            int indexLinkOnMeasInCollection = 0;
            for (int i = 0; i < this.LinkElementCollectionReference.Count; i++)
            {
                if (this.LinkElementCollectionReference[i] == linkOnRef)
                {
                    indexLinkOnRefInCollection = i;
                    break;
                }
            }

            for (int i = 0; i < this.LinkElementCollectionMeasure.Count; i++)
            {
                if (this.LinkElementCollectionMeasure[i] == linkOnMeasure)
                {
                    indexLinkOnMeasInCollection = i;
                    break;
                }
            }

            // Clones are grouped, so the collections themselves are not changed.
            LinkElement newLinkOnRef = (LinkElement)linkOnRef.Clone();
            LinkElement newLinkOnMeasure = (LinkElement)linkOnMeasure.Clone();
            this.GroupElementsToCompareLoss(indexLinkOnRefInCollection, indexLinkOnMeasInCollection, newLinkOnRef, newLinkOnMeasure, evtAttribute.PulseResolution);
            this.GroupElementsToCompareLoss(indexLinkOnRefInCollection, indexLinkOnMeasInCollection, newLinkOnRef, newLinkOnMeasure, evtAttribute.PulseResolution);

            PhysicalEvent physicalEventOnRef = newLinkOnRef.PhysicalEvents[0].PhysicalEvent;
            PhysicalEvent physicalEventOnMeasure = newLinkOnMeasure.PhysicalEvents[0].PhysicalEvent;

            // Only events at or before the first splitter are judged here; with the point-to-point
            // placeholder at infinity, that is every event.
            if (linkOnMeasure.PhysicalEvents[0].PhysicalEvent.Position <= this.Tree.FirstSplitter.SplitterNode.Position)
            {
                // A loss that is lost in the noise on the measure but present on the reference
                // also counts as a fault.
                if ((double.IsNaN(physicalEventOnMeasure.Loss) && !double.IsNaN(physicalEventOnRef.Loss)) || Math.Abs(physicalEventOnMeasure.Loss - physicalEventOnRef.Loss) > lossDeviationTolerance)
                {
                    /* Find the corresponding event on the OLM global measure to have better position and fault isolation
                     * This is only required on link near the splitter due to wrong detection probability.
                     * i.e.a short event near the splitter may be detected on a trace started after the splitter.
                     * As the trace position remains relative to the end of the bfd, the changes in indexing has to be taken care of.
                     * Then the position of the event on the trace can be matched on another outside the trace (before the splitter)
                     */
                    double finalPosition = linkOnMeasure.Position;

                    // Don't compute for all faults, the corresponding value must be below the first Split 1
                    if (linkOnMeasure.Position < this.Tree.FirstSplitter.SplitterNode.Position + 10.0)
                    {
                        subLinkOnRef = null;
                        linkOnRef = null;
                        MultiPulseEventMatching.FindMatchingEvent(this.Measure.LinkElements, linkOnMeasure.Position, 2 * positionTolerance, out linkOnRef, out subLinkOnRef);

                        if (linkOnRef != null)
                        {
                            finalPosition = linkOnRef.Position;

                            if (subLinkOnRef != null)
                            {
                                finalPosition = subLinkOnRef.Position;
                            }
                        }
                    }

                    /* Set the position of the link element on the measure position
                     * in order to display link Element on the measure close to the the fault */
                    LinkElement clone = (LinkElement)linkOnMeasure.Clone();

                    if (Math.Abs(linkOnMeasure.Position - finalPosition) < positionTolerance)
                    {
                        clone.Position = finalPosition;
                    }

                    Fault lossInFault = new Fault(clone);
                    MultiPulseEventAttribute physicalEventOnMeasureAttribute = (MultiPulseEventAttribute)physicalEventOnMeasure.Tag;

                    // In the noise case, the deviation is the estimated loss minus the reference
                    // loss, never below 0, with a threshold of 0. Otherwise it is the measured
                    // difference, with a threshold of 1.0.
                    if (double.IsNaN(physicalEventOnMeasure.Loss) && !double.IsNaN(physicalEventOnRef.Loss))
                    {
                        lossInFault.LossDeviation = Math.Max(physicalEventOnMeasureAttribute.EstimatedLoss - physicalEventOnRef.Loss, 0);
                        lossInFault.LossThreshold = 0;
                        lossInFault.InNoise = true;
                    }
                    else
                    {
                        lossInFault.LossDeviation = physicalEventOnMeasure.Loss - physicalEventOnRef.Loss;
                        lossInFault.LossThreshold = 1.0;
                    }

                    /* Device deviation in noise*/
                    if ((physicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                    {
                        lossInFault.InNoise = true;
                    }

                    // The reflectance deviation uses the measure's highest reflectance and the
                    // grouped reference event's reflectance.
                    lossInFault.ReflectanceDeviation = linkOnMeasure.HighestReflectance - physicalEventOnRef.Reflectance;
                    lossInFault.ReflectanceThreshold = 0.0;

                    /* Add snapshot */
                    lossInFault.DetectionTrace = (SinglePulseTrace)physicalEventOnMeasureAttribute.DetectionTrace.Clone();
                    lossInFault.DetectionTrace.Samples = null;
                    lossInFault.DetectionTrace.RawSamples = null;
                    lossInFault.DetectionTrace.AcquisitionDatas[0].RawSummedSamples = null;
                    lossInFault.DetectionTrace.AcquisitionDatas[0].SummedSamples = null;
                    lossInFault.DetectionTrace.AcquisitionDatas[0].SummedOffsetSamples = null;
                    lossInFault.DetectionTrace.AcquisitionDatas[0].SummedAdditionalSamples = null;
                    lossInFault.DetectionTrace.AcquisitionDatas[0].SummedInternalSamples = null;

                    this.LossInFault.Add(lossInFault);
                }
            }
        }

        /// <summary>
        /// When the measure and reference events differ in length by more than ten pulse
        /// resolutions, the shorter one is grouped with the elements that follow it in its own
        /// collection, until their position passes the longer event's CursorB. Example: lengths of
        /// 5 and 120 with a resolution of 2 differ by 115 &gt; 20, so the shorter side absorbs its
        /// neighbours.
        /// </summary>
        private void GroupElementsToCompareLoss(int idxOnRef, int idxOnMeas, LinkElement elementOnRefToValidate, LinkElement elementOnMeasToValidate, double pulseResolution)
        {
            int idxOnRef1 = idxOnRef;
            int idxOnMeas1 = idxOnMeas;

            /* If the event lengths differ by more than ten pulse resolutions, group events
             * to avoid deviation issue if one of the fibersection events is failing.
             * Add the next events in the group of the shorter element, up to the end of the longer one.
             */
            if (Math.Abs(elementOnMeasToValidate.PhysicalEvents[0].PhysicalEvent.Length - elementOnRefToValidate.PhysicalEvents[0].PhysicalEvent.Length) > pulseResolution * 10.0)
            {
                LinkElement element1;
                LinkElement element2;
                int idxOtherElem;
                LinkElementCollection otherElemColl;

                if (elementOnMeasToValidate.PhysicalEvents[0].PhysicalEvent.Length > elementOnRefToValidate.PhysicalEvents[0].PhysicalEvent.Length)
                {
                    element1 = elementOnRefToValidate;
                    element2 = elementOnMeasToValidate;
                    idxOtherElem = idxOnRef1;
                    otherElemColl = this.linkElementCollectionReference;
                }
                else
                {
                    element1 = elementOnMeasToValidate;
                    element2 = elementOnRefToValidate;
                    idxOtherElem = idxOnMeas1;
                    otherElemColl = this.linkElementCollectionMeasure;
                }

                /* Avoid error message on next GroupElementManager.UpdateGroupMeasurement() if there is no group :
                 * UpdateGroupMeasurement can not compute next element is there is no first element group collection instance !
                 *
                 * This fix (double compare loop issue) the mantis 13031 :
                 *    Initial measure :  [LwrEvt] [Connector]  [Loss 1.90D4B] [Connector]  [Fiber]  [Loss(Slightly Failed) 0.55dB] [Fiber 640m] [Reflection -48dB 20ns] [Connector]  [ENDOFFIBER]
                 *  Resulting measure :  [LwrEvt] [Connector]  [Loss 1.90dB] [Connector]  [Fiber]   [Loss(Slightly Failed) 0.55dB]  [Fiber 640m]            [Connector]           [ENDOFFIBER]           
                 */
                if (element1.SubLinkElements.Count == 0)
                {
                    // The shorter element first gets a copy of itself as a sub-element, so the
                    // group includes its own event.
                    element1.SubLinkElements.Add(new SubLinkElement((BaseLinkElement)element1.Clone()));
                }

                for (idxOtherElem = idxOtherElem + 1; idxOtherElem < otherElemColl.Count; idxOtherElem++)
                {
                    if (otherElemColl[idxOtherElem].Position > element2.PhysicalEvents[0].PhysicalEvent.CursorB)
                    {
                        break;
                    }

                    if (otherElemColl[idxOtherElem].SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement otherSubElemC in otherElemColl[idxOtherElem].SubLinkElements)
                        {
                            element1.SubLinkElements.Add((SubLinkElement)otherSubElemC.Clone());
                        }
                    }
                    else
                    {
                        element1.SubLinkElements.Add(new SubLinkElement((BaseLinkElement)otherElemColl[idxOtherElem].Clone()));
                    }

                    // The group measurement is refreshed after each added element.
                    GroupElementManager.UpdateGroupMeasurement(element1);
                }
            }
        }

        /// <summary>
        /// Narrows the candidate faults down to one OpticalFault. Point-to-point lines search the
        /// whole line; P2MP lines choose the span from the first splitter's isolation and the
        /// positions of failing HRDs and child splitters. IsolateFault and the three candidate
        /// searches must have run first.
        /// </summary>
        private void FindMainOpticalFault()
        {
            if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) != OlmLineAnalysis.LineProperties.P2MP)
            {
                // Setting LossToSearch to 0 rebuilds the threshold profile before the search reads
                // it.
                this.Tree.LossToSearch = 0;
                this.FindFaultOnLinkPortion(0, this.Tree.GetFartherPosition(), OpticalFaultIsolation.Undetermined, true);
            }
            else
            {
                if (this.Tree.FirstSplitter.HasFailHrd)
                {
                    /* HRD Fail on the first splitter case :*/

                    if (this.Tree.FirstSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsBefore)
                    {
                        /* Fault on the first level of splitter */
                        double minPosition = 0.0;

                        /* Limit the search to the first splitter */
                        double maxPosition = this.Tree.FirstSplitter.SplitterNode.Position;

                        // Fault before the first splitter: the search runs from 0 to the splitter.
                        this.FindFaultOnLinkPortion(minPosition, maxPosition, OpticalFaultIsolation.BeforeFirstSplit, true);

                        return;
                    }
                    else
                    {
                        // Without child splitters, the span runs between the first failing HRD and
                        // either the splitter or, for LowSnr, the last trusted position.
                        if (this.Tree.FirstSplitter.ChildSplitter.Count == 0)
                        {
                            #region Simple HRD (no dongle or cascaded splitters)

                            double positionA = this.Tree.FirstSplitter.FirstHrdInFaultPosition;
                            double positionB;
                            OpticalFaultIsolation opticalIsolation;

                            if (this.Tree.FirstSplitter.FaultIsolationLocation == SplitterFaultIsolation.LowSnr)
                            {
                                positionB = this.LastTrustedPosition;
                                opticalIsolation = OpticalFaultIsolation.Undetermined;
                            }
                            else
                            {
                                positionB = this.Tree.FirstSplitter.SplitterNode.Position;
                                opticalIsolation = OpticalFaultIsolation.OnDongleTowardHrd | OpticalFaultIsolation.RETurn;
                            }

                            // The arguments are min then max, so positionB is the lower bound
                            // here.
                            this.FindFaultOnLinkPortion(positionB, positionA, opticalIsolation, false);

                            #endregion
                        }
                        else
                        {
                            #region More than one HRD on Splitter or cascaded splitter

                            double positionA, positionB;
                            OpticalFaultIsolation opticalIsolation;

                            // When a child splitter has its fault before it, the span runs from
                            // the last trusted position (or the splitter) to that child.
                            // Otherwise, a child with its fault after it, or else the splitter
                            // itself, sets the lower bound, and the first failing HRD sets the
                            // upper one.
                            if (this.Tree.FirstSplitter.FirstSplitterWithFaultBefore != null)
                            {
                                if (this.Tree.FirstSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter)
                                {
                                    opticalIsolation = OpticalFaultIsolation.UpOnSecondSplit |
                                                                OpticalFaultIsolation.RETurn;
                                }
                                else
                                {
                                    opticalIsolation = OpticalFaultIsolation.UpOnSecondSplit;
                                }

                                if (double.IsNaN(this.Tree.FirstSplitter.FirstSplitterWithFaultBeforePosition))
                                {
                                    positionB = this.Tree.FirstSplitter.SplitterNode.Position;
                                    positionA = this.Tree.FirstSplitter.FirstHrdInFaultPosition;
                                }
                                else
                                {
                                    if (this.Tree.FirstSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter)
                                    {
                                        positionB = Math.Max(this.Tree.FirstSplitter.SplitterNode.Position, this.LastTrustedPosition);   /* Fix case where H2 is failed below SNR but on a fiber part greater
                                                                      * than H2 position */
                                    }
                                    else
                                    {
                                        positionB = this.LastTrustedPosition;
                                    }

                                    positionA = this.Tree.FirstSplitter.FirstSplitterWithFaultBefore.SplitterNode.Position;
                                }
                            }
                            else
                            {
                                positionA = this.Tree.FirstSplitter.FirstHrdInFaultPosition;

                                if (this.Tree.FirstSplitter.FirstSplitterWithFaultAfter != null)
                                {
                                    opticalIsolation = OpticalFaultIsolation.DownOnSecondSplit;

                                    if (double.IsNaN(this.Tree.FirstSplitter.FirstSplitterWithFaultAfterPosition))
                                    {
                                        positionB = this.Tree.FirstSplitter.SplitterNode.Position;
                                    }
                                    else
                                    {
                                        positionB = this.Tree.FirstSplitter.FirstSplitterWithFaultAfter.SplitterNode.Position;
                                    }
                                }
                                else
                                {
                                    if (this.Tree.FirstSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter)
                                    {
                                        opticalIsolation = OpticalFaultIsolation.OnDongleTowardHrd | OpticalFaultIsolation.RETurn;
                                        positionB = Math.Max(this.LastTrustedPosition, this.Tree.FirstSplitter.SplitterNode.Position);
                                    }
                                    else
                                    {
                                        opticalIsolation = OpticalFaultIsolation.Undetermined;
                                        positionB = Math.Min(this.LastTrustedPosition, this.Tree.FirstSplitter.SplitterNode.Position);
                                    }
                                }
                            }

                            this.FindFaultOnLinkPortion(positionB, positionA, opticalIsolation, false);

                            #endregion
                        }
                    }

                    /* Special Case detection */
                    if (this.Measure.Line.OpticalFault != null && this.Measure.Line.OpticalFault.Position > this.Tree.FirstSplitter.SplitterNode.Position)
                    {
                        // A fault placed beyond the first splitter is replaced by one on the
                        // splitter when an RBS fault lies within 10 of it.
                        this.CheckFirstSplitter();
                    }
                }
                else if (this.Tree.FirstSplitter.ChildHrds.Count == 0)
                {
                    /* If there is no hrd on first split. Only failed hrd on second stage splitters,
                     * try to detect a loss in the link portion between the first splitter and the first HRD in the monitoring.
                     * Else all deviation will be masked by loss deviation of the first splitter.
                     */
                    this.Tree.LossToSearch = 0;
                    // No HRD on the first splitter: the search runs from 0 to the splitter or to
                    // the last trusted position, whichever is farther.
                    double upperValue = this.Tree.FirstSplitter.SplitterNode.Position;

                    /* Is the last physical acqData consistently trust ? No for FTTUn due to dongle LPE
                     * Limit the scope to the next splitter.
                     */
                    upperValue = Math.Max(this.LastTrustedPosition, upperValue);

                    this.FindFaultOnLinkPortion(0, upperValue, OpticalFaultIsolation.Undetermined, true);
                }
            }
        }

        /// <summary>
        /// Returns the larger of two values, ignoring NaN; the result is NaN only when both are
        /// NaN. For example, (NaN, 2) gives 2.
        /// </summary>
        private double ChooseBestValue(double A, double B)
        {
            if (!double.IsNaN(A))
            {
                if (!double.IsNaN(B))
                {
                    return Math.Max(A, B);
                }

                return A;
            }
            else
            {
                if (!double.IsNaN(B))
                {
                    return B;
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Searches for a fault between minPosition and maxPosition in a fixed order: loss
        /// candidates, then RBS faults, then reflectance candidates, each only if the earlier
        /// searches found nothing. It then clamps the fault's bounds to the range and sets its
        /// isolation.
        /// </summary>
        private void FindFaultOnLinkPortion(double minPosition, double maxPosition, OpticalFaultIsolation isolation, bool onlyRbs)
        {
            // Loss candidates are searched only when isolation equals one of these four values
            // exactly; combined flags such as OnDongleTowardHrd | RETurn skip them.
            if (isolation == OpticalFaultIsolation.BeforeFirstSplit ||
                isolation == OpticalFaultIsolation.UpOnSecondSplit ||
                isolation == OpticalFaultIsolation.AfterFirstSplit ||
                isolation == OpticalFaultIsolation.Undetermined)
            {
                // Search for loss deviation inside link portions
                this.FindFaultByLoss(this.LossInFault, minPosition, maxPosition);
            }

            if (this.Measure.Line.OpticalFault == null)
            {
                // Search for fault with RBS
                this.FindFaultByLoss(this.rbsFaultList, minPosition, maxPosition);

                // Search for fault with reflectance
                if (this.Measure.Line.OpticalFault == null)
                {
                    if ((this.LineProperties & OlmLineAnalysis.LineProperties.P2MP) != OlmLineAnalysis.LineProperties.P2MP)
                    {
                        /* For classic network, final loss deviation could be influence by
                         * - end of lin Reflectances i.e. 4pw events between the two OTDRConnectors or 5dB less extim at the end of the link
                         * - microReflectances that not uspect loss deviation i.e. strong MEMS or glue microreflectance events
                        */
                        foreach (Fault reflectanceFault in this.ReflectanceInFault)
                        {
                            // Point-to-point: the first reflectance fault whose element failed or
                            // was realigned, or which reaches the end of loss monitoring, gives a
                            // range fault from that end to its position.
                            bool isRtn = (reflectanceFault.LinkElement != null && (reflectanceFault.LinkElement.Status & LinkElementStatus.Fail) == LinkElementStatus.Fail) ||
                                         ((reflectanceFault.LinkElement.Status & LinkElementStatus.Realign) == LinkElementStatus.Realign);
                            isRtn = isRtn || (reflectanceFault.Position + reflectanceFault.LinkElement.PhysicalEvents[0].PositionTolerance >= this.endOfLossMonitoring - this.endOfLossMonitoringTolerance);

                            if (isRtn)
                            {
                                this.Measure.Line.OpticalFault = new OpticalFault();
                                this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                                this.Measure.Line.OpticalFault.Position = double.NaN;
                                this.Measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.Undetermined;
                                this.Measure.Line.OpticalFault.LossDeviation = reflectanceFault.LossDeviation;
                                this.Measure.Line.OpticalFault.LossDeviationThreshold = reflectanceFault.LossThreshold;
                                this.Measure.Line.OpticalFault.MaxPosition = reflectanceFault.Position;
                                this.Measure.Line.OpticalFault.MinPosition = this.endOfLossMonitoring;
                                this.Measure.Line.OpticalFault.ReflectanceDeviation = reflectanceFault.ReflectanceDeviation;
                                this.Measure.Line.OpticalFault.ReflectanceDeviationThreshold = reflectanceFault.ReflectanceThreshold;

                                break;
                            }
                        }
                    }
                    else
                    {
                        /* For P2MP, all deviation before the first splitter will be locate on loss and is not monitoring */
                        this.FindFaultByLoss(this.reflectanceInFault, minPosition, maxPosition);

                        /* Return only on Rbs mode (used for HRD fault isolation) */
                        if (onlyRbs || this.Measure.Line.OpticalFault == null)
                        {
                            // In RBS-only mode, the first fault by position replaces any
                            // reflectance result. Before the first split, a default fault is used
                            // instead, and the bounds become 0 to the first failing HRD.
                            if (isolation != OpticalFaultIsolation.BeforeFirstSplit)
                            {
                                this.GetFirstFaultInPosition(isolation, minPosition, maxPosition);
                            }
                            else
                            {
                                this.SetDefaultOpticalFault(isolation, this.Tree.GetThresholdAtPosition((minPosition + maxPosition) / 2));
                                minPosition = 0.0;
                                maxPosition = this.Tree.FirstSplitter.FirstHrdInFaultPosition;
                            }
                        }
                    }
                }
            }

            if (this.Measure.Line.OpticalFault != null)
            {
                // A positioned fault collapses its bounds onto its position when that position is
                // inside the range. Example: a range of 100 to 500 with position 300 gives 300 to
                // 300; position 600 gives MaxPosition 500 and MinPosition 600.
                if (!double.IsNaN(this.Measure.Line.OpticalFault.Position))
                {
                    this.Measure.Line.OpticalFault.MaxPosition = Math.Min(maxPosition, this.Measure.Line.OpticalFault.Position);
                    this.Measure.Line.OpticalFault.MinPosition = Math.Max(minPosition, this.Measure.Line.OpticalFault.Position);
                }
                else
                {
                    // Without a position, bounds still at 0.0 are replaced by the range limits.
                    if (this.Measure.Line.OpticalFault.MaxPosition == 0.0)
                    {
                        this.Measure.Line.OpticalFault.MaxPosition = maxPosition;
                    }

                    if (this.Measure.Line.OpticalFault.MinPosition == 0.0)
                    {
                        this.Measure.Line.OpticalFault.MinPosition = minPosition;
                    }
                }

                // The isolation passed in overrides any isolation set by the branches above.
                this.Measure.Line.OpticalFault.FaultIsolation = isolation;
            }
        }

        /// <summary>
        /// Picks the candidate with the smallest position strictly inside the range, across the
        /// loss, reflectance and RBS faults; a later collection wins only with a strictly smaller
        /// position. With no candidate, a default fault carries the profile threshold at the middle
        /// of the range.
        /// </summary>
        private void GetFirstFaultInPosition(OpticalFaultIsolation opticalFaultIsolation, double minPosition, double maxPosition)
        {
            Fault fault = new Fault();
            fault.Position = double.PositiveInfinity;
            double lossToSearch = this.Tree.GetThresholdAtPosition((minPosition + maxPosition) / 2);

            /* Test all possibilities from loss deviation to RBS detected event and characterize the first event */
            foreach (Fault e in this.LossInFault)
            {
                if (e.Position < fault.Position)
                {
                    if (e.Position > minPosition && e.Position < maxPosition)
                    {
                        fault = e;
                    }
                }
            }

            foreach (Fault e in this.ReflectanceInFault)
            {
                if (e.Position < fault.Position)
                {
                    if (e.Position > minPosition && e.Position < maxPosition)
                    {
                        fault = e;
                    }
                }
            }

            foreach (RbsFault e in this.RbsFaultList)
            {
                if (e.Position < fault.Position)
                {
                    if (e.Position > minPosition && e.Position < maxPosition)
                    {
                        fault = e;
                    }
                }
            }

            if (!double.IsInfinity(fault.Position))
            {
                this.Measure.Line.OpticalFault = new OpticalFault();
                this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                this.Measure.Line.OpticalFault.Position = fault.Position;
                this.Measure.Line.OpticalFault.FaultIsolation = opticalFaultIsolation;
                this.Measure.Line.OpticalFault.LossDeviation = fault.LossDeviation;
                this.Measure.Line.OpticalFault.LossDeviationThreshold = fault.LossThreshold;
                this.Measure.Line.OpticalFault.ReflectanceDeviation = fault.ReflectanceDeviation;
                this.Measure.Line.OpticalFault.ReflectanceDeviationThreshold = fault.ReflectanceThreshold;
            }
            else
            {
                this.SetDefaultOpticalFault(opticalFaultIsolation, lossToSearch);
            }
        }

        /// <summary>
        /// Fault without position or deviations, carrying only the isolation and the threshold.
        /// </summary>
        private void SetDefaultOpticalFault(OpticalFaultIsolation opticalFaultIsolation, double lossDeviationThreshold)
        {
            this.Measure.Line.OpticalFault = new OpticalFault();
            this.Measure.Line.OpticalFault.FaultIsolation = opticalFaultIsolation;
            this.Measure.Line.OpticalFault.LossDeviationThreshold = lossDeviationThreshold;
        }

        /// <summary>
        /// Replaces the line fault with one on the first splitter, spanning ±10 around it, when any
        /// RBS fault lies within 10 of the splitter. Returns whether that happened.
        /// </summary>
        private bool CheckFirstSplitter()
        {
            foreach (RbsFault fault in this.rbsFaultList)
            {
                if (Math.Abs(fault.Position - this.Tree.FirstSplitter.SplitterNode.Position) < 10.0)
                {
                    /* Fault located on the first splitter, isolated before the first split */
                    this.Measure.Line.OpticalFault = new OpticalFault();
                    this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                    this.Measure.Line.OpticalFault.Position = this.Tree.FirstSplitter.SplitterNode.Position;
                    this.Measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.BeforeFirstSplit;
                    this.Measure.Line.OpticalFault.LossDeviation = fault.LossDeviation;
                    this.Measure.Line.OpticalFault.LossDeviationThreshold = fault.LossThreshold;
                    this.Measure.Line.OpticalFault.MaxPosition = this.Tree.FirstSplitter.SplitterNode.Position + 10.0;
                    this.Measure.Line.OpticalFault.MinPosition = this.Tree.FirstSplitter.SplitterNode.Position - 10.0;
                    this.Measure.Line.OpticalFault.ReflectanceDeviation = fault.ReflectanceDeviation;
                    this.Measure.Line.OpticalFault.ReflectanceDeviationThreshold = fault.ReflectanceThreshold;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Among faults inside the range, widened by each fault's position tolerance, chooses the
        /// one with the largest loss deviation that qualifies: it reaches the profile threshold
        /// capped at defaultLossForInFault, has no threshold, or is in noise. Each new maximum
        /// replaces OpticalFault; when nothing qualifies, the current OpticalFault is left as it
        /// was. NaN deviations never win.
        /// </summary>
        private void FindFaultByLoss(FaultCollection faults, double minPosition, double maxPosition)
        {
            double deviation = double.NegativeInfinity;

            foreach (Fault fault in faults)
            {
                double posTol = fault.LinkElement.PhysicalEvents[0].PositionTolerance;
                // Beyond the end of the profile, GetThresholdAtPosition gives 0.0, so any
                // deviation qualifies there.
                double lossToSearch = Math.Min(this.Tree.GetThresholdAtPosition(fault.Position), defaultLossForInFault);

                if (fault.Position < maxPosition + posTol && fault.Position > minPosition - posTol)
                {
                    if ((!double.IsNaN(fault.LossThreshold) && fault.LossDeviation >= lossToSearch) || double.IsNaN(fault.LossThreshold) || fault.InNoise)
                    {
                        /* Declare fault if max loss deviation if no threshold value */
                        if (fault.LossDeviation > deviation)
                        {
                            deviation = fault.LossDeviation;
                            this.Measure.Line.OpticalFault = new OpticalFault();
                            this.Measure.Line.OpticalFault.LossDeviation = fault.LossDeviation;
                            // The reported threshold is the search threshold, or the larger of it
                            // and the fault's own threshold. Example: a profile value of 5.2,
                            // capped to 4.0, with a fault threshold of 1.0 reports 4.0.
                            this.Measure.Line.OpticalFault.LossDeviationThreshold = double.IsNaN(fault.LossThreshold) ? Math.Min(lossToSearch, defaultLossForInFault) : Math.Max(fault.LossThreshold, Math.Min(lossToSearch, defaultLossForInFault));
                            this.Measure.Line.OpticalFault.Position = fault.Position;
                            this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                            this.Measure.Line.OpticalFault.ReflectanceDeviation = fault.ReflectanceDeviation;
                            this.Measure.Line.OpticalFault.ReflectanceDeviationThreshold = fault.ReflectanceThreshold;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection for RBS faults, using the pulse width as the position tolerance.
        /// </summary>
        private void FindFaultByLoss(RbsFaultCollection faults, double minPosition, double maxPosition)
        {
            double deviation = double.NegativeInfinity;

            foreach (RbsFault fault in faults)
            {
                double posTol = fault.PulseWidth;
                double lossToSearch = this.Tree.GetThresholdAtPosition(fault.Position);

                if (fault.Position < maxPosition + posTol && fault.Position > minPosition - posTol)
                {
                    if ((!double.IsNaN(fault.LossThreshold) && fault.LossDeviation >= Math.Min(lossToSearch, defaultLossForInFault)) || double.IsNaN(fault.LossThreshold) || fault.InNoise)
                    {
                        /* Declare fault if max loss deviation if no threshold value */
                        if (fault.LossDeviation > deviation)
                        {
                            deviation = fault.LossDeviation;
                            this.Measure.Line.OpticalFault = new OpticalFault();
                            this.Measure.Line.OpticalFault.LossDeviation = fault.LossDeviation;
                            this.Measure.Line.OpticalFault.LossDeviationThreshold = double.IsNaN(fault.LossThreshold) ? Math.Min(lossToSearch, defaultLossForInFault) : Math.Max(fault.LossThreshold, Math.Min(lossToSearch, defaultLossForInFault));
                            this.Measure.Line.OpticalFault.Position = fault.Position;
                            this.Measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
                            this.Measure.Line.OpticalFault.ReflectanceDeviation = fault.ReflectanceDeviation;
                            this.Measure.Line.OpticalFault.ReflectanceDeviationThreshold = fault.ReflectanceThreshold;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tree only to obtain its validator for the copy.
        /// </summary>
        private static void CopyMainFaultIntoHRD(OlmMeasurement mesure, OlmMeasurement localReference)
        {
            SplitterTree tree = new FaultAnalysis.SplitterTree(mesure, localReference);
            FaultAnalysis.CopyMainFaultIntoHRD(mesure, tree);
        }

        /// <summary>
        /// Copies the line fault onto every HRD the tree's validator fails, with positions made
        /// relative to the HRD. Example: a fault at 1200 and an HRD at 1500 give -300. The line
        /// fault and the validator must not be null.
        /// </summary>
        private static void CopyMainFaultIntoHRD(OlmMeasurement mesure, SplitterTree tree)
        {
            foreach (LinkElement hrd in LinkElementCollectionTools.GetAllElementWithHrd(mesure.LinkElements, null, true))
            {
                MeasureState hrdStatus = tree.Validator.ValidateHrd(hrd, null, hrd.Hrd);

                if (hrdStatus == MeasureState.Fail)
                {
                    hrd.Hrd.OpticalFault = (OpticalFault)mesure.Line.OpticalFault.Clone();
                    hrd.Hrd.OpticalFault.PositioningMode = PositioningMode.Relative;
                    hrd.Hrd.OpticalFault.Position -= hrd.Position;
                    hrd.Hrd.OpticalFault.MinPosition -= hrd.Position;
                    hrd.Hrd.OpticalFault.MaxPosition -= hrd.Position;
                }
            }
        }

        private void CopyMainFaultIntoHRD()
        {
            FaultAnalysis.CopyMainFaultIntoHRD(this.Measure, this.Tree);
        }

        /// <summary>
        /// Function used to retrace link that are in 'Injection in fault' compared to construction reference measurement.
        /// 
        /// Typical case is when you are doing an OLMStatus just after the construction measure. In that case the loss are equal to 0.0dB.
        /// The link start position is shifted from the real construction due to loss accumulation at injection.
        /// </summary>
        /// <param name="olmMeasurement">Monitoring measurement</param>
        /// <param name="localReference">Local reference measurement</param>
        /// <param name="linkStartPosition">Injection position at the beginning of the fiber.</param>
        /// <param name="excessLoss">Estimated injection excess loss.</param>
        public static void InjectionInFault(OlmMeasurement olmMeasurement, OlmMeasurement localReference, double linkStartPosition, double excessLoss)
        {
            OpticalFault opticalFault = new OpticalFault();
            opticalFault.LossDeviation = excessLoss;
            opticalFault.LossDeviationThreshold = OlmLineAnalysis.MaximumInjectionLossCompensation;
            opticalFault.FaultIsolation = OpticalFaultIsolation.InjectionInFault;
            opticalFault.MinPosition = 0.0;
            opticalFault.MaxPosition = linkStartPosition;
            opticalFault.Position = linkStartPosition;
            opticalFault.PositioningMode = PositioningMode.Absolute;

            // Once the line fault is set, failing HRDs receive their relative copy.
            olmMeasurement.Line.OpticalFault = opticalFault;

            CopyMainFaultIntoHRD(olmMeasurement, localReference);
        }

        /// <summary>
        /// Writes the tree as XML. FileMode.Create overwrites an existing file, and members marked
        /// XmlIgnore are left out.
        /// </summary>
        public void ExportTree(string filename)
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                XmlSerializer xmlSerialize = new XmlSerializer(this.Tree.GetType());
                xmlSerialize.Serialize(stream, this.Tree);
            }
        }

        /// <summary>
        /// This function returns the hrd element of the collection that matches the given hrd element.
        /// </summary>
        /// <returns>LinkElement</returns>
        public static LinkElement FindMatchingHrd(LinkElement hrdElement, LinkElementCollection linkElements)
        {
            // Delegates to the overload using the element's Hrd; the element itself must not be
            // null.
            return FindMatchingHrd(hrdElement.Hrd, linkElements);
        }

        /// <summary>
        /// HRDs created only from an ID have a NaN position and match by ID while nothing has
        /// matched yet; the others match when they lie within 0.14 of hrd's position. A later match
        /// replaces an earlier one, so the last one within range in enumeration order is returned.
        /// </summary>
        public static LinkElement FindMatchingHrd(Hrd hrd, LinkElementCollection linkElements)
        {
            LinkElement outPut = null;

            if (hrd == null)
            {
                return null;
            }

            /* take fiber length in account for LinkElement created with only IDhrd
             * Otherwise, Compare position and take the minimum position difference
             */

            double minimumDistance = double.PositiveInfinity;
            IEnumerable<LinkElement> hrdEnumerator = LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(linkElements);

            foreach (LinkElement item in hrdEnumerator)
            {
                if (double.IsNaN(item.Position) && outPut == null)
                {
                    /* If we create the linkElement only with an Id, the position is NaN. Match is easy in that case */
                    if (hrd.ID == item.Hrd.ID)
                    {
                        outPut = item;
                    }
                }
                else
                {
                    /* If both position aren't NaN, compare the distance between both hrd */
                    double distanceBetweenBothHrd = Math.Abs(hrd.Position - item.Hrd.Position);

                    if (distanceBetweenBothHrd < 0.14)
                    {
                        outPut = item;
                        minimumDistance = distanceBetweenBothHrd;
                    }
                }
            }

            return outPut;
        }

        #endregion

        /// <summary>
        /// Splitter topology of a measure, matched splitter by splitter to the local reference,
        /// together with a loss threshold profile along the line. The XML form carries the first
        /// splitter, the thresholds and the three fault lists; the measurements, validator and
        /// profile are left out.
        /// </summary>
        [Serializable]
        [XmlRoot(ElementName = "Tree")]
        public class SplitterTree
        {
            #region Private Members

            /// <summary>
            /// Every splitter in depth-first order, parents before children; null when the measure
            /// has no splitter.
            /// </summary>
            private List<Splitter> splitterCollection;
            private LinkElementCollection linkElements;
            private Splitter firstSplitter;
            private OlmMeasurement mesure;
            private OlmMeasurement localReference;
            private ThresholdsValidator validator;

            /// <summary>
            /// Loss that a failing branch is expected to show. It is NaN until set, and setting it
            /// rebuilds the profile.
            /// </summary>
            private double lossToSearch;
            private double linkLossToSearch = double.MaxValue;
            /// <summary>
            /// One threshold per unit of position, from 0 to the farthest position, built by
            /// BuiltThresholdProfile.
            /// </summary>
            private double[] thresholdProfile;
            private FaultCollection reflectanceFaults;
            private FaultCollection lossFaults;
            private RbsFaultCollection rbsFaults;
            private double fartherHrdInFault;
            #endregion

            #region Constants

            private const double thresholdProfileResolution = 1.0;
            /// <summary>
            /// Lowest threshold written before the first splitter.
            /// </summary>
            private const double minLossToDetectOnF1 = 1.0;

            #endregion

            #region Constructor

            public SplitterTree()
            {
                this.splitterCollection = null;
                this.firstSplitter = null;
                this.linkElements = new LinkElementCollection();
                this.mesure = null;
                this.localReference = null;
                this.lossToSearch = double.NaN;
                this.fartherHrdInFault = double.NaN;
                this.thresholdProfile = null;
                this.reflectanceFaults = new FaultCollection();
                this.lossFaults = new FaultCollection();
                this.rbsFaults = new RbsFaultCollection();
            }

            /// <summary>
            /// Builds the tree only when GetSplitters finds splitters. Building validates every HRD
            /// and throws if a measure splitter has no reference counterpart.
            /// </summary>
            public SplitterTree(OlmMeasurement mesure, OlmMeasurement localReference)
                : this()
            {
                this.mesure = mesure;
                this.localReference = localReference;
                this.linkElements = this.mesure.LinkElements;
                LinkElementCollection splitters = LinkElementCollectionTools.GetSplitters(this.linkElements, 1);

                if (splitters.Count > 0)
                {
                    this.splitterCollection = new List<Splitter>();
                    this.BuildTree(this.linkElements);
                }

                this.firstSplitter = this.splitterCollection != null ? this.GetFirstSplitter() : null;
            }

            #endregion

            #region Properties

            [XmlIgnore]
            public List<Splitter> SplitterCollection
            {
                get
                {
                    return this.splitterCollection;
                }

                set
                {
                    this.splitterCollection = value;
                }
            }

            [XmlIgnore]
            public LinkElementCollection LinkElements
            {
                get
                {
                    return this.linkElements;
                }

                // Assigning new elements rebuilds the splitter list when splitters are found; the
                // cached first splitter is kept.
                set
                {
                    this.linkElements = value;
                    LinkElementCollection splitters = LinkElementCollectionTools.GetSplitters(this.linkElements, 1);

                    if (splitters.Count > 0)
                    {
                        this.splitterCollection = new List<Splitter>();
                        this.BuildTree(this.linkElements);
                    }
                }
            }

            [XmlElement("Splitter")]
            public Splitter FirstSplitter
            {
                // Lazily takes the first stage-1 splitter when the list exists.
                get
                {
                    if (this.firstSplitter == null && this.splitterCollection != null)
                    {
                        this.firstSplitter = this.GetFirstSplitter();
                    }

                    return this.firstSplitter;
                }

                set
                {
                    this.firstSplitter = value;
                }
            }

            [XmlIgnore]
            public OlmMeasurement Mesure
            {
                get
                {
                    return this.mesure;
                }

                set
                {
                    this.mesure = value;
                }
            }

            [XmlIgnore]
            public OlmMeasurement LocalReference
            {
                get
                {
                    return this.localReference;
                }

                set
                {
                    this.localReference = value;
                }
            }

            [XmlIgnore]
            public ThresholdsValidator Validator
            {
                // Built on first use from the measure thresholds and the reflective wavelength of
                // the first installed HRD type; null without a measure or without HRDs. Span and
                // link length limits are switched off, because HRDs are validated on sub-spans,
                // not on the whole link.
                get
                {
                    if (this.mesure == null)
                    {
                        return null;
                    }

                    if (this.validator == null)
                    {
                        HrdCollection hrds = LinkElementCollectionTools.GetInstalledHrdTypeVariety(this.mesure.LinkElements);

                        if (hrds.Count == 0)
                        {
                            return null;
                        }

                        Hrd primaryHrd = hrds[0];
                        this.validator = new ThresholdsValidator(this.mesure.Thresholds, primaryHrd.ReflectiveWavelength, this.mesure, true);

                        BasicThreshold otdrTh = this.validator.OtdrThresholdsValidator.OtdrThreshold;
                        if (otdrTh != null)
                        {
                            if (otdrTh.MaximumSpanLoss != null) 
                                otdrTh.MaximumSpanLoss.Applicable = false;
                            if (otdrTh.MinimumSpanLoss != null) 
                                otdrTh.MinimumSpanLoss.Applicable = false;
                            if (otdrTh.MaximumSpanLength != null) 
                                otdrTh.MaximumSpanLength.Applicable = false;
                            if (otdrTh.MinimumSpanLength != null) 
                                otdrTh.MinimumSpanLength.Applicable = false;
                        }

                        if (this.validator.Threshold.MinimumLinkLength != null)
                            this.validator.Threshold.MinimumLinkLength.Applicable = false;
                        if (this.validator.Threshold.MaximumLinkLength != null)
                            this.validator.Threshold.MaximumLinkLength.Applicable = false;   // WARNING: impossible to use linklength on sub span basis
                    }

                    return this.validator;
                }
            }

            public double LossToSearch
            {
                get
                {
                    return this.lossToSearch;
                }

                set
                {
                    // Because the profile is rebuilt here, GetThresholdAtPosition is usable only
                    // after LossToSearch has been set at least once.
                    this.lossToSearch = value;
                    this.BuiltThresholdProfile();
                }
            }

            public double LinkLossThreshold
            {
                // Recomputed on every read from the thresholds, so a value set earlier is
                // overwritten.
                get
                {
                    this.SetLinkLossThreshold();
                    return this.linkLossToSearch;
                }

                set
                {
                    this.linkLossToSearch = value;
                }
            }

            [XmlIgnore]
            public double[] ThresholdProfile
            {
                get
                {
                    return this.thresholdProfile;
                }

                set
                {
                    this.thresholdProfile = value;
                }
            }

            public double FartherHrdInFault
            {
                // Farthest position among the failing HRDs of the first splitter, or positive
                // infinity when none failed. It is computed once, with NaN meaning not yet
                // computed, and it needs a first splitter.
                get
                {
                    if (double.IsNaN(this.fartherHrdInFault))
                    {
                        if (this.FirstSplitter.HasFailHrd)
                        {
                            double failHrdPos = double.NegativeInfinity;

                            foreach (LinkElement child in this.FirstSplitter.ChildHrds)
                            {
                                if (child.Hrd.HrdFaultStatus == MeasureState.Fail)
                                {
                                    if (child.Position > failHrdPos)
                                    {
                                        failHrdPos = child.Position;
                                    }
                                }
                            }

                            this.fartherHrdInFault = failHrdPos;
                        }
                        else
                        {
                            this.fartherHrdInFault = double.PositiveInfinity;
                        }
                    }

                    return this.fartherHrdInFault;
                }

                set
                {
                    throw new NotSupportedException("Setting the FartherHrdInFault property is not supported");
                }
            }

            [XmlArray("ReflectanceFaults")]
            [XmlArrayItem("ReflectanceFault", typeof(Fault))]
            public FaultCollection ReflectanceFaults
            {
                get
                {
                    return this.reflectanceFaults;
                }

                set
                {
                    this.reflectanceFaults = value;
                }
            }

            [XmlArray("LossFaults")]
            [XmlArrayItem("LossFault", typeof(Fault))]
            public FaultCollection LossFaults
            {
                get
                {
                    return this.lossFaults;
                }

                set
                {
                    this.lossFaults = value;
                }
            }

            [XmlArray("RbsFaults")]
            [XmlArrayItem("RbsFault", typeof(RbsFault))]
            public RbsFaultCollection RbsFaults
            {
                get
                {
                    return this.rbsFaults;
                }

                set
                {
                    this.rbsFaults = value;
                }
            }
            #endregion

            #region Private Methods

            /// <summary>
            /// Fail limit of the monitoring link loss deviation: from the validator, else from the
            /// measure thresholds, else double.MaxValue so that nothing is flagged.
            /// </summary>
            private void SetLinkLossThreshold()
            {
                if (this.Validator != null)
                {
                    this.linkLossToSearch = this.Validator.Threshold.Monitoring.LinkLossDeviation.Fail;
                }
                else if (this.Mesure.Thresholds.Monitoring != null)
                {
                    this.linkLossToSearch = this.Mesure.Thresholds.Monitoring.LinkLossDeviation.Fail;
                }
                else
                {
                    this.linkLossToSearch = double.MaxValue;
                }
            }

            private void BuildTree(LinkElementCollection linkElementCollection)
            {
                this.BuildTree(linkElementCollection, null);
            }

            /// <summary>
            /// Depth-first walk: every MultiLinkElement not flagged OtdrConnectorFail becomes a
            /// Splitter one stage below its parent and is added before its children, whose port
            /// links are then walked.
            /// </summary>
            private void BuildTree(LinkElementCollection linkElementCollection, Splitter parentNode)
            {
                foreach (LinkElement element in linkElementCollection)
                {
                    MultiLinkElement ml = element as MultiLinkElement;

                    if (ml != null && /* Splitter */ (ml.Status & LinkElementStatus.OtdrConnectorFail) != LinkElementStatus.OtdrConnectorFail /* but not OTDR */)
                    {
                        LinkElement match = this.FindMatchingSplitterOnRef(element, parentNode);

                        // A splitter without a reference counterpart stops tree building with an
                        // exception.
                        if (match == null)
                        {
                            throw new NullReferenceException("Unable to find corresponding splitter on local reference.");
                        }

                        // Reading Validator here builds it lazily before the first splitter is
                        // constructed.
                        Splitter myNode = new Splitter(element, match, parentNode, this.Validator);

                        if (parentNode == null)
                        {
                            myNode.Stage = 1;
                        }
                        else
                        {
                            myNode.Stage = parentNode.Stage + 1;
                        }

                        this.splitterCollection.Add(myNode);

                        if (parentNode != null)
                        {
                            parentNode.ChildSplitter.Add(myNode);
                        }

                        foreach (LinkElementCollection link in ml.Links)
                        {
                            this.BuildTree(link, myNode);
                        }
                    }
                }
            }

            /// <summary>
            /// With a known position, matches the nearest reference MultiLinkElement within 20; for
            /// example, reference splitters at 1010 and 1030 and a measure splitter at 1018 give
            /// 1010. With a NaN position, the match follows the topology: the last reference
            /// element for stage 1, otherwise the same port on the last splitter of both
            /// measurements.
            /// </summary>
            private LinkElement FindMatchingSplitterOnRef(LinkElement splitter, Splitter parentNode)
            {
                if (!double.IsNaN(splitter.Position))
                {
                    /* LocalReference splitter has a known position, so do the match with a position search tolerance. */
                    double searchArea = 20.0;
                    LinkElement matchingSplitter = null;
                    double distMax = double.PositiveInfinity;

                    foreach (LinkElement refLe in LinkElementCollectionTools.GetLinkElementEnumerator(this.LocalReference.LinkElements))
                    {
                        MultiLinkElement refMPSplitter = refLe as MultiLinkElement;

                        if (refMPSplitter != null)
                        {
                            double dist = Math.Abs(refLe.Position - splitter.Position);

                            if (dist <= searchArea && dist < distMax)
                            {
                                matchingSplitter = refLe;
                                distMax = dist;
                            }
                        }
                    }

                    return matchingSplitter;
                }
                else
                {
                    /* LocalReference splitter has a unknown position, so do the match with a position search
                     * tolerance. A unknown position means that the event is extrapolated, hence there is no
                     * attenuation from last measure to the end of fiber. To be sure to grab the right splitter
                     * in the tree, we base the search on the link topology. */
                    int stage = 1;

                    if (parentNode != null)
                    {
                        stage = parentNode.Stage + 1;
                    }

                    /* For the first stage we are the last element, so the first element found is the currently
                     * called splitter previous event. Look at localRef first physical event to find matching
                     * link element, i.e. the final event. */
                    if (stage == 1)
                    {
                        // Stage 1 with an unknown position: the last reference element is taken as
                        // the match.
                        return this.localReference.LinkElements[this.localReference.LinkElements.Count - 1];
                    }
                    else
                    {
                        // Deeper stages require the last measure element to be a splitter;
                        // otherwise an exception is thrown.
                        MultiLinkElement lastMatchingSplitterMeasOnPort = this.mesure.LinkElements[this.mesure.LinkElements.Count - 1] as MultiLinkElement;

                        if (lastMatchingSplitterMeasOnPort == null)
                        {
                            throw new NullReferenceException("Error on topology. The last event must be a splitter.");
                        }

                        /* Find the corresponding port in the boucle locale that should match, so far always
                         * matching... */
                        for (int port = 0; port < lastMatchingSplitterMeasOnPort.Links.Count; port++)
                        {
                            LinkElement lastMatchingSplitterRefOnPort = lastMatchingSplitterMeasOnPort.Links[port][lastMatchingSplitterMeasOnPort.Links[port].Count - 1];

                            // The port whose last element is this very splitter object gives the
                            // index to read on the reference.
                            if (lastMatchingSplitterRefOnPort == splitter)
                            {
                                /* OK this is the port on measure splitter, matching refSplitter on last port. Return corresponding splitter on refrerence
                                 * This match will not be very difficult since the last port is a short or an OutputConnecteur
                                */
                                MultiLinkElement lastMatchingSplitterRefFinal = this.localReference.LinkElements[this.localReference.LinkElements.Count - 1] as MultiLinkElement;

                                if (lastMatchingSplitterRefFinal == null)
                                {
                                    throw new NullReferenceException("Error on topology. The last event must be a splitter.");
                                }

                                return lastMatchingSplitterRefFinal.Links[port][lastMatchingSplitterRefFinal.Links[port].Count - 1];
                            }
                        }

                        // null when no port ends with this splitter; BuildTree then throws.
                        return null;
                    }
                }
            }

            /// <summary>
            /// Returns null, not an empty list, when no splitter has that stage.
            /// </summary>
            public List<Splitter> FindSplitterByStage(int stage)
            {
                List<Splitter> outPut = new List<Splitter>();

                foreach (Splitter element in this.splitterCollection)
                {
                    if (element.Stage == stage)
                    {
                        outPut.Add(element);
                    }
                }

                if (outPut.Count > 0)
                {
                    return outPut;
                }

                return null;
            }

            private Splitter GetFirstSplitter()
            {
                List<Splitter> splitters = this.FindSplitterByStage(1);

                if (splitters != null)
                {
                    return splitters[0];
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Without HRDs on the first splitter, the line end is the larger of the reference
            /// length and the measure length (or the measure's last element position when its
            /// length is NaN). Otherwise it is the farthest HRD of the first splitter.
            /// </summary>
            public double GetFartherPosition()
            {
                if (this.FirstSplitter.ChildHrds.Count == 0)
                {
                    double a = this.Mesure.LinkLength;
                    if (double.IsNaN(a))
                    {
                        a = this.Mesure.LinkElements[this.Mesure.LinkElements.Count - 1].Position;
                    }

                    double b = Math.Max(a, this.LocalReference.LinkLength);
                    // Math.Max returns NaN when either value is NaN, so the non-NaN value is taken
                    // instead; an end that is still NaN throws.
                    if (double.IsNaN(b))
                    {
                        if (double.IsNaN(a))
                        {
                            b = this.LocalReference.LinkLength;
                        }
                        else
                        {
                            b = a;
                        }
                    }

                    if (double.IsNaN(b))
                    {
                        throw new ArgumentException("End of fiber cannot be NaN.");
                    }

                    return b;
                }
                else
                {
                    double childHrdFarthestPos = double.NegativeInfinity;

                    foreach (LinkElement child in this.FirstSplitter.ChildHrds)
                    {
                        if (childHrdFarthestPos < child.Hrd.Position)
                        {
                            childHrdFarthestPos = child.Hrd.Position;
                        }
                    }

                    return childHrdFarthestPos;
                }
            }

            /// <summary>
            /// Fills ThresholdProfile up to GetFartherPosition. It writes a flat healthy level for
            /// a point-to-point line or when there is no first splitter. Otherwise it writes a
            /// falling ramp up to the first splitter and, when that splitter has failing HRDs, a
            /// level after it derived from the share of failing ports.
            /// </summary>
            private void BuiltThresholdProfile()
            {
                double length = this.GetFartherPosition();

                if (!double.IsNaN(length))
                {
                    int size = this.ConvertPositionToProfileIndex(length);
                    this.ThresholdProfile = new double[size];
                    int i = 0;
                    double apparentLossOfAllHealthyHrd;

                    // The healthy level is three quarters of the validator's loss deviation fail
                    // limit (for example 1.5 for 2.0), else the measure limit, else
                    // double.MaxValue.
                    if (this.Validator != null)
                    {
                        apparentLossOfAllHealthyHrd = (this.Validator.Threshold.Monitoring.LossDeviation.Fail * 3.0) / 4.0;
                    }
                    else if (this.Mesure.Thresholds.Monitoring != null)
                    {
                        apparentLossOfAllHealthyHrd = this.Mesure.Thresholds.Monitoring.LossDeviation.Fail;
                    }
                    else
                    {
                        apparentLossOfAllHealthyHrd = double.MaxValue;
                    }

                    if (this.FirstSplitter == null || double.IsInfinity(this.FirstSplitter.SplitterNode.Position))
                    {
                        while (i < this.ConvertPositionToProfileIndex(length))
                        {
                            this.ThresholdProfile[i] = apparentLossOfAllHealthyHrd;
                            i++;
                        }

                        return;
                    }

                    /* There is an unexpected ajasate_splitter in a fault at link start and with an HRD in Loss Lower than
                     * the PIL Level. In that case the first Slitter must be more sensitive than apparentLoss.
                     * Works also with LLD
                     */
                    while (i < this.ConvertPositionToProfileIndex(this.FirstSplitter.SplitterNode.Position))
                    {
                        // Before the splitter: LossToSearch minus 1, minus 0.000025 per unit of
                        // position, never under 1. Example: LossToSearch 3 at position 2000 gives
                        // 1.95.
                        double conversedPosition = this.ConvertProfileIndexToPosition(i);
                        double thresholdValue = Math.Max(minLossToDetectOnF1, this.LossToSearch - minLossToDetectOnF1 - (conversedPosition * 0.000025));
                        this.ThresholdProfile[i] = thresholdValue;
                        i++;
                    }

                    // Without a failing HRD, the entries after the splitter stay 0.0.
                    if (this.FirstSplitter.HasFailHrd)
                    {
                        /* 1RST loss deviation bigger or equal to apparentLossOfAllHealthyHrd so let's use it */
                        double global = 0;
                        double fail = 0;
                        List<double> hrdInFailPosition = new List<double>();
                        List<double> hrdPosition = new List<double>();

                        foreach (LinkElement child in this.FirstSplitter.ChildHrds)
                        {
                            hrdPosition.Add(child.Hrd.Position);

                            if (child.Hrd.HrdFaultStatus == MeasureState.Fail)
                            {
                                hrdInFailPosition.Add(child.Hrd.Position);
                            }
                        }

                        // Failing positions are sorted so the counter below can step through them
                        // in order.
                        fail = hrdInFailPosition.Count;
                        hrdInFailPosition.Sort();

                        // The total port count is the splitter ratio, or the sum of the child
                        // splitters' ratios when there are child splitters.
                        if (this.FirstSplitter.ChildSplitter.Count == 0)
                        {
                            global = this.FirstSplitter.SplitterNode.SplitterRatio;
                        }
                        else
                        {
                            foreach (Splitter child in this.FirstSplitter.ChildSplitter)
                            {
                                global += child.SplitterNode.SplitterRatio;
                            }
                        }

                        apparentLossOfAllHealthyHrd = this.ComputeApparentLoss(global, fail, apparentLossOfAllHealthyHrd);
                        int indexInProfileTabHrd = 0; // tab pulse in position => 200 200 ... 300 300 ...
                        int indexTabHrd = 0;          // tab numerous of hrd positions => 5.3 5.3 8.4 8.4 ...
                        /* Write only Dxy != 0 */
                        i--;

                        // Past each HRD position, the total and failing counts drop by one,
                        // floored at 0. Each entry is the apparent loss of LossToSearch on the
                        // remaining ports, but not below the healthy level.
                        while (++i < this.ThresholdProfile.Length)
                        {
                            if (hrdPosition[indexTabHrd] < this.ConvertPositionToProfileIndex(i))
                            {
                                /* 1 hrd become healthy -> less the fail number */
                                global--;
                                global = Math.Max(global, 0.0);

                                if (indexTabHrd < hrdPosition.Count - 1)
                                {
                                    indexTabHrd++;
                                }
                            }

                            if (hrdInFailPosition[indexInProfileTabHrd] < this.ConvertPositionToProfileIndex(i))
                            {
                                /* 1 hrd become healthy -> less the fail number */
                                fail--;
                                fail = Math.Max(fail, 0.0);

                                /* stay to the end */
                                if (indexInProfileTabHrd < hrdInFailPosition.Count - 1)
                                {
                                    indexInProfileTabHrd++;
                                }
                            }

                            this.ThresholdProfile[i] = Math.Max(this.ComputeApparentLoss(global, fail, this.LossToSearch), apparentLossOfAllHealthyHrd);
                        }
                    }
                }
            }

            /// <summary>
            /// Ceiling of the position: one entry per unit.
            /// </summary>
            private int ConvertPositionToProfileIndex(double position)
            {
                return (int)Math.Ceiling(position / 1.0);
            }

            private double ConvertProfileIndexToPosition(int index)
            {
                return index * 1.0;
            }

            /// <summary>
            /// Loss seen through a splitter of nbPortTot ports when nbAffectedPort of them lose
            /// loss dB. Example: 8 ports, 2 affected and 3 dB give -10·log10((6 + 2·0.501) / 8) ≈
            /// 0.58 dB.
            /// </summary>
            private double ComputeApparentLoss(double nbPortTot, double nbAffectedPort, double loss)
            {
                if (nbPortTot < 0.0 || nbPortTot < 0.0)
                {
                    return 0.0;
                }

                return -10.0 * Math.Log10((nbPortTot - nbAffectedPort + (nbAffectedPort * Math.Pow(10.0, -loss / 10.0))) / nbPortTot);
            }

            #endregion

            /// <summary>
            /// Threshold at a position, or 0.0 beyond the end of the profile. The profile must have
            /// been built by setting LossToSearch.
            /// </summary>
            public double GetThresholdAtPosition(double position)
            {
                int index = this.ConvertPositionToProfileIndex(position);

                if (index > this.ThresholdProfile.Length - 1)
                {
                    return 0.0;
                }

                return this.ThresholdProfile[index];
            }
        }

        /// <summary>
        /// One splitter node, with its active HRDs, its reference HRDs, the fault status of each
        /// HRD and deviation statistics. The constructor's call order matters: HRD status is set
        /// before the statistics that filter on it.
        /// </summary>
        [Serializable]
        public class Splitter
        {
            #region Constructor

            public Splitter()
            {
                this.splitterNode = null;
                this.stage = -1;
                this.parentSplitter = null;
                this.childSplitter = new List<Splitter>();
                this.childHrds = new LinkElementCollection();
                this.childHrdsRef = new LinkElementCollection();
                this.faultIsolationLocation = SplitterFaultIsolation.None;
                this.validator = null;
                this.state = MeasureState.None;
                this.nbFailHrd = -1;
                this.nbHrdWithMinSNR = -1;
                this.hrdWithMaxLossDeviationAndLowSNR = null;
                this.firstHrdInFault = null;
                this.firstSplitterWithFaultBefore = null;
                this.firstSplitterWithFaultAfter = null;
            }

            public Splitter(LinkElement splitterNode, LinkElement refSplitterNode, Splitter parent, ThresholdsValidator validator)
                : this()
            {
                this.validator = validator;
                this.parentSplitter = parent;
                this.splitterNode = splitterNode;

                /* Get the childHrds */
                LinkElementCollection nodeCollection = new LinkElementCollection();
                nodeCollection.Add(splitterNode);

                // Active HRDs anywhere under the measure node.
                foreach (LinkElement hrd in LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(nodeCollection))
                {
                    if (hrd.Hrd.Status == HrdStatus.Active)
                    {
                        this.childHrds.Add(hrd);
                    }
                }

                /* Get the childHrds */
                nodeCollection = new LinkElementCollection();
                nodeCollection.Add(refSplitterNode);

                // All HRDs under the reference node, without a status filter, used to match
                // deviations.
                foreach (LinkElement hrd in LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(nodeCollection))
                {
                    this.childHrdsRef.Add(hrd);
                }

                this.DetermineHrdFaultStatus();
                this.ComputeLossDeviationStat();
                this.ComputeGlobalLossDeviationStat();
                this.ListHrdOnPorts();
            }

            #endregion

            #region Subclass

            /// <summary>
            /// Min, max, mean and sample standard deviation of a list; all NaN for an empty list.
            /// Example: 1, 2 and 3 give a mean of 2 and std sqrt((14 - 12) / 2) = 1.
            /// </summary>
            [Serializable]
            public class Statistics
            {
                #region Private Members

                private double mean;
                private double std;
                private double min;
                private double max;
                private List<double> tab;

                #endregion

                #region Constructor

                /// <summary>
                /// The default instance starts min at +infinity and max at -infinity, so its Spread
                /// is -infinity until values are set.
                /// </summary>
                public Statistics()
                {
                    this.min = double.PositiveInfinity;
                    this.max = double.NegativeInfinity;
                    this.mean = double.NaN;
                    this.std = double.NaN;
                    this.tab = new List<double>();
                }

                public Statistics(List<double> tab)
                    : this()
                {
                    this.tab = tab;
                    this.ComputeStats();
                }

                #endregion

                #region Properties
                public double Mean
                {
                    get
                    {
                        return this.mean;
                    }

                    set
                    {
                        this.mean = value;
                    }
                }

                public double Std
                {
                    get
                    {
                        return this.std;
                    }

                    set
                    {
                        this.std = value;
                    }
                }

                public double Min
                {
                    get
                    {
                        return this.min;
                    }

                    set
                    {
                        this.min = value;
                    }
                }

                public double Max
                {
                    get
                    {
                        return this.max;
                    }

                    set
                    {
                        this.max = value;
                    }
                }

                public double Spread
                {
                    get
                    {
                        return this.max - this.min;
                    }

                    set
                    {
                        throw new NotSupportedException("Setting the HasFailHrd property is not supported");
                    }
                }

                public List<double> Tab
                {
                    get
                    {
                        return this.tab;
                    }

                    set
                    {
                        this.tab = value;

                        // An empty list replaces the values but keeps the previous statistics.
                        if (this.tab.Count != 0)
                        {
                            this.ComputeStats();
                        }
                    }
                }

                #endregion

                #region Methods
                private void ComputeStats()
                {
                    if (this.tab.Count == 0)
                    {
                        this.max = double.NaN;
                        this.mean = double.NaN;
                        this.min = double.NaN;
                        this.std = double.NaN;
                    }
                    else
                    {
                        double m2 = 0;
                        double m = 0;

                        for (int idx = 0; idx < this.tab.Count; idx++)
                        {
                            double val = this.tab[idx];

                            this.min = val < this.min ? val : this.min;
                            this.max = val > this.max ? val : this.max;

                            m2 += val * val;
                            m += val;
                        }

                        this.mean = m / this.tab.Count;
                        // The variance comes from the sums of values and squares, divided by count
                        // - 1. The absolute value keeps a small negative rounding result out of
                        // Sqrt.
                        this.std = Math.Sqrt(Math.Abs((m2 - ((m * m) / this.tab.Count)) / (this.tab.Count - 1)));
                    }
                }
                #endregion
            } //// End of statistics class.

            #endregion

            #region Fields

            private LinkElement splitterNode;
            private Splitter parentSplitter;
            private List<Splitter> childSplitter;
            private LinkElementCollection childHrds;
            private LinkElementCollection childHrdsRef;      // also for group element collection
            private int stage;
            private SplitterFaultIsolation faultIsolationLocation;
            private ThresholdsValidator validator;
            private MeasureState state;
            private LinkElement firstHrdInFault;
            private Splitter firstSplitterWithFaultBefore;
            private Splitter firstSplitterWithFaultAfter;
            /// <summary>
            /// Maps each port index, in Links order, to the HRDs found on that port.
            /// </summary>
            private Dictionary<int, LinkElementCollection> hrdListByPort;

            // for fault isolation
            private LinkElement hrdWithMaxLossDeviationAndLowSNR;

            // For deviation statistics
            private int nbFailHrd;
            private int nbHrdWithMinSNR;
            private Statistics lossDeviationOfHrdWithLowSNR;
            private Statistics lossDeviationOfFailHrdWithHighSNR;
            private Statistics lossDeviationOfHrdWithHighSNR;
            private Statistics globalLossDeviationOfFailHrdWithHighSNR;
            private Statistics globalLossDeviationOfHrdWithLowSNR;
            private Statistics globalLossDeviationOfHrdWithHighSNR;

            #endregion

            #region Properties

            public LinkElement SplitterNode
            {
                get
                {
                    return this.splitterNode;
                }

                // Setting the node appends the HRDs found under it to ChildHrds, without clearing
                // them or filtering on status.
                set
                {
                    this.splitterNode = value;
                    LinkElementCollection collection = new LinkElementCollection();
                    collection.Add(this.splitterNode);

                    foreach (LinkElement hrd in LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(collection))
                    {
                        this.childHrds.Add(hrd);
                    }
                }
            }

            [XmlIgnore]
            public Splitter ParentSplitter
            {
                get
                {
                    return this.parentSplitter;
                }

                set
                {
                    this.parentSplitter = value;
                }
            }

            [XmlArray("ChildSplitters")]
            [XmlArrayItem("Splitter", typeof(Splitter))]
            public List<Splitter> ChildSplitter
            {
                get
                {
                    return this.childSplitter;
                }

                set
                {
                    this.childSplitter = value;
                }
            }

            public LinkElementCollection ChildHrds
            {
                get
                {
                    return this.childHrds;
                }

                set
                {
                    this.childHrds = value;
                }
            }

            public LinkElementCollection ChildHrdsRef
            {
                get
                {
                    return this.childHrdsRef;
                }

                set
                {
                    this.childHrdsRef = value;
                }
            }

            public LinkElement FirstHrdInFault
            {
                get
                {
                    // Nearest failing child HRD by HRD position, cached once found. It stays null,
                    // and is searched again on the next read, when none failed.
                    if (this.firstHrdInFault == null)
                    {
                        double DxFartherHrd = double.PositiveInfinity;

                        foreach (LinkElement fail in this.ChildHrds)
                        {
                            if (fail.Hrd.HrdFaultStatus == MeasureState.Fail && fail.Hrd.Position < DxFartherHrd)
                            {
                                DxFartherHrd = fail.Hrd.Position;
                                this.firstHrdInFault = fail;
                            }
                        }
                    }

                    return this.firstHrdInFault;
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstHrdInFault property is not supported");
                }
            }

            public double FirstHrdInFaultPosition
            {
                get
                {
                    if (this.firstHrdInFault == null)
                    {
                        double DxFartherHrd = double.PositiveInfinity;

                        foreach (LinkElement fail in this.ChildHrds)
                        {
                            if (fail.Hrd.HrdFaultStatus == MeasureState.Fail && fail.Hrd.Position < DxFartherHrd)
                            {
                                DxFartherHrd = fail.Hrd.Position;
                                this.firstHrdInFault = fail;
                            }
                        }
                    }

                    if (this.firstHrdInFault != null)
                    {
                        return this.firstHrdInFault.Hrd.Position;
                    }
                    else
                    {
                        return double.NaN;
                    }
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstHrdInFaultPosition property is not supported");
                }
            }

            public Splitter FirstSplitterWithFaultBefore
            {
                get
                {
                    // Child splitter marked FaultIsBefore with the smallest position; if none
                    // compares below infinity, the last such child in list order. The result is
                    // cached, so the child isolations must be set first.
                    if (this.firstSplitterWithFaultBefore == null)
                    {
                        double DxFarthestSplitter = double.PositiveInfinity;

                        foreach (Splitter subSplitter in this.ChildSplitter)
                        {
                            if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsBefore &&
                                subSplitter.SplitterNode.Position < DxFarthestSplitter)
                            {
                                DxFarthestSplitter = subSplitter.SplitterNode.Position;
                                this.firstSplitterWithFaultBefore = subSplitter;
                            }
                        }

                        if (this.firstSplitterWithFaultBefore == null)
                        {
                            foreach (Splitter subSplitter in this.ChildSplitter)
                            {
                                if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsBefore)
                                {
                                    this.firstSplitterWithFaultBefore = subSplitter;
                                }
                            }
                        }
                    }

                    return this.firstSplitterWithFaultBefore;
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstSplitterInFault property is not supported");
                }
            }

            public double FirstSplitterWithFaultBeforePosition
            {
                get
                {
                    if (this.firstSplitterWithFaultBefore == null)
                    {
                        double DxFarthestSplitter = double.PositiveInfinity;

                        foreach (Splitter subSplitter in this.ChildSplitter)
                        {
                            if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsBefore &&
                                subSplitter.SplitterNode.Position < DxFarthestSplitter)
                            {
                                DxFarthestSplitter = subSplitter.SplitterNode.Position;
                                this.firstSplitterWithFaultBefore = subSplitter;
                            }
                        }

                        if (this.firstSplitterWithFaultBefore == null)
                        {
                            foreach (Splitter subSplitter in this.ChildSplitter)
                            {
                                if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsBefore)
                                {
                                    this.firstSplitterWithFaultBefore = subSplitter;
                                }
                            }
                        }
                    }

                    if (this.firstSplitterWithFaultBefore != null)
                    {
                        return this.firstSplitterWithFaultBefore.SplitterNode.Position;
                    }
                    else
                    {
                        return double.NaN;
                    }
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstSplitterInFaultPosition property is not supported");
                }
            }

            public Splitter FirstSplitterWithFaultAfter
            {
                get
                {
                    // Same search for children marked FaultIsAfter, cached in the same way.
                    if (this.firstSplitterWithFaultAfter == null)
                    {
                        double DxFarthestSplitter = double.PositiveInfinity;

                        foreach (Splitter subSplitter in this.ChildSplitter)
                        {
                            if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter &&
                                subSplitter.SplitterNode.Position < DxFarthestSplitter)
                            {
                                DxFarthestSplitter = subSplitter.SplitterNode.Position;
                                this.firstSplitterWithFaultAfter = subSplitter;
                            }
                        }

                        if (this.firstSplitterWithFaultAfter == null)
                        {
                            foreach (Splitter subSplitter in this.ChildSplitter)
                            {
                                if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter)
                                {
                                    this.firstSplitterWithFaultAfter = subSplitter;
                                }
                            }
                        }
                    }

                    return this.firstSplitterWithFaultAfter;
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstSplitterInFault property is not supported");
                }
            }

            public double FirstSplitterWithFaultAfterPosition
            {
                get
                {
                    if (this.firstSplitterWithFaultAfter == null)
                    {
                        double DxFarthestSplitter = double.PositiveInfinity;

                        foreach (Splitter subSplitter in this.ChildSplitter)
                        {
                            if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter &&
                                subSplitter.SplitterNode.Position < DxFarthestSplitter)
                            {
                                DxFarthestSplitter = subSplitter.SplitterNode.Position;
                                this.firstSplitterWithFaultAfter = subSplitter;
                            }
                        }

                        if (this.firstSplitterWithFaultAfter == null)
                        {
                            foreach (Splitter subSplitter in this.ChildSplitter)
                            {
                                if (subSplitter.FaultIsolationLocation == SplitterFaultIsolation.FaultIsAfter)
                                {
                                    this.firstSplitterWithFaultAfter = subSplitter;
                                }
                            }
                        }
                    }

                    if (this.firstSplitterWithFaultAfter != null)
                    {
                        return this.firstSplitterWithFaultAfter.SplitterNode.Position;
                    }
                    else
                    {
                        return double.NaN;
                    }
                }

                set
                {
                    throw new NotSupportedException("Setting the FirstSplitterInFaultPosition property is not supported");
                }
            }

            public Splitter.Statistics GlobalLossDeviationOfHrdWithHighSNR
            {
                get
                {
                    return this.globalLossDeviationOfHrdWithHighSNR;
                }

                set
                {
                    this.globalLossDeviationOfHrdWithHighSNR = value;
                }
            }

            public Splitter.Statistics GlobalLossDeviationOfHrdWithLowSNR
            {
                get
                {
                    return this.globalLossDeviationOfHrdWithLowSNR;
                }

                set
                {
                    this.globalLossDeviationOfHrdWithLowSNR = value;
                }
            }

            public Splitter.Statistics GlobalLossDeviationOfFailHrdWithHighSNR
            {
                get
                {
                    return this.globalLossDeviationOfFailHrdWithHighSNR;
                }

                set
                {
                    this.globalLossDeviationOfFailHrdWithHighSNR = value;
                }
            }

            public Splitter.Statistics LossDeviationOfHrdWithHighSNR
            {
                get
                {
                    return this.lossDeviationOfHrdWithHighSNR;
                }

                set
                {
                    this.lossDeviationOfHrdWithHighSNR = value;
                }
            }

            public Splitter.Statistics LossDeviationOfFailHrdWithHighSNR
            {
                get
                {
                    return this.lossDeviationOfFailHrdWithHighSNR;
                }

                set
                {
                    this.lossDeviationOfFailHrdWithHighSNR = value;
                }
            }

            public Splitter.Statistics LossDeviationOfHrdWithLowSNR
            {
                get
                {
                    return this.lossDeviationOfHrdWithLowSNR;
                }

                set
                {
                    this.lossDeviationOfHrdWithLowSNR = value;
                }
            }

            public LinkElement HrdWithMaxLossDeviationAndLowSNR
            {
                get
                {
                    // Low-SNR child HRD with the largest loss above its own ReferenceLoss; cached,
                    // and null when there is none.
                    if (this.hrdWithMaxLossDeviationAndLowSNR == null)
                    {
                        double maxDev = double.NegativeInfinity;
                        LinkElement HrdMaxDegWithLowSNR = null;

                        foreach (LinkElement val in this.childHrds)
                        {
                            if (val.Hrd.LossAccuracy == ValueAccuracy.Failure)
                            {
                                double dev = val.Hrd.Loss - val.Hrd.ReferenceLoss;

                                if (dev > maxDev)
                                {
                                    maxDev = dev;
                                    HrdMaxDegWithLowSNR = val;
                                }
                            }
                        }

                        this.hrdWithMaxLossDeviationAndLowSNR = HrdMaxDegWithLowSNR;
                    }

                    return this.hrdWithMaxLossDeviationAndLowSNR;
                }

                set
                {
                    throw new NotSupportedException("Setting the HrdWithMaxLossDeviationAndLowSNR property is not supported");
                }
            }

            public int Stage
            {
                get
                {
                    return this.stage;
                }

                set
                {
                    this.stage = value;
                }
            }

            public SplitterFaultIsolation FaultIsolationLocation
            {
                get
                {
                    return this.faultIsolationLocation;
                }

                set
                {
                    this.faultIsolationLocation = value;
                }
            }

            [XmlIgnore]
            public ThresholdsValidator Validator
            {
                get
                {
                    return this.validator;
                }

                set
                {
                    this.validator = value;
                }
            }

            [XmlIgnore]
            public Dictionary<int, LinkElementCollection> HrdListByPort
            {
                get
                {
                    return this.hrdListByPort;
                }
            }

            public bool HasFailHrd
            {
                get
                {
                    // Not cached: it reflects HrdFaultStatus at each read.
                    foreach (LinkElement child in this.childHrds)
                    {
                        if (child.Hrd.HrdFaultStatus == MeasureState.Fail)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                set
                {
                    throw new NotSupportedException("Setting the HasFailHrd property is not supported");
                }
            }

            public int NbHrdWithHighSNR
            {
                get
                {
                    // Counts the HRDs whose accuracy is not Failure, once; -1 means not yet
                    // counted.
                    if (this.nbHrdWithMinSNR == -1)
                    {
                        int count = 0;

                        foreach (LinkElement child in this.childHrds)
                        {
                            if (child.Hrd.LossAccuracy != ValueAccuracy.Failure)
                            {
                                count++;
                            }
                        }

                        this.nbHrdWithMinSNR = count;
                    }

                    return this.nbHrdWithMinSNR;
                }

                set
                {
                    throw new NotSupportedException("Setting the NbHrdWithMinSNR property is not supported");
                }
            }

            public int NbFailHrd
            {
                get
                {
                    // Counted once, so later status changes are not reflected.
                    if (this.nbFailHrd == -1)
                    {
                        int count = 0;

                        foreach (LinkElement child in this.childHrds)
                        {
                            if (child.Hrd.HrdFaultStatus == MeasureState.Fail)
                            {
                                count++;
                            }
                        }

                        this.nbFailHrd = count;
                    }

                    return this.nbFailHrd;
                }

                set
                {
                    throw new NotSupportedException("Setting the NbHrdWithMinSNR property is not supported");
                }
            }

            /// <summary>
            /// Pass if any HRD passed; otherwise stays None.
            /// </summary>
            public MeasureState State
            {
                get
                {
                    if (this.state == MeasureState.None)
                    {
                        /* There is at least one pass and no fail */
                        foreach (LinkElement child in this.childHrds)
                        {
                            if (child.Hrd.HrdFaultStatus == MeasureState.Pass)
                            {
                                return MeasureState.Pass;
                            }
                        }
                    }

                    return this.state;
                }

                set
                {
                    throw new NotSupportedException("Setting the State property is not supported");
                }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Loss deviations against the matching reference HRD, split into low-SNR (accuracy
            /// Failure), high-SNR, and failing high-SNR lists. HRDs without a reference match are
            /// left out.
            /// </summary>
            private void ComputeLossDeviationStat()
            {
                List<double> tabLossDevOfHrdWithLowSNR = new List<double>();
                List<double> tabLossDevOfHrdWithHighSNR = new List<double>();
                List<double> tabLossDevOfFailHrdWithHighSNR = new List<double>();

                foreach (LinkElement hrd in this.childHrds)
                {
                    LinkElement correspondingHrdOnRef = HrdDetection.FindMatchingHrd(hrd, this.childHrdsRef);
                    if (correspondingHrdOnRef != null)
                    {
                        if (hrd.Hrd.LossAccuracy == ValueAccuracy.Failure)
                        {
                            tabLossDevOfHrdWithLowSNR.Add(hrd.Hrd.Loss - correspondingHrdOnRef.Hrd.Loss);
                        }
                        else
                        {
                            tabLossDevOfHrdWithHighSNR.Add(hrd.Hrd.Loss - correspondingHrdOnRef.Hrd.Loss);

                            if (hrd.Hrd.HrdFaultStatus == MeasureState.Fail)
                            {
                                tabLossDevOfFailHrdWithHighSNR.Add(hrd.Hrd.Loss - correspondingHrdOnRef.Hrd.Loss);
                            }
                        }
                    }
                }

                this.LossDeviationOfHrdWithLowSNR = new Statistics(tabLossDevOfHrdWithLowSNR);
                this.LossDeviationOfHrdWithHighSNR = new Statistics(tabLossDevOfHrdWithHighSNR);
                this.LossDeviationOfFailHrdWithHighSNR = new Statistics(tabLossDevOfFailHrdWithHighSNR);
            }

            /// <summary>
            /// Same split, using each HRD's own ReferenceLoss instead of a matched reference HRD.
            /// </summary>
            private void ComputeGlobalLossDeviationStat()
            {
                List<double> tabLossDevOfHrdWithLowSNR = new List<double>();
                List<double> tabLossDevOfHrdWithHighSNR = new List<double>();
                List<double> tabLossDevOfFailHrdWithHighSNR = new List<double>();

                foreach (LinkElement hrd in this.childHrds)
                {
                    if (hrd.Hrd.LossAccuracy == ValueAccuracy.Failure)
                    {
                        tabLossDevOfHrdWithLowSNR.Add(hrd.Hrd.Loss - hrd.Hrd.ReferenceLoss);
                    }
                    else
                    {
                        tabLossDevOfHrdWithHighSNR.Add(hrd.Hrd.Loss - hrd.Hrd.ReferenceLoss);

                        if (hrd.Hrd.HrdFaultStatus == MeasureState.Fail)
                        {
                            tabLossDevOfFailHrdWithHighSNR.Add(hrd.Hrd.Loss - hrd.Hrd.ReferenceLoss);
                        }
                    }
                }

                this.GlobalLossDeviationOfHrdWithHighSNR = new Statistics(tabLossDevOfHrdWithHighSNR);
                this.GlobalLossDeviationOfFailHrdWithHighSNR = new Statistics(tabLossDevOfFailHrdWithHighSNR);
                this.GlobalLossDeviationOfHrdWithLowSNR = new Statistics(tabLossDevOfHrdWithLowSNR);
            }

            /// <summary>
            /// Sets HrdFaultStatus on the active HRDs placed directly on the ports: Fail when the
            /// validator fails them, Pass when they pass with Normal accuracy, unchanged otherwise.
            /// Passing HRDs whose deviation lies within 0.5 of the mean deviation of the failing
            /// Normal-accuracy HRDs, and whose reference accuracy is Normal, are then set to Fail
            /// as well. Example: failing deviations of 2.0 and 2.4 give a mean of 2.2, so a passing
            /// HRD at 1.9 is within 0.3 and becomes Fail.
            /// </summary>
            private void DetermineHrdFaultStatus()
            {
                // Without a validator, no status is set.
                if (this.Validator == null)
                {
                    return;
                }

                LinkElementCollection hrdOnPorts = new LinkElementCollection();
                MultiLinkElement split = this.SplitterNode as MultiLinkElement;

                /* Do not take into account hrd with failed LPE or LWL at validator.Threshold.Otdr level*/
                foreach (LinkElementCollection port in split.Links)
                {
                    foreach (LinkElement hrd in port)
                    {
                        if (hrd.Hrd != null && hrd.Hrd.Status == HrdStatus.Active)
                        {
                            hrdOnPorts.Add(hrd);
                        }
                    }
                }

                /* Create a statistic on the Deviation -> Stdev */
                List<double> dev = new List<double>();
                LinkElementCollection okHrd = new LinkElementCollection();

                foreach (LinkElement hrd in hrdOnPorts)
                {
                    MeasureState status = this.Validator.ValidateHrd(hrd, null, hrd.Hrd);

                    if (status == MeasureState.Fail)
                    {
                        hrd.Hrd.HrdFaultStatus = MeasureState.Fail;

                        if (hrd.Hrd.LossAccuracy == ValueAccuracy.Normal)
                        {
                            LinkElement matchingHrdOnRef = HrdDetection.FindMatchingHrd(hrd, this.childHrdsRef);

                            if (matchingHrdOnRef != null)
                            {
                                dev.Add(hrd.Hrd.Loss - matchingHrdOnRef.Hrd.Loss);
                            }
                        }
                    }
                    else
                    {
                        if (hrd.Hrd.LossAccuracy == ValueAccuracy.Normal)
                        {
                            hrd.Hrd.HrdFaultStatus = MeasureState.Pass;
                            okHrd.Add(hrd);
                        }
                    }
                }

                Statistics stat = new Statistics(dev);

                /* I tried to put the fail HRD in the OK series to compute stdev without impact of fail...
                 * without success ExpectedReference -> MinMax */
                if (!double.IsNaN(stat.Mean))
                {
                    foreach (LinkElement hrd in okHrd)
                    {
                        LinkElement matchingHrdOnRef = HrdDetection.FindMatchingHrd(hrd, this.ChildHrdsRef);

                        if (matchingHrdOnRef != null)
                        {
                            if (Math.Abs(hrd.Hrd.Loss - matchingHrdOnRef.Hrd.Loss - stat.Mean) < 0.5)
                            {
                                if (hrd.Hrd.ReferenceLossAccuracy == ValueAccuracy.Normal)
                                {
                                    hrd.Hrd.HrdFaultStatus = MeasureState.Fail;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Maps each port index, in Links order, to every HRD the enumerator finds on that
            /// port.
            /// </summary>
            private void ListHrdOnPorts()
            {
                Dictionary<int, LinkElementCollection> dico = new Dictionary<int, LinkElementCollection>();
                int port = 0;

                foreach (LinkElementCollection link in ((MultiLinkElement)(this.splitterNode)).Links)
                {
                    LinkElementCollection hrds = new LinkElementCollection();

                    foreach (LinkElement hrd in LinkElementCollectionTools.GetHrdEnumeratorInLinkElements(link))
                    {
                        hrds.Add(hrd);
                    }

                    dico.Add(port, hrds);
                    port++;
                }

                this.hrdListByPort = dico;
            }

            /// <summary>
            /// Returns null for an unknown port.
            /// </summary>
            public LinkElementCollection FindHrdOnPort(int port)
            {
                if (this.HrdListByPort.ContainsKey(port))
                {
                    return this.HrdListByPort[port];
                }

                return null;
            }

            #endregion
        }

        /// <summary>
        /// Candidate fault shared by the loss, reflectance and RBS searches. Position, deviations
        /// and thresholds start as NaN, and a NaN LossThreshold lets FindFaultByLoss accept the
        /// fault whatever its deviation.
        /// </summary>
        [Serializable]
        public class Fault : ICloneable
        {
            #region Private Members

            private LinkElement linkElement;
            private double position;
            private double lossDeviation;
            private double lossThreshold;
            private double reflectanceDeviation;
            private double reflectanceThreshold;
            private bool newEvent;
            private Ralsanex.Otdr.SinglePulseTrace detectionTrace;
            private bool inNoise;

            #endregion

            #region constructor
            public Fault()
            {
                this.LinkElement = null;
                this.Position = double.NaN;
                this.LossDeviation = double.NaN;
                this.LossThreshold = double.NaN;
                this.ReflectanceDeviation = double.NaN;
                this.ReflectanceThreshold = double.NaN;
                this.NewEvent = false;
                this.InNoise = false;
            }

            /// <summary>
            /// Takes the element's position; the element must not be null.
            /// </summary>
            public Fault(LinkElement fault)
                : this()
            {
                this.LinkElement = fault;
                this.Position = fault.Position;
            }

            #endregion

            #region Properties

            public LinkElement LinkElement
            {
                get
                {
                    return this.linkElement;
                }

                set
                {
                    this.linkElement = value;
                }
            }

            public double Position
            {
                get
                {
                    return this.position;
                }

                set
                {
                    this.position = value;
                }
            }

            public double LossDeviation
            {
                get
                {
                    return this.lossDeviation;
                }

                set
                {
                    this.lossDeviation = value;
                }
            }

            public double LossThreshold
            {
                get
                {
                    return this.lossThreshold;
                }

                set
                {
                    this.lossThreshold = value;
                }
            }

            public double ReflectanceDeviation
            {
                get
                {
                    return this.reflectanceDeviation;
                }

                set
                {
                    this.reflectanceDeviation = value;
                }
            }

            public double ReflectanceThreshold
            {
                get
                {
                    return this.reflectanceThreshold;
                }

                set
                {
                    this.reflectanceThreshold = value;
                }
            }

            public bool NewEvent
            {
                get
                {
                    return this.newEvent;
                }

                set
                {
                    this.newEvent = value;
                }
            }

            public Ralsanex.Otdr.SinglePulseTrace DetectionTrace
            {
                get
                {
                    return this.detectionTrace;
                }

                set
                {
                    this.detectionTrace = value;
                }
            }

            public bool InNoise
            {
                get
                {
                    return this.inNoise;
                }

                set
                {
                    this.inNoise = value;
                }
            }

            #endregion

            #region ICloneable Members
            /// <summary>
            /// MemberwiseClone copies every field, then the link element is cloned separately;
            /// DetectionTrace stays shared with the original.
            /// </summary>
            public virtual object Clone()
            {
                Fault outPut = (Fault)this.MemberwiseClone();
                outPut.CloneReferenceMembers();

                return outPut;
            }

            protected virtual void CloneReferenceMembers()
            {
                if (this.linkElement != null)
                {
                    this.linkElement = (LinkElement)this.linkElement.Clone();
                }
            }
            #endregion
        }

        /// <summary>
        /// Detection details from the trace comparison: trigger difference and threshold,
        /// averaging, SNRs, the fiber span, and the RBS windows before and after the event as
        /// positions and raw sample indices.
        /// </summary>
        [Serializable]
        public class RbsFault : Fault
        {
            #region Private Fields
            private double pulse;
            private double pulseWidth;
            private double startPosition;
            private double stopPosition;
            private int nbPtsAvg;
            private double adjustment;    // dB
            private double currSNR;
            private double endSNR;
            private double endFiberPosition;
            private double beginFiberPosition;
            private double triggerDeltaDB;
            private double triggerThreshold;

            private double rbsBeforePositionA;
            private double rbsBeforePositionB;
            private int rbsBeforePositionAidx;
            private int rbsBeforePositionBidx;
            private double rbsAfterPositionA;
            private double rbsAfterPositionB;
            private int rbsAfterPositionAidx;
            private int rbsAfterPositionBidx;

            /// <summary>
            /// Position where the comparison resumed after this fault.
            /// </summary>
            private double resetDeviationPosition;
            #endregion

            #region Constructor

            public RbsFault()
            {
                this.pulse = double.NaN;
                this.pulseWidth = double.NaN;
                this.startPosition = double.NaN;
                this.stopPosition = double.NaN;
                this.nbPtsAvg = 0;
                this.adjustment = double.NaN;
                this.currSNR = double.NaN;
                this.endSNR = double.NaN;
                this.endFiberPosition = double.NaN;
                this.beginFiberPosition = double.NaN;
            }

            /// <summary>
            /// delta is stored as LossDeviation.
            /// </summary>
            public RbsFault(double position, double delta, double pulse, double pulseWidth)
                : this()
            {
                this.Position = position;
                this.LossDeviation = delta;
                this.Pulse = pulse;
                this.PulseWidth = pulseWidth;
            }

            #endregion

            #region Properties

            public double StartPosition
            {
                get
                {
                    return this.startPosition;
                }

                set
                {
                    this.startPosition = value;
                }
            }

            public double StopPosition
            {
                get
                {
                    return this.stopPosition;
                }

                set
                {
                    this.stopPosition = value;
                }
            }

            public double Pulse
            {
                get
                {
                    return this.pulse;
                }

                set
                {
                    this.pulse = value;
                }
            }

            public double PulseWidth
            {
                get
                {
                    return this.pulseWidth;
                }

                set
                {
                    this.pulseWidth = value;
                }
            }

            public int NbPtsAvg
            {
                get
                {
                    return this.nbPtsAvg;
                }

                set
                {
                    this.nbPtsAvg = value;
                }
            }

            public double Adjustment
            {
                get
                {
                    return this.adjustment;
                }

                set
                {
                    this.adjustment = value;
                }
            }

            public double CurrSNR
            {
                get
                {
                    return this.currSNR;
                }

                set
                {
                    this.currSNR = value;
                }
            }

            public double EndSNR
            {
                get
                {
                    return this.endSNR;
                }

                set
                {
                    this.endSNR = value;
                }
            }

            public double BeginFiberPosition
            {
                get
                {
                    return this.beginFiberPosition;
                }

                set
                {
                    this.beginFiberPosition = value;
                }
            }

            public double EndFiberPosition
            {
                get
                {
                    return this.endFiberPosition;
                }

                set
                {
                    this.endFiberPosition = value;
                }
            }

            public double TriggerDeltaDB
            {
                get
                {
                    return this.triggerDeltaDB;
                }

                set
                {
                    this.triggerDeltaDB = value;
                }
            }

            public double TriggerThreshold
            {
                get
                {
                    return this.triggerThreshold;
                }

                set
                {
                    this.triggerThreshold = value;
                }
            }

            public double RbsAfterPositionA
            {
                get
                {
                    return this.rbsAfterPositionA;
                }

                set
                {
                    this.rbsAfterPositionA = value;
                }
            }

            public double RbsAfterPositionB
            {
                get
                {
                    return this.rbsAfterPositionB;
                }

                set
                {
                    this.rbsAfterPositionB = value;
                }
            }

            public int RbsAfterPositionAidx
            {
                get
                {
                    return this.rbsAfterPositionAidx;
                }

                set
                {
                    this.rbsAfterPositionAidx = value;
                }
            }

            public int RbsAfterPositionBidx
            {
                get
                {
                    return this.rbsAfterPositionBidx;
                }

                set
                {
                    this.rbsAfterPositionBidx = value;
                }
            }

            public double RbsBeforePositionA
            {
                get
                {
                    return this.rbsBeforePositionA;
                }

                set
                {
                    this.rbsBeforePositionA = value;
                }
            }

            public double RbsBeforePositionB
            {
                get
                {
                    return this.rbsBeforePositionB;
                }

                set
                {
                    this.rbsBeforePositionB = value;
                }
            }

            public int RbsBeforePositionAidx
            {
                get
                {
                    return this.rbsBeforePositionAidx;
                }

                set
                {
                    this.rbsBeforePositionAidx = value;
                }
            }

            public int RbsBeforePositionBidx
            {
                get
                {
                    return this.rbsBeforePositionBidx;
                }

                set
                {
                    this.rbsBeforePositionBidx = value;
                }
            }

            public double ResetDeviationPosition
            {
                get
                {
                    return this.resetDeviationPosition;
                }

                set
                {
                    this.resetDeviationPosition = value;
                }
            }

            #endregion
        }

        [Serializable]
        public class FaultCollection : Collection<Fault>, ICloneable
        {
            #region Constructors
            public FaultCollection()
            {
            }

            /// <summary>
            /// Wraps the given list rather than copying it, so changes show through both.
            /// </summary>
            public FaultCollection(IList<Fault> list)
                : base(list)
            {
            }

            #endregion

            #region CloneableMethods
            /// <summary>
            /// Deep copy: each fault is cloned, and null entries are kept.
            /// </summary>
            public virtual object Clone()
            {
                FaultCollection outPut = new FaultCollection();

                foreach (Fault fault in this.Items)
                {
                    if (fault != null)
                    {
                        outPut.Add((Fault)(fault.Clone()));
                    }
                    else
                    {
                        outPut.Add(fault);
                    }
                }

                return outPut;
            }
            #endregion
        }

        /// <summary>
        /// Collection of Rbs Faults.
        /// </summary>
        [Serializable]
        public class RbsFaultCollection : Collection<RbsFault>, ICloneable
        {
            #region Constructors
            public RbsFaultCollection()
            {
            }

            public RbsFaultCollection(IList<RbsFault> list)
                : base(list)
            {
            }

            #endregion

            #region CloneableMethods
            /// <summary>
            /// Deep copy: each RBS fault is cloned, and null entries are kept.
            /// </summary>
            public virtual object Clone()
            {
                RbsFaultCollection outPut = new RbsFaultCollection();

                foreach (RbsFault rbsFault in this.Items)
                {
                    if (rbsFault != null)
                    {
                        outPut.Add((RbsFault)(rbsFault.Clone()));
                    }
                    else
                    {
                        outPut.Add(rbsFault);
                    }
                }

                return outPut;
            }
            #endregion
        }
    }
}
