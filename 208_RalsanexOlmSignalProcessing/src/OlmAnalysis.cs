/*
 * Runs the per-wavelength OTDR link analysis for an OLM measurement and derives advisor ratings
 * from its results. Analyse, AnalyseOverview and Tier2Analysis filter the incoming traces, keep
 * the all-wavelength set in a field and pick the traces at CurrentWavelength. A multi-pulse event
 * analysis is then run and cached per wavelength, followed in a fixed order by echo and
 * end-of-link finding, link-element building, switch detection, template identification, diagnosis
 * and result filtering. OlmMeasurement must be assigned before ApplyAnalysis runs, since nearly
 * every stage dereferences it. The static rating methods map loss and ORL onto a 1 to 100 scale
 * centred on 80 and combine them as the lowest known value.
 */
using System;

using Ralsanex.Asn;
using Ralsanex.Asn.Otdr;
using Ralsanex.Kernos.Acquisition;
using Ralsanex.Otdr;
using Ralsanex.OtdrInterface.Ols;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm.SignalProcessing
{
    public partial class OlmAnalysis
    {
        #region Constructors

        /// <summary>
        /// Creates the per-wavelength multi-pulse cache, the multi-wavelength analysis and an empty
        /// end-of-link collection, which later analysis calls on this instance share across
        /// wavelengths.
        /// </summary>
        public OlmAnalysis()
        {
            this.multiPulseAnalysisCollection = new MultiPulseAnalysisCollection();
            this.multiWavelengthAnalysis = new MultiWavelengthAnalysis();
            this.endOfLinks = new EndOfLinkCollection();
            // NaN stands for no out-of-range position; the public getter returns it unchanged
            // until a position is assigned.
            this.outOfRangePosition = double.NaN;

            // Default for keep echoes during analysis should be false.
            this.keepEchoes = false;
            // Both flags are copied into every MultiPulseAnalysis that is created or reused here,
            // so a change takes effect on the next analysis run.
            this.doNotMergeEvents = false;
            this.doSkipEventValidation = false;
            this.isPointToMultipointAnalysis = false;
            if (this.dbsi != 0) { this.dbsi = 0; }
            if (this.dbei != 0) { this.dbei = 0; }
            if (this.dbwi != 0) { this.dbwi = 0; }
        }

        /// <summary>
        /// The global advisor rating is the lowest loss or ORL rating over all link results,
        /// skipping ratings that OlmMeasurement reports as unknown or unspecified. The start value
        /// 101 is above the highest possible rating of 100, so if no result contributed it survives
        /// and is stored as -1. Example: loss ratings 72 and 90 with an ORL rating of 65 give 65.
        /// Outside advisor mode the rating is set to 0.
        /// </summary>
        public static void ComputeAdvisorGlobalRating(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.AdvisorMode)
            {
                int rating = 101;
                foreach (LinkResult result in olmMeasurement.LinkResults)
                {
                    if ((!OlmMeasurement.IsAdvisorRatingUnknown(result.LossAdvisorRating)) && (!OlmMeasurement.IsAdvisorRatingUnspecified(result.LossAdvisorRating)))
                    {
                        rating = Math.Min(rating, result.LossAdvisorRating);
                    }
                    if ((!OlmMeasurement.IsAdvisorRatingUnknown(result.OrlAdvisorRating)) && (!OlmMeasurement.IsAdvisorRatingUnspecified(result.OrlAdvisorRating)))
                    {
                        rating = Math.Min(rating, result.OrlAdvisorRating);
                    }
                }
                if (rating > 100)
                {
                    olmMeasurement.AdvisorRating = -1;
                }
                else
                {
                    olmMeasurement.AdvisorRating = rating;
                }
            }
            else
            {
                olmMeasurement.AdvisorRating = 0;
            }
        }

        /// <summary>
        /// Uses the measurement's own LinkLength as the length term.
        /// </summary>
        public static void ComputeAdvisorLossRating(OlmMeasurement olmMeasurement, double wavelength)
        {
            ComputeAdvisorLossRating(olmMeasurement, wavelength, olmMeasurement.LinkLength);
        }

        /// <summary>
        /// Expected loss is linkLenght times the fiber model's typical attenuation plus 0.000025,
        /// plus a fixed 1.6. A loss equal to expected scores 80, and each 1.5 of extra loss lowers
        /// it by 20, clamped to 1..100. Example: length 10000 and attenuation 0.00035 give an
        /// expected 5.35; a loss of 6.85 rates 60, 3.85 rates 100, and 11.35 computes 0 and clamps
        /// to 1.
        /// </summary>
        public static void ComputeAdvisorLossRating(OlmMeasurement olmMeasurement, double wavelength, double linkLenght)
        {
            // The found result is dereferenced in both branches, so a link result for this
            // wavelength must already exist.
            LinkResult result = olmMeasurement.LinkResults.FindByWavelength(wavelength);
            if (olmMeasurement.AdvisorMode)
            {
                // A NaN loss cannot be rated; -1 is stored and the fiber model is never looked up.
                if (double.IsNaN(result.Loss))
                {
                    result.LossAdvisorRating = -1;
                    return;
                }
                PhysicalFiberCharacteristics fiberModel = GetSinglePulseTracePhysicalFiberCharacteristics(olmMeasurement.SinglePulseTraces, result.Wavelength);
                double expectedLoss = linkLenght * (fiberModel.TypicalFiberAttenuation + 0.000025) + 1.6;
                result.LossAdvisorRating = Math.Max(1, Math.Min(100, (int)Math.Round(80.0 - 20.0 * (result.Loss - expectedLoss) / 1.5)));
            }
            else
            {
                result.LossAdvisorRating = 0;
            }
        }

        /// <summary>
        /// Rates ORL from the larger of the forward and reverse integrated reflectance: -45 scores
        /// 80 and every 9 higher costs 20, clamped to 1..100. Example: a max of -36 gives 60, -54
        /// gives 100, -27 gives 40. A NaN Orl on the link result stores -1. Outside advisor mode
        /// nothing is written here, unlike the loss rating, which resets to 0.
        /// </summary>
        public static void ComputeAdvisorReturnLossRating(OlmMeasurement olmMeasurement, MultiPulseOrlIntegration integratedOrl)
        {
            if (olmMeasurement.AdvisorMode)
            {
                LinkResult result = olmMeasurement.LinkResults.FindByWavelength(integratedOrl.Wavelength);
                double nominalOrl = -45.0;
                double n = 9.0;
                double max = DspTools.Max(integratedOrl.IntegratedReflectance, integratedOrl.ReverseIntegratedReflectance);
                if (double.IsNaN(result.Orl))
                {
                    result.OrlAdvisorRating = -1;
                    return;
                }
                result.OrlAdvisorRating = Math.Max(1, Math.Min(100, (int)Math.Round(80.0 - 20.0 * ((max - nominalOrl) / n))));
            }
        }

        #endregion Constructors

        #region Public Constants

        /// <summary>
        /// When true, ApplyAnalysis forces test cord positions even for non-MPO measurements or
        /// when a cable template is used.
        /// </summary>
        public bool EnforceLaunchPosition
        {
            get { return enforceLaunchPosition; }
            set { enforceLaunchPosition = value; }
        }

        public bool CombineSwitchSubElements
        {
            get { return combineSwitchSubElements; }
            set { combineSwitchSubElements = value; }
        }

        /// <summary>
        /// False when no measurement is assigned; otherwise true for either of the two high-dynamic
        /// PON measurement type names.
        /// </summary>
        private bool IsHighDynamicMultiStagePon
        {
            get 
            { 
                return olmMeasurement != null &&
                    (olmMeasurement.IsMeasurementType("High Dynamic Fast PON") ||
                     olmMeasurement.IsMeasurementType("High Dynamic PON")); 
            }
        }

        public const double wavelengthEpsilon = 1e-12;

        #endregion Public Constants

        private const double positionEpsilon = 0.001;

        #region Private Members

        /// <summary>
        /// Holds one MultiPulseAnalysis per wavelength. Each analysis run reuses the stored
        /// instance for CurrentWavelength after clearing its event table, then stores it back.
        /// </summary>
        protected MultiPulseAnalysisCollection multiPulseAnalysisCollection;
        private OlmMeasurement olmMeasurement;
        private double currentWavelength;
        private MultiWavelengthAnalysis multiWavelengthAnalysis;
        private double outOfRangePosition;
        private bool keepEchoes;
        private bool doNotMergeEvents;
        private bool doSkipEventValidation;
        protected EndOfLinkCollection endOfLinks;
        /// <summary>
        /// Trace set from the last Analyse, AnalyseOverview or Tier2Analysis call. ApplyAnalysis
        /// reads it for switch detection, module info, link measurements and ORL integration across
        /// all wavelengths.
        /// </summary>
        protected SinglePulseTraceCollection allWavelengthsSinglePulseTraces;
        /// <summary>
        /// NaN by default; Tier2Analysis hands it to the end-of-link finder only for multimode
        /// measurements.
        /// </summary>
        private double forceEndOfFiberLossThreshold = double.NaN;
        private bool isPointToMultipointAnalysis;
        private LinkElementCollection linkTemplate;
        private int dbsi;
        private int dbei;
        private int dbwi;
        private OtdrParametersCollection iorAppliedCollection;
        private TestCordLengthLimitsCollection testCordLengthLimitsList;
        private bool cableTemplate;
        private bool enforceLaunchPosition;
        private bool combineSwitchSubElements;

        // Forces the presence of TestCord at measurement start/end position.
        private bool forceTestCordInsertion;

        public MultiPulseEchoFinder multiPulseEchoFinderForDebug;
        public MultiPulseAnalysis multiPulseAnalysisForDebug;

        #region Force End of Fiber Loss Threshold

        public double ForceEndOfFiberLossThreshold 
        { 
            get 
            { 
                return forceEndOfFiberLossThreshold; 
            }
            set 
            {
                this.forceEndOfFiberLossThreshold = value; 
            }
        }

        #endregion Force End of Fiber Loss Threshold

        internal bool ForceTestCordInsertion
        {
            get { return forceTestCordInsertion; }
            set { forceTestCordInsertion = value; }
        }

        public TestCordLengthLimitsCollection TestCordLengthLimitsList
        {
            get { return testCordLengthLimitsList; }
            set { testCordLengthLimitsList = value; }
        }

        private double testCordCalibratedLengthTolerance = double.NaN;
        public double TestCordCalibratedLengthTolerance
        {
            get { return testCordCalibratedLengthTolerance; }
        }

        /// <summary>
        /// When true, ApplyAnalysis skips MPO test-cord forcing unless EnforceLaunchPosition is
        /// set. It also skips the MPO short-link connector-to-splice retyping and the not-on-link
        /// tagging.
        /// </summary>
        public bool CableTemplate
        {
            get { return cableTemplate; }
            set { cableTemplate = value; }
        }

        #endregion Private Members

        #region Public Properties

        public OlmMeasurement OlmMeasurement
        {
            get { return this.olmMeasurement; }
            set { this.olmMeasurement = value; }
        }

        public double CurrentWavelength
        {
            get { return this.currentWavelength; }
            set { this.currentWavelength = value; }
        }
        
        public double OutOfRangePosition
        {
            get { return this.outOfRangePosition; }
        }

        public bool KeepEchoes
        {
            get { return keepEchoes; }
            set { keepEchoes = value; }
        }

        /// <summary>
        /// Write-only; copied into each MultiPulseAnalysis at its next run.
        /// </summary>
        public bool DoNotMergeEvents
        {
            set { this.doNotMergeEvents = value; }
        }
 
        public bool DoSkipEventValidation
        {
            set { this.doSkipEventValidation = value; }
        }
 
        /// <summary>
        /// When true, ApplyMultiPulseAnalysis skips echo identification; Tier2Analysis runs echo
        /// identification regardless of this flag.
        /// </summary>
        public bool IsPointToMultipointAnalysis
        {
            get { return this.isPointToMultipointAnalysis; }
            set { this.isPointToMultipointAnalysis = value; }
        }

        public LinkElementCollection LinkTemplate
        {
            get { return this.linkTemplate; }
            set { this.linkTemplate = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Only the multi-pulse cache entry for that wavelength is affected; end-of-link results
        /// and the stored trace set stay as they are.
        /// </summary>
        public void Clear(double wavelength)
        {
            this.multiPulseAnalysisCollection.Clear(wavelength);
        }

        /// <summary>
        /// Takes the same path as Analyse but uses the early-analysis trace filter and always runs
        /// as a non-final analysis. As a result, diagnosis runs only the connectivity and
        /// launch/receive checks.
        /// </summary>
        public virtual void AnalyseOverview(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
        {
            OlmPerformanceCounterCategory.Current.AnalysisBegin();

            try
            {
                // The filtered set replaces the argument and is kept in the field, because
                // ApplyAnalysis reads the all-wavelength traces from the field rather than from a
                // parameter.
                allWavelengthsSinglePulseTraces = FilterEarlyAnalysisSinglePulseTraces(allWavelengthsSinglePulseTraces);
                this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;

                SinglePulseTraceCollection singlePulseTraces = FilterSinglePulseTraces(allWavelengthsSinglePulseTraces, this.currentWavelength);

                // With no trace at the current wavelength, the method returns early; AnalysisEnd
                // still runs in the finally block.
                if (singlePulseTraces.Count == 0)
                {
                    return;
                }

                ApplyAnalysis(singlePulseTraces, false);
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
            }
        }

        /// <summary>
        /// Filters the traces for final analysis, keeps the result as the shared trace set and
        /// analyses CurrentWavelength. finalAnalysis selects the full link check and is also
        /// forwarded to template identification and result filtering.
        /// </summary>
        public virtual void Analyse(SinglePulseTraceCollection allWavelengthsSinglePulseTraces, bool finalAnalysis)
        {
            OlmPerformanceCounterCategory.Current.AnalysisBegin();

            try
            {
                allWavelengthsSinglePulseTraces = FilterFinalAnalysisSinglePulseTraces(allWavelengthsSinglePulseTraces);

                this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;

                SinglePulseTraceCollection singlePulseTraces = FilterSinglePulseTraces(allWavelengthsSinglePulseTraces, this.currentWavelength);

                // When CurrentWavelength has no trace, nothing is analysed and no link elements
                // change; the performance counter is still closed in the finally block.
                if (singlePulseTraces.Count == 0)
                {
                    return;
                }

                ApplyAnalysis(singlePulseTraces, finalAnalysis);
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
            }
        }

        /// <summary>
        /// Runs only the multi-pulse analysis and the overview end-of-link search for
        /// CurrentWavelength, writing into the shared endOfLinks collection. Unlike the Analyse
        /// methods, it leaves the stored all-wavelength trace set untouched and builds no link
        /// elements.
        /// </summary>
        public void FindOverviewEndOfLink(SinglePulseTraceCollection singlePulseTraces)
        {
            OlmPerformanceCounterCategory.Current.AnalysisBegin();

            try
            {
                singlePulseTraces = FilterEarlyAnalysisSinglePulseTraces(singlePulseTraces, this.CurrentWavelength);

                // ApplyMultiPulseAnalysis reads the first trace, so an empty set has to return
                // before that call.
                if (singlePulseTraces.Count == 0)
                    return;

                MultiPulseAnalysis multiPulseAnalysis = ApplyMultiPulseAnalysis(singlePulseTraces);

                EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
                endOfLinkFinder.OlmMeasurement = olmMeasurement;
                endOfLinkFinder.CurrentWavelength = currentWavelength;
                endOfLinkFinder.EndOfLinks = this.endOfLinks;
                endOfLinkFinder.FindOverviewEndOfLink(singlePulseTraces, multiPulseAnalysis);
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
            }
        }

        /// <summary>
        /// Repeats the multi-pulse analysis inline rather than calling ApplyMultiPulseAnalysis, so
        /// echo identification always runs. It then performs a full end-of-link search, removes
        /// echoes unless KeepEchoes is set, and builds link elements from the multi-wavelength
        /// analysis. The collection created here is what gets returned, and it is returned empty on
        /// either early exit.
        /// </summary>
        public LinkElementCollection Tier2Analysis(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
        {
            OlmPerformanceCounterCategory.Current.AnalysisBegin();
            
            LinkElementCollection linkElements = new LinkElementCollection();
            
            try
            {
                // The traces are stored unfiltered here, unlike in Analyse and AnalyseOverview.
                this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;
                
                SinglePulseTraceCollection singlePulseTraces = FilterSinglePulseTraces(allWavelengthsSinglePulseTraces, this.currentWavelength);
                
                if (singlePulseTraces.Count == 0)
                    return linkElements;

                // The first trace's fiber characteristics feed the multi-pulse analysis, so
                // without any there is nothing to analyse.
                if (singlePulseTraces[0].PhysicalFiberCharacteristics.Count == 0)
                    return linkElements;

                // Echo status on the traces is reset before the analysis runs; IdentifyEcho below
                // sets it again from the new event table.
                MultiPulseEchoFinder.ClearEchoStatus(singlePulseTraces);

                MultiPulseAnalysis multiPulseAnalysis = multiPulseAnalysisCollection.Get(this.currentWavelength);
                if (multiPulseAnalysis == null)
                    multiPulseAnalysis = new MultiPulseAnalysis();
                else
                    multiPulseAnalysis.MultiPulseEventTable.Clear();

                multiPulseAnalysis.OlmMeasurement = this.olmMeasurement;
                multiPulseAnalysis.CurrentWavelength = this.currentWavelength;
                multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;
                multiPulseAnalysis.DoNotMergeEvents = this.doNotMergeEvents;
                multiPulseAnalysis.DoSkipEventValidation = this.doSkipEventValidation;
                multiPulseAnalysis.Analyse(singlePulseTraces);
                this.multiPulseAnalysisCollection.Set(multiPulseAnalysis, this.currentWavelength);

                MultiPulseEchoFinder multiPulseEchoFinder = new MultiPulseEchoFinder();
                multiPulseEchoFinder.OlmMeasurement = this.olmMeasurement;
                multiPulseEchoFinder.IdentifyEcho(singlePulseTraces, multiPulseAnalysis);

                EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
                endOfLinkFinder.OlmMeasurement = olmMeasurement;
                endOfLinkFinder.CurrentWavelength = currentWavelength;
                endOfLinkFinder.EndOfLinks = this.endOfLinks;
                endOfLinkFinder.FindEndOfLink(singlePulseTraces, multiPulseAnalysis, true);

                // Only multimode measurements get an end of link forced by the loss threshold;
                // with the default threshold the finder receives NaN.
                if (IsMultiModeMeasurement(olmMeasurement))
                    endOfLinkFinder.ForceEndOFLinkWithLossThreshold(forceEndOfFiberLossThreshold, multiPulseAnalysis);
                if (!keepEchoes)
                    multiPulseAnalysis.RemoveEchoes();

                // Out-of-range is reevaluated after echo removal and before the end-of-fiber
                // update, so both steps work on the final event table.
                endOfLinkFinder.ReevaluateOutOfRange(multiPulseAnalysis.MultiPulseEventTable);
                multiPulseAnalysis.UpdateEndOfFiberEvent(endOfLinks);

                // linkElements is passed in here and is the collection this method returns. The
                // end-of-link result from the multi-wavelength analysis then marks the
                // end-of-fiber element and the out-of-range positions.
                EndOfLinkCollection endOfLinkCollection = ApplyMultiWavelengthAnalysis(linkElements);
                IdentifyEndOfFiberElement(linkElements, endOfLinkCollection);

                SetOutOfRangePositions(linkElements, endOfLinkCollection);

                ApplyUserIOR(singlePulseTraces);

                // Link measurements are updated from every stored wavelength, not only from the
                // traces at CurrentWavelength.
                UpdateLinkMeasurements(this.allWavelengthsSinglePulseTraces, false);

                CleanFinalResults(linkElements, false);
                StoreMultiPulseAttributeInData();
                LinkElementCollectionTools.UpdateHiddenSections(this.OlmMeasurement.LinkElements);
            }
            finally
            {
                OlmPerformanceCounterCategory.Current.AnalysisEnd();
            }

            return linkElements;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Reuses the cached analysis for CurrentWavelength with its event table cleared, or
        /// creates a new one, configures it from this instance and stores it back before echo
        /// identification. The caller must pass a non-empty set, because the first trace supplies
        /// the fiber characteristics.
        /// </summary>
        private MultiPulseAnalysis ApplyMultiPulseAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {
            MultiPulseEchoFinder.ClearEchoStatus(singlePulseTraces);

            MultiPulseAnalysis multiPulseAnalysis = this.multiPulseAnalysisCollection.Get(this.currentWavelength);
            if (multiPulseAnalysis == null)
                multiPulseAnalysis = new MultiPulseAnalysis();
            else
                multiPulseAnalysis.MultiPulseEventTable.Clear();

            multiPulseAnalysis.OlmMeasurement = this.olmMeasurement;
            multiPulseAnalysis.CurrentWavelength = this.currentWavelength;
            multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;
            multiPulseAnalysis.DoNotMergeEvents = this.doNotMergeEvents;
            multiPulseAnalysis.DoSkipEventValidation = this.doSkipEventValidation;
            multiPulseAnalysis.Analyse(singlePulseTraces);

            this.multiPulseAnalysisCollection.Set(multiPulseAnalysis, this.currentWavelength);

            // Point-to-multipoint analyses skip echo identification, so their events keep the echo
            // status that was cleared above.
            if (!this.isPointToMultipointAnalysis)
            {
                MultiPulseEchoFinder multiPulseEchoFinder = new MultiPulseEchoFinder();
                multiPulseEchoFinder.OlmMeasurement = this.olmMeasurement;
                multiPulseEchoFinder.IdentifyEcho(singlePulseTraces, multiPulseAnalysis);
            }
            return multiPulseAnalysis;
        }

        /// <summary>
        /// Sets the order for the full analysis of one wavelength. Link elements are built,
        /// switches detected, IOR and test cords applied and templates identified, followed by
        /// losses, measurements, status, diagnosis, filtering and advisor ratings. Later steps read
        /// the statuses and losses set by earlier ones, so reordering them changes the results.
        /// </summary>
        private void ApplyAnalysis(SinglePulseTraceCollection singlePulseTraces, bool finalAnalysis)
        {
            // Tailing masks for PON-connect traces are generated before link elements are built
            // from those traces.
            if (this.IsPonConnectMeasurement())
            {
                ApplyTailingIdentificationForPonConnect(singlePulseTraces);
            }

            LinkElementCollection linkElements = BuildLinkElements(singlePulseTraces, false);

            // The measurement must hold the new elements before switch detection, which works on
            // OlmMeasurement.LinkElements. The local variable is re-read afterwards because
            // detection may replace that collection.
            this.olmMeasurement.LinkElements = linkElements;

            if (this.OlmMeasurement.OpticalSwitches != null &&
                this.OlmMeasurement.OpticalSwitches.Count > 0)
            {
                OlmSwitchDetection olmSwitchDetection = new OlmSwitchDetection();
                olmSwitchDetection.OlmMeasurement = this.olmMeasurement;
                olmSwitchDetection.SinglePulseTraces = singlePulseTraces;
                olmSwitchDetection.MultiWavelengthSinglePulseTraces = this.allWavelengthsSinglePulseTraces;
                // When a Line is set, detection uses a maximum switch position of 35500.0, keeps
                // internal switch events, excludes switch loss from the launch and makes the
                // switch the link start.
                if (this.olmMeasurement.Line != null)
                {
                    olmSwitchDetection.IsSwitchLossIncludedInLaunch = false;
                    olmSwitchDetection.MaximumSwitchPosition = 35500.0;
                    olmSwitchDetection.SetSwitchAsLinkStart = true;
                    olmSwitchDetection.DeleteInternalSwitchEvents = false;
                }
                olmSwitchDetection.FindSwitches();
                linkElements = this.OlmMeasurement.LinkElements;
            }

            ApplyUserIOR(singlePulseTraces);

            // Test cord positions are forced for MPO measurements without a cable template, or
            // whenever EnforceLaunchPosition is set.
            if ((olmMeasurement.IsMPO && !CableTemplate) || enforceLaunchPosition)
                ForceTestCordPositions();

            this.ApplyTemplateElementIdentification(finalAnalysis);

            UpdateGroupType();

            MacroBendAnalysis macroBendAnalysis = new MacroBendAnalysis();
            macroBendAnalysis.IdentifyMacrobends(olmMeasurement, endOfLinks);
            // Only short-link close-events or fast short-link measurements are affected; missing
            // sub-element losses are filled from curve levels.
            EstimateSubElementLoss();

            Module7000DInformation moduleInfo =  GetModuleInfo(allWavelengthsSinglePulseTraces);

            if (IsPonLastMileMeasurement(olmMeasurement))
            {
                ApplyPonLastMileAnalysis(moduleInfo);
            }

            if (!CableTemplate)
            {
                // For MPO short-link measurements without a cable template, every connector is
                // retyped as a splice before the link end status is checked.
                if (olmMeasurement.IsMPO && 
                        (IsFastShortLinkMeasurement() ||
                         IsShortLinkCloseEventsMeasurement()))
                {
                    foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
                    {
                        if (element.Type == LinkElementType.Connector)
                        {
                            element.Type = LinkElementType.Splice;
                        }
                    }
                    LinkElementPair linkEndElement = LinkElementCollectionTools.GetLinkEndElement(linkElements);
                    LinkElementPair fiberEndElement = LinkElementCollectionTools.GetFiberEndElement(linkElements);
                    // The link end is marked OutOfRange when its group status has both the None
                    // and Fail bits, or when the fiber end element is not left-qualified. Because
                    // && binds tighter than ||, a failed qualification is enough on its own.
                    if (linkEndElement.LinkElement != null &&
                            fiberEndElement.LinkElement != null)
                    {
                        GroupElementManager.ElementQualification endOfFiberQualification = GroupElementManager.GetElementQualification(fiberEndElement.LinkElement);
                        if (((linkEndElement.GroupElement.Status & LinkElementStatus.None) ==
                                LinkElementStatus.None) &&
                             ((linkEndElement.GroupElement.Status & LinkElementStatus.Fail) ==
                                LinkElementStatus.Fail) ||
                                !endOfFiberQualification.IsLeftQualified)
                        {
                            linkEndElement.LinkElement.Status |=
                                LinkElementStatus.OutOfRange;
                        }
                    }
                }
            }

            if (!CableTemplate)
            {
                TagNotOnLinkElements();
            }

            UpdateLinkMeasurements(this.allWavelengthsSinglePulseTraces, false);

            this.UpdateTestCordLengthLimits();

            // In PON last mile, the status of the end group is cleared with None. Its sub-elements
            // are cleared from the first one up to and including the end link element.
            if (this.IsPonLastMileMeasurement())
            {
                LinkElementPair endElement = LinkElementCollectionTools.GetLinkEndElement(linkElements);

                // OLM Plug and Play StatusNotDeterminable logic:
                if (endElement.GroupElement != null)
                {
                    // Clear status of END GroupElement.
                    ClearStatus(endElement.GroupElement, LinkElementStatus.None);

                    // Clear status of each of the END Element's SubElements.
                    foreach (SubLinkElement subElement in endElement.GroupElement.SubLinkElements)
                    {
                        ClearStatus(subElement, LinkElementStatus.None);
                        if (subElement == endElement.LinkElement)
                        {
                            // Only clear status of SubElements up to first failure.
                            break;
                        }
                    }
                }
            }

            CleanFinalResults(linkElements, false);

            OlmDiagnosis olmDiagnosis = new OlmDiagnosis(this.OlmMeasurement);
            // A final analysis runs the full link check with module info; otherwise only
            // connectivity and the launch and receive fibers are checked.
            if (finalAnalysis)
            {
                olmDiagnosis.CheckLink(linkElements, moduleInfo);
            }
            else
            {
                olmDiagnosis.CheckConnectivity(false);
                olmDiagnosis.CheckLaunchAndReceiveFiber(false);
            }

            FilterResults(finalAnalysis);

            // Runs only in advisor mode with this exact version string. Each physical event of the
            // first link element supplies one wavelength, whose ORL is integrated, corrected with
            // the user RBS and rated. The global rating is recomputed afterwards even when there
            // are no link elements or the analysis is not final.
            if (olmMeasurement.AdvisorMode && olmMeasurement.AdvisorVersion == "AdvisorForFms")
            {
                if (linkElements.Count != 0)
                {
                    if (finalAnalysis)
                    {
                        foreach (OlmPhysicalEvent olmPhysicalEvent in linkElements[0].PhysicalEvents)
                        {
                            double wavelength = olmPhysicalEvent.Wavelength;
                            MultiPulseOrlIntegration integratedOrl = new MultiPulseOrlIntegration(olmMeasurement, null);
                            integratedOrl.ComputeOrl((allWavelengthsSinglePulseTraces), wavelength);
                            ApplyUserRbs(olmMeasurement, allWavelengthsSinglePulseTraces, integratedOrl, wavelength);
                            ComputeAdvisorReturnLossRating(olmMeasurement, integratedOrl);
                        }
                    }
                }
                ComputeAdvisorGlobalRating(olmMeasurement);
            }

            AdjustLinkElementPositions();

            StoreMultiPulseAttributeInData();

            LinkElementCollectionTools.UpdateHiddenSections(this.OlmMeasurement.LinkElements);
        }

        /// <summary>
        /// Returns null for a null or empty set, or when the first trace's UnitA is not this module
        /// information type; callers must accept null.
        /// </summary>
        internal static Module7000DInformation GetModuleInfo(SinglePulseTraceCollection singlePulseTraces)
        {
            Module7000DInformation module7000DInformation = null;
            if ((singlePulseTraces != null) && (singlePulseTraces.Count > 0))
            {
                module7000DInformation = singlePulseTraces[0].UnitA as Module7000DInformation;
            }
            return module7000DInformation;
        }

        /// <summary>
        /// On PON-connect traces the first splitter trace is left as it is. Every later splitter
        /// trace has its BadPulse and CutWave local errors removed and its raw samples built if
        /// missing. A default safe tailing mask is then generated for it with PON expected.
        /// </summary>
        private void ApplyTailingIdentificationForPonConnect(SinglePulseTraceCollection singlePulseTraces)
        {
            TailingZoneIdentification tailingZoneIdentification = new TailingZoneIdentification();
            tailingZoneIdentification.PonExpected = true;
            bool hasSeenFirstSplitterTrace = false;
            foreach (SinglePulseTrace trace in singlePulseTraces)
            {
                if (Olm.OlmMeasurement.IsFirstSplitterTrace(trace))
                {
                    if (hasSeenFirstSplitterTrace == false)
                    {
                        hasSeenFirstSplitterTrace = true;
                    }
                    else
                    {
                        // bad pulse errors can extend past the splitter into the second stage and mess up the safe tailing mask
                        for (int i = trace.TraceLocalErrors.Count - 1; i >= 0; i--)
                        {
                            if (trace.TraceLocalErrors[i].LocalErrorType == AcquisitionDataLocalErrorType.BadPulse ||
                                trace.TraceLocalErrors[i].LocalErrorType == AcquisitionDataLocalErrorType.CutWave)
                            {
                                // Going backwards keeps the remaining indexes valid while RemoveAt
                                // shifts later entries down.
                                trace.TraceLocalErrors.RemoveAt(i);
                            }
                        }
                        // A trace without raw samples is first converted from its first
                        // acquisition data before its mask is generated.
                        if (trace.RawSamples == null)
                        {
                            OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
                            int temp = trace.AcquisitionDatas[0].ConvertTraceTimeToSampleIndex(trace.AcquisitionDatas[0].RangeStart);
                        }
                        tailingZoneIdentification.GenerateDefaultSafeTailingMask(trace);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the measurement to this instance, replacing any previous one, before estimating;
        /// later calls on this instance also see it.
        /// </summary>
        internal void EstimateSubElementLoss(OlmMeasurement olmMeasurement)
        {
            this.olmMeasurement = olmMeasurement;
            EstimateSubElementLoss();
        }

        /// <summary>
        /// Fills losses that the event analysis left as NaN on the sub-elements of each group. It
        /// measures the curve level in the gap between consecutive sub-elements and chains the
        /// differences. Only short-link close-events or fast short-link measurements are handled,
        /// and OTDR-connector elements of MPO measurements are skipped.
        /// </summary>
        private void EstimateSubElementLoss()
        {
            if (!IsShortLinkCloseEventsMeasurement(olmMeasurement) && !IsFastShortLinkMeasurement())
                return;

            foreach (LinkElement element in olmMeasurement.LinkElements)
            {
                if (element.SubLinkElements.Count == 0)
                    continue;

                if (olmMeasurement.IsMPO && IsOtdrConnector(element))
                    continue;

                foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents )
                {
                    // Only group events with a known loss and a reflectance at or below -30 are
                    // split. Each such event must carry a MultiPulseEventAttribute tag, because
                    // the tag is read below without a null check.
                    if (double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss))
                        continue;

                    if (olmPhysicalEvent.PhysicalEvent.Reflectance > -30.0)
                        continue;

                    MultiPulseEventAttribute attribute = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    // The group event's curve level starts the chain, and each iteration's
                    // estimate becomes the start for the next gap.
                    double startCurveLevel = olmPhysicalEvent.PhysicalEvent.CurveLevel;
                    OlmPhysicalEvent previousSubElementEvent = element.SubLinkElements[0].PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                    for (int i = 1; i < element.SubLinkElements.Count; i++)
                    {
                        // Sets previousSubElementEvent to sub-element i-1. This is the starting
                        // event for the zone of this iteration.
                        previousSubElementEvent = element.SubLinkElements[i - 1].PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                        OlmPhysicalEvent subElementEvent = element.SubLinkElements[i].PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                        double estimatedEndLevel = double.NaN;
                        MultiPulseEventAttribute subAttribute = subElementEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if (subAttribute == null || subAttribute.DetectionTrace == null)
                        {
                            startCurveLevel = double.NaN;
                        }
                        else
                        {
                            // The zone starts one pulse width after the previous sub-element's
                            // CursorA, or at its peak if that is later, which keeps the previous
                            // event's pulse out of the zone.
                            double zoneStart = previousSubElementEvent.PhysicalEvent.CursorA + subAttribute.DetectionTrace.PulseWidth;
                            MultiPulseEventAttribute previousSubAttribute = previousSubElementEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            if (previousSubAttribute != null)
                            {
                                zoneStart = DspTools.Max(previousSubAttribute.PeakPosition, zoneStart);
                            }
                            double zoneEnd;
                            // For a reflective sub-event with a known peak, the zone ends at that
                            // peak, but no later than one pulse width before the group's CursorB.
                            // Otherwise it ends at the sub-event's CursorA.
                            if (double.IsNaN(subAttribute.PeakPosition) == false &&
                                subElementEvent.PhysicalEvent.Type == EventType.ReflectiveEvent)
                            {
                                zoneEnd = DspTools.Min(subAttribute.PeakPosition, olmPhysicalEvent.PhysicalEvent.CursorB - subAttribute.DetectionTrace.PulseWidth);
                            }
                            else
                            {
                                zoneEnd = subElementEvent.PhysicalEvent.CursorA;
                            }
                            estimatedEndLevel = EstimateSubEventCurveLevel(subElementEvent, subAttribute.DetectionTrace, zoneStart, zoneEnd);
                        }
                        // An estimate is dropped when it does not fall below both the start level
                        // and the group level, or falls below the group's estimated end level. It
                        // is also dropped when either sub-element is too reflective (above -30, or
                        // above -40 for the previous one) or the two are less than 2.5 apart.
                        // Comparisons with NaN are false, so a NaN start never causes a rejection
                        // here.
                        if (estimatedEndLevel >= startCurveLevel ||
                                estimatedEndLevel >= olmPhysicalEvent.PhysicalEvent.CurveLevel ||
                                estimatedEndLevel < attribute.EstimatedEndLevel ||
                                subElementEvent.PhysicalEvent.Reflectance > -30.0 ||
                                previousSubElementEvent.PhysicalEvent.Reflectance > -40.0 ||
                                subElementEvent.PhysicalEvent.CursorA - previousSubElementEvent.PhysicalEvent.CursorA < 2.5)
                        {
                            estimatedEndLevel = double.NaN;
                        }

                        // Loss is only written where none was measured. Example: a start of -20.0
                        // and an estimate of -20.3 give a loss of 0.3 on the previous sub-element,
                        // whose tag must be a MultiPulseEventAttribute.
                        if (!double.IsNaN(estimatedEndLevel) && 
                            !double.IsNaN(startCurveLevel) && 
                            double.IsNaN(previousSubElementEvent.PhysicalEvent.Loss))
                        {
                            previousSubElementEvent.PhysicalEvent.Loss = startCurveLevel - estimatedEndLevel;
                            MultiPulseEventAttribute estimatedAttribute = previousSubElementEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            estimatedAttribute.EstimatedCurveLevel = startCurveLevel;
                            estimatedAttribute.EstimatedEndLevel = estimatedEndLevel;
                        }
                        // A rejected estimate becomes a NaN start, so the next gap writes no loss,
                        // but that gap's own valid estimate restarts the chain.
                        startCurveLevel = estimatedEndLevel;
                    }
                    // The last sub-element's loss runs from the last chained level to the group's
                    // estimated end level. With a single sub-element the loop is skipped, so that
                    // element takes the group's own curve level as its start.
                    if (!double.IsNaN(attribute.EstimatedEndLevel) && !double.IsNaN(startCurveLevel))
                    {
                        previousSubElementEvent = element.SubLinkElements[element.SubLinkElements.Count - 1].PhysicalEvents.FindByWavelength(olmPhysicalEvent.Wavelength);
                        if (double.IsNaN(previousSubElementEvent.PhysicalEvent.Loss))
                        {
                            previousSubElementEvent.PhysicalEvent.Loss = startCurveLevel - attribute.EstimatedEndLevel;
                            MultiPulseEventAttribute estimatedAttribute = previousSubElementEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                            estimatedAttribute.EstimatedCurveLevel = startCurveLevel;
                            estimatedAttribute.EstimatedEndLevel = attribute.EstimatedEndLevel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the mean curve level around the lowest sample in the zone. It returns NaN for a
        /// null trace, a pulse above 3.5e-08, an event index at or beyond either end of the
        /// samples, or a zone that is empty after clamping.
        /// </summary>
        private double EstimateSubEventCurveLevel(OlmPhysicalEvent subEvent, SinglePulseTrace trace, double zoneStart, double zoneEnd)
        {
            if (trace == null)
                return double.NaN;
            if (trace.Pulse > 3.5e-08)
                return double.NaN;
            int eventIndex = trace.ConvertPositionToSampleIndex(subEvent.PhysicalEvent.Position);
            if (eventIndex <= 0 || eventIndex >= trace.Samples.Length)
                return double.NaN;
            
            int zoneIndexStart = Math.Max(0, trace.ConvertPositionToSampleIndex(zoneStart));
            int zoneIndexEnd = Math.Min(trace.ConvertPositionToSampleIndex(zoneEnd), trace.Samples.Length - 1);
            if (zoneIndexStart >= zoneIndexEnd)
                return double.NaN;
            
            // The search starts from the event's own sample, which stays the pick if nothing in
            // the zone is lower, even when the event lies outside the zone.
            int peakIndex = eventIndex;
            for (int i = zoneIndexStart; i <= zoneIndexEnd; i++)
            {
                if (trace.Samples[i] < trace.Samples[peakIndex])
                    peakIndex = i;
            }
            eventIndex = peakIndex;

            // Samples are on a 5·log10 scale, so the minimum and the RMS noise are converted to
            // linear, offset by ±3 RMS and converted back, giving a band around the minimum. If
            // peak − 3·rms is not positive, Log10 yields NaN or −Infinity and the lower bound
            // never stops the walk.
            double peak = Math.Pow(10, trace.Samples[eventIndex] / 5.0);
            double rms = Math.Pow(10, trace.RmsNoise / 5.0);
            double meanMinus3Sigma = 5.0*Math.Log10(peak - 3.0 * rms);
            double meanPlus3Sigma = 5.0 * Math.Log10(peak + 3.0 * rms);
            
            // Checks up to four samples on each side of the minimum. Each loop stops at the first
            // sample outside the band or at its bound (five samples away, index 0, or the array
            // length), and the mean spans the two stop indexes.
            int stableIndexStart;
            for (stableIndexStart = eventIndex;
                    stableIndexStart > eventIndex - 5 && stableIndexStart > 0;
                    stableIndexStart--)
            {
                if (trace.Samples[stableIndexStart] >= meanPlus3Sigma ||
                        trace.Samples[stableIndexStart] <= meanMinus3Sigma)
                    break;
            }

            int stableIndexEnd;
            for (stableIndexEnd = eventIndex;
                    stableIndexEnd < eventIndex + 5 && stableIndexEnd < trace.Samples.Length;
                    stableIndexEnd++)
            {
                if (trace.Samples[stableIndexEnd] >= meanPlus3Sigma ||
                        trace.Samples[stableIndexEnd] <= meanMinus3Sigma)
                    break;
            }

            double estimatedCurveLevel = DspTools.Mean(trace.Samples, stableIndexStart, stableIndexEnd);
            return estimatedCurveLevel;
        }

        #endregion Protected Methods
    }
}
