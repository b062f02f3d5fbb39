/*
 * Wraps an optical data record whose one Measures collection can hold unidirectional OLM,
 * bidirectional and power-meter measures, and derives typed views, result checks and pass/fail
 * states from it. CreateCollectionFilters rebuilds the two typed views whenever base.Measures is a
 * different instance, so construction, deserialization, cloning and each view getter go through
 * it. The Has…Result checks feed IsOlmDataValid, which gates GlobalStatus; GlobalStatus combines
 * power readings, loss validation of FirstMeasure and the per-standard states from
 * GetDetailedStatus. ConsolidateStandardsList merges per-measure standard dictionaries, worst
 * state winning, and SortDetailedStatus orders them by state. Apart from base data, GetObjectData
 * writes only the cable measurement; the views are rebuilt after reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Represents the OLM data contents
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(OlmMeasurement))]
    [XmlInclude(typeof(OlmBidirectionalMeasurement))]
    [XmlInclude(typeof(OlmCableMeasurement))]
    [XmlInclude(typeof(Ralsanex.Kernos.Optical.PMMeasure))]
    [XmlInclude(typeof(Ralsanex.Otdr.PowerValue.PmMeasureData))]
    [DataContract(Name = "OlmData")]
    [KnownType(typeof(OlmMeasurement))]
    [KnownType(typeof(OlmBidirectionalMeasurement))]
    [KnownType(typeof(OlmCableMeasurement))]
    [KnownType(typeof(Ralsanex.Kernos.Optical.PMMeasure))]
    [KnownType(typeof(Ralsanex.Otdr.PowerValue.PmMeasureData))]
    public class OlmData : OpticalData, IDeserializationCallback
    {
        /// <summary>
        /// Key of the custom-threshold entry in detailed status dictionaries; SortDetailedStatus
        /// puts it first within each state.
        /// </summary>
        public const string CUSTOM_PASS_FAIL_THRESHOLDS = "CUSTOM";
        /// <summary>
        /// Key under which ConsolidateStandardsList stores the state of power-meter readings;
        /// SortDetailedStatus puts it last within each state.
        /// </summary>
        public const string OPM_PASS_FAIL_THRESHOLDS = "OPM";

        /// <summary>
        /// Remembers which base.Measures instance the two views were built over, so
        /// CreateCollectionFilters can tell by reference when that collection has been replaced.
        /// Not serialized, so it is null after deserialization and the first check rebuilds the
        /// views.
        /// </summary>
        [NonSerialized]
        private MeasureCollection wrappedMeasures;

        /// <summary>
        /// Typed view over the same collection as wrappedMeasures; not serialized because it is
        /// rebuilt from base.Measures.
        /// </summary>
        [NonSerialized]
        private OlmMeasurementCollection olmMeasures;
        [NonSerialized]
        private OlmBidirectionalMeasurementCollection olmBidirectionalMeasures; 
        /// <summary>
        /// The only field of this class that GetObjectData writes; it may be null after
        /// deserialization, which the OlmCableMeasurement getter covers.
        /// </summary>
        private OlmCableMeasurement olmCableMeasurements;

        /// <summary>
        /// Constructor
        /// </summary>
        public OlmData()
            : base()
        {
            // Builds the views right away so OlmMeasures and OlmBidirectionalMeasures are usable
            // as soon as the base constructor has set Measures.
            CreateCollectionFilters();

            // Starts with an empty cable measurement, so HasCableResult can read its
            // OlmMeasurements count without a null check.
            this.olmCableMeasurements = new OlmCableMeasurement();
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        [System.Diagnostics.DebuggerNonUserCode]
        protected OlmData(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Checked before the lookup below, which would otherwise fail on a null info.
            if (info == null) 
            {
                throw new ArgumentNullException("info");
            }

            // Data written without the cable entry leads to a SerializationException here; it is
            // swallowed, leaving the field null, and the OlmCableMeasurement getter then creates
            // an empty one on first read.
            try
            {
                this.olmCableMeasurements = (OlmCableMeasurement)info.GetValue("olmCableMeasurements", typeof(OlmCableMeasurement));
            }
            catch (SerializationException) { }
            
        }

        /// <summary>
        /// For deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Rejects a null info before the base writes anything into it.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }


            base.GetObjectData(info, context);

            // The key must match the one read by the deserialization constructor, or the cable
            // measurement is lost on read-back.
            info.AddValue("olmCableMeasurements", this.olmCableMeasurements);
        }

        /// <summary>
        /// For deserialization
        /// </summary>
        /// <param name="sender"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            // Reaches the same view rebuild as the [OnDeserialized] path, with a default context,
            // so either deserialization mechanism leaves the views tied to the restored Measures.
            this.OnDeserializedOlmData(new StreamingContext());
        }

        /// <summary>
        /// For deserialization
        /// </summary>
        /// <param name="context"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserializedOlmData(StreamingContext context)
        {
            // The non-serialized view fields are null after deserialization; rebuilding them here
            // ties them to the restored Measures collection.
            CreateCollectionFilters();
        }

        /// <summary>
        /// Overrides the base clone method to perform instance creations for the new compound object
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // The base clone runs first so that base.Measures already refers to the clone's
            // collection when the views are rebuilt.
            base.CloneReferenceMembers();
            // The copied wrappedMeasures still refers to the source's collection; if the base has
            // replaced Measures, the reference check sees the difference and builds views over the
            // clone's own collection.
            CreateCollectionFilters();
        }

        /// <summary>
        /// Gets the list of OlmMeasurement from the Olm file
        /// OlmMeasurement is eqivalent to OpticalResult
        /// </summary>
        [XmlIgnore]
        // This and the other views of Measures (OlmBidirectionalMeasures, FirstMeasure) are left out of the JSON: the
        // measurements are stored once, under Measures, and a view read back would add them a second time.
        [Newtonsoft.Json.JsonIgnore]
        public OlmMeasurementCollection OlmMeasures
        {
            get
            {
                // Re-checked on every read, so code that replaced base.Measures gets a view of the
                // new collection, not a stale one.
                CreateCollectionFilters();
                return this.olmMeasures;
            }
        }

        /// <summary>
        /// Compares by reference only: adding or removing items in the same collection keeps the
        /// existing views, while a new collection instance causes both views to be rebuilt together
        /// over it.
        /// </summary>
        private void CreateCollectionFilters()
        {
            if(this.wrappedMeasures != base.Measures)
            {
                this.wrappedMeasures = base.Measures;
                this.olmMeasures = new OlmMeasurementCollection(new CollectionFilter<OlmMeasurement>(wrappedMeasures));
                this.olmBidirectionalMeasures = new OlmBidirectionalMeasurementCollection(new CollectionFilter<OlmBidirectionalMeasurement>(wrappedMeasures));
            }
        }

        /// <summary>
        /// Indiquates if the OlmData contains a valid OlmResult
        /// </summary>
        public bool HasOlmResult
        {
            // Requires exactly one OLM measure that has link elements; two OLM measures, or one
            // with no link elements, give false.
            get { return (OlmMeasures.Count == 1 && OlmMeasures[0].LinkElements.Count > 0); }
        }


        /// <summary>
        /// Indiquates if the OlmData contains a valid Bidirectional Result
        /// </summary>
        public bool HasBidirResult
        {
            // Same rule as HasOlmResult, applied to the bidirectional view: exactly one measure
            // with at least one link element.
            get { return (OlmBidirectionalMeasures.Count == 1 && OlmBidirectionalMeasures[0].LinkElements.Count > 0); }
        }

        /// <summary>
        /// Indiquates if the OlmData contains a valid PON Result
        /// </summary>
        public bool HasPonResult
        {
            get { 
                // Two power measures count as a PON result only when both carry the same non-empty
                // Link and each holds exactly one reading with a Power value.
                if (PMMeasures.Count == 2)
                {
                    if ((PMMeasures[0].Link != Guid.Empty) && (PMMeasures[1].Link != Guid.Empty))
                    {
                        return (PMMeasures[0].Link.Equals(PMMeasures[1].Link) && (PMMeasures[0].Measures.Count == 1) && PMMeasures[0].Measures[0].Power != null && (PMMeasures[1].Measures.Count == 1)) && PMMeasures[1].Measures[0].Power != null;
                    }
                    else
                    {
                        // Two power measures with any empty Link are not a PON result, whatever
                        // their readings.
                        return false;
                    }
                }
                else
                {
                    // Any count other than two reaches this branch: only a single linked measure
                    // with one powered reading qualifies, so zero or three measures give false.
                    return ((PMMeasures.Count == 1) && ((PMMeasures[0].Link != Guid.Empty) && (PMMeasures[0].Measures.Count == 1) && 
                    PMMeasures[0].Measures[0].Power != null));
                }      
            }
        }

        /// <summary>
        /// Told apart from the one-measure PON case only by Link: a single power measure with an
        /// empty Link and one powered reading is a CWDM result.
        /// </summary>
        public bool HasCwdmResult
        {
            get { return ((PMMeasures.Count == 1) && ((PMMeasures[0].Link == Guid.Empty) && (PMMeasures[0].Measures.Count == 1) && PMMeasures[0].Measures[0].Power != null)); }
        }

        /// <summary>
        /// Indiquates if the OlmData contains a valid Cable Result
        /// </summary>
        public bool HasCableResult
        {
            get { 
                // Needs more than one measurement in the cable: a cable holding a single
                // measurement gives false.
                return  this.OlmCableMeasurement.OlmMeasurements.Count > 1;
            }
        }
        
        /// <summary>
        /// Gets the list of OlmBidirectionalMeasurement from the Olm file
        /// OlmBidirectionalMeasurement is eqivalent to BidirResult
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public OlmBidirectionalMeasurementCollection OlmBidirectionalMeasures
        {
            get
            {
                CreateCollectionFilters();
                return this.olmBidirectionalMeasures;
            }
        }

        /// <summary>
        /// Returns the OlmCableMeasurement from the Olm file
        /// </summary>
        [XmlIgnore]
        public OlmCableMeasurement OlmCableMeasurement
        {
            get
            {
                // Recreates the cable measurement when deserialization left it null, so callers
                // always get an instance.
                if (this.olmCableMeasurements == null)
                {
                    this.olmCableMeasurements = new OlmCableMeasurement();
                }

                return this.olmCableMeasurements;
            }
        }

        /// <summary>
        /// For each unidirectional measure and for each present direction of each bidirectional
        /// measure, refreshes the multi-pulse trace data and then passes its thresholds to
        /// FixOldThresholds; null AB or BA directions are skipped.
        /// </summary>
        internal void UpdateTracesInMultiPulseData()
        {
            foreach (OlmMeasurement measure in this.OlmMeasures)
            {
                measure.UpdateTracesInMultiPulseData();

                ThresholdsConfigHelper.FixOldThresholds(measure.Thresholds);
            }

            foreach (OlmBidirectionalMeasurement measure in this.OlmBidirectionalMeasures)
            {
                if (measure.MeasurementAB != null)
                {
                    measure.MeasurementAB.UpdateTracesInMultiPulseData();

                    ThresholdsConfigHelper.FixOldThresholds(measure.MeasurementAB.Thresholds);
                }

                if (measure.MeasurementBA != null)
                {
                    measure.MeasurementBA.UpdateTracesInMultiPulseData();

                    ThresholdsConfigHelper.FixOldThresholds(measure.MeasurementBA.Thresholds);
                }
            }
        }

        /// <summary>
        /// Applies FixOldThresholds the same way as UpdateTracesInMultiPulseData without touching
        /// trace data, then converts the legacy bidirectional flags.
        /// </summary>
        internal void UpdateOldthresholds()
        {
            foreach (OlmMeasurement measure in this.OlmMeasures)
            {
                ThresholdsConfigHelper.FixOldThresholds(measure.Thresholds);
            }

            foreach (OlmBidirectionalMeasurement measure in this.OlmBidirectionalMeasures)
            {
                if (measure.MeasurementAB != null)
                {
                    ThresholdsConfigHelper.FixOldThresholds(measure.MeasurementAB.Thresholds);
                }

                if (measure.MeasurementBA != null)
                {
                    ThresholdsConfigHelper.FixOldThresholds(measure.MeasurementBA.Thresholds);
                }

                // The conversion is driven by the AB direction only; BA thresholds receive no flag
                // changes here.
                if (measure.MeasurementAB != null && measure.MeasurementAB.Thresholds.BidirLegacy)
                {
                    // With bidirectional-specific entries present, both the AB thresholds and the
                    // pair's own thresholds switch to applying them; otherwise both get the same
                    // flags but with bidirectional-specific thresholds off. In both cases the
                    // legacy flag is cleared, unidirectional thresholds are off and unidirectional
                    // elements are ignored.
                    if (measure.MeasurementAB.Thresholds.Bidir != null && measure.MeasurementAB.Thresholds.Bidir.Count > 0)
                    {
                        measure.MeasurementAB.Thresholds.BidirLegacy = false;
                        measure.MeasurementAB.Thresholds.ApplyBidirSpecificThreshold = true;
                        measure.MeasurementAB.Thresholds.ApplyUnidirThreshold = false;
                        measure.MeasurementAB.Thresholds.IgnoreUnidirElements = true;

                        measure.Thresholds.BidirLegacy = false;
                        measure.Thresholds.ApplyBidirSpecificThreshold = true;
                        measure.Thresholds.ApplyUnidirThreshold = false;
                        measure.Thresholds.IgnoreUnidirElements = true;
                    }
                    else
                    {
                        measure.MeasurementAB.Thresholds.BidirLegacy = false;
                        measure.MeasurementAB.Thresholds.ApplyBidirSpecificThreshold = false;
                        measure.MeasurementAB.Thresholds.ApplyUnidirThreshold = false;
                        measure.MeasurementAB.Thresholds.IgnoreUnidirElements = true;

                        measure.Thresholds.BidirLegacy = false;
                        measure.Thresholds.ApplyBidirSpecificThreshold = false;
                        measure.Thresholds.ApplyUnidirThreshold = false;
                        measure.Thresholds.IgnoreUnidirElements = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the first measure in the olmdata. No matter what kind of Measure it is.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Measure FirstMeasure
        {
            get
            {
                // Unidirectional measures take priority: with both kinds present, the first OLM
                // measure is returned.
                if (this.OlmMeasures.Count > 0)
                {
                    return OlmMeasures[0];
                }
                
                if (this.OlmBidirectionalMeasures.Count > 0)
                {
                    return OlmBidirectionalMeasures[0];
                }

                // Null when neither view has a measure, for example when only power-meter measures
                // are present.
                return null;
            }
        }


        /// <summary>
        /// Check and indicates if the olmdata contents a measure whatever it is... 
        /// </summary>
        public bool IsOlmDataValid
        {
            get
            {
                // True when any one of the five checks holds; GlobalStatus returns Invalid at once
                // when none does.
                return HasOlmResult || HasBidirResult || HasPonResult || HasCwdmResult || HasCableResult;
            }
        }
        

        /// <summary>
        /// Check and indicates if the olmdata contents a measure whatever it is..
        /// </summary>
        public bool IsOlmDataValidDoNotValidateBidir
        {
            get
            {
                // Evaluates the same five checks as IsOlmDataValid, HasBidirResult included.
                return HasOlmResult || HasBidirResult || HasPonResult || HasCwdmResult || HasCableResult;
            }
        }

        /// <summary>
        /// Return the Global status of the olmData
        /// </summary>
        public MeasureState GlobalStatus
        {
            get
            {
                // Starts at Invalid; it becomes Pass only through a passing power check or a
                // passing loss result below.
                MeasureState globalMeasureState = MeasureState.Invalid;
                int PMMeasureCount = 0;
                if (!IsOlmDataValid)
                {
                    return globalMeasureState;
                }

                // Taken before the loop because the count, not just the outcome of the power
                // checks, later decides how the loss result is combined.
                PMMeasureCount = this.PMMeasures.Count;

                //CWave, Pon
                foreach (PMMeasure measure in this.PMMeasures)
                {
                    // Power measures that do not implement IPMMeasure are skipped and do not
                    // affect the state.
                    if (measure is Ralsanex.Umm.PM.IPMMeasure)
                    {
                        {
                            PMMeasure tempMeasure = (PMMeasure)measure;

                            foreach(Ralsanex.Umm.IMeasureData tempMeasureData in measure.MeasureData) {
                                PMMeasureData pMMeasureData = tempMeasureData as PMMeasureData;
                                // Readings without Power, with a NaN value, or on a measure
                                // without thresholds are not checked.
                                if (pMMeasureData != null && pMMeasureData.Power != null && !Double.IsNaN(pMMeasureData.Power.Value) && tempMeasure.Thresholds != null)
                                {
                                    Ralsanex.Kernos.Threshold.PMThresholdsValidator pMThresholdsValidator = new Ralsanex.Kernos.Threshold.PMThresholdsValidator(tempMeasure.Thresholds.Elements, pMMeasureData.Wavelength, tempMeasure.DetectorType);
                                    MeasureState maxMeasureState = pMThresholdsValidator.ValidateMaximumPower(pMMeasureData.Power);
                                    MeasureState minMeasureState = pMThresholdsValidator.ValidateMinimumPower(pMMeasureData.Power);

                                    // A single reading failing either the minimum or the maximum
                                    // check makes the whole status Fail at once.
                                    if (minMeasureState == MeasureState.Fail || maxMeasureState == MeasureState.Fail)
                                    {
                                        return MeasureState.Fail;
                                    }
                                    else if (minMeasureState == MeasureState.Pass || maxMeasureState == MeasureState.Pass)
                                    {
                                        globalMeasureState = MeasureState.Pass;
                                    }
                                }
                            }
                        }
                    }
                }

                // OLM, BIDIR

                if (!HasOlmResult && !HasBidirResult)
                {
                    // With only power or cable results, the state from the power loop is final;
                    // for example, a CWDM reading that passes gives Pass.
                    return globalMeasureState;
                }

                // Validates the loss of FirstMeasure only, which is the single OLM measure or,
                // failing that, the single bidirectional measure.
                MeasureState lossResult = ThresholdsValidator.Validate(this.FirstMeasure);
                if (lossResult == MeasureState.Fail)
                {
                    return lossResult;
                }

                // When power readings exist, both the power state and the loss state must be
                // Pass; anything else falls back to Invalid. For example, Pass power and
                // Invalid loss give Invalid.
                if (PMMeasureCount > 0)
                {
                    if (globalMeasureState == MeasureState.Pass && lossResult == MeasureState.Pass)
                    {
                        globalMeasureState = MeasureState.Pass;
                    }
                    else
                    {
                        globalMeasureState = MeasureState.Invalid;
                    }
                }
                else
                {
                    // Without power readings the loss result alone decides; a loss result other
                    // than Pass or Fail leaves the state at Invalid.
                    if (lossResult == MeasureState.Pass)
                    {
                        globalMeasureState = MeasureState.Pass;
                    }
                }

                // The per-standard statuses can still lower the result: any Fail standard gives
                // Fail, and any Invalid standard turns a non-Fail result into Invalid.
                Dictionary<string, MeasureState> detailedDico = GetDetailedStatus();
                // For example, power Pass and loss Pass give Pass, but one standard in the
                // detailed status marked Invalid turns it into Invalid, and one marked Fail into
                // Fail.
                foreach (KeyValuePair<string, MeasureState> kvp in detailedDico)
                {
                    if(kvp.Value == MeasureState.Fail)
                    {
                        globalMeasureState = MeasureState.Fail;
                    }
                    else if(kvp.Value == MeasureState.Invalid && globalMeasureState != MeasureState.Fail)
                    {
                        globalMeasureState = MeasureState.Invalid;
                    }
                }

                return globalMeasureState;
            }
        }

        /// <summary>
        /// Returns the thresholds of FirstMeasure, cast to the bidirectional type when there is no
        /// OLM result; null when there is neither an OLM nor a bidirectional result.
        /// </summary>
        private Thresholds Thresholds
        {
            get {
                if (!HasOlmResult && !HasBidirResult)
                {
                    return null;
                }

                if (!HasOlmResult)
                {
                    return ((OlmBidirectionalMeasurement)FirstMeasure).Thresholds;
                }

                return ((OlmMeasurement)FirstMeasure).Thresholds;
            }
        }

        /// <summary>
        /// Copies every measure of base.Measures, of every kind, into a list so the static
        /// ConsolidateStandardsList can work on it.
        /// </summary>
        public Dictionary<String, MeasureState> GetDetailedStatus()
        {
            List<Measure> tempMeasures = new List<Measure>();
            foreach (Measure measure in base.Measures)
            {
                tempMeasures.Add(measure);
            }
            return ConsolidateStandardsList(tempMeasures);
        }

        public static Dictionary<String, MeasureState> ConsolidateStandardsList(List<Measure> measures)
        {
            // A null or empty list leaves this dictionary empty, so an empty dictionary is
            // returned.
            Dictionary<String, MeasureState> consolidateStatus = new Dictionary<String, MeasureState>();
            if (measures != null && measures.Count > 0)
            {
                List<Dictionary<String, MeasureState>> detailedStatusList = new List<Dictionary<string, MeasureState>>();
                List<String> orderedStandardsList = new List<String>();

                foreach (Measure measure in measures)
                {
                    if (measure is OlmMeasurement)
                    {
                        OlmMeasurement olmMeasure = measure as OlmMeasurement;
                        // OLM measures without WavelengthsUsed contribute no dictionary and so do
                        // not affect any standard.
                        if (olmMeasure.WavelengthsUsed != null)
                        {
                            detailedStatusList.Add(olmMeasure.GetDetailedStatus());
                        }
                    }
                    else if (measure is OlmBidirectionalMeasurement)
                    {
                        OlmBidirectionalMeasurement bidirMeasure = measure as OlmBidirectionalMeasurement;
                        // For a bidirectional measure, the check is made on the AB direction
                        // before the status of the whole pair is taken.
                        if (bidirMeasure.MeasurementAB.WavelengthsUsed != null)
                        {
                            detailedStatusList.Add(bidirMeasure.GetDetailedStatus());
                        }
                    }
                    else if (measure is PMMeasure)
                    {
                        if (measure is Ralsanex.Umm.PM.IPMMeasure)
                        {
                            PMMeasure pmMeasure = measure as PMMeasure;

                            Dictionary<String, MeasureState> pmDico = new Dictionary<string, MeasureState>();
                            foreach (Ralsanex.Umm.IMeasureData tempMeasureData in pmMeasure.MeasureData) {
                                PMMeasureData pMMeasureData = tempMeasureData as PMMeasureData;
                                // Only readings with a numeric Power on a measure with thresholds
                                // produce an OPM entry; the others add nothing.
                                if (pMMeasureData != null && pMMeasureData.Power != null && !Double.IsNaN(pMMeasureData.Power.Value) && pmMeasure.Thresholds != null)
                                {
                                    Ralsanex.Kernos.Threshold.PMThresholdsValidator pMThresholdsValidator = new Ralsanex.Kernos.Threshold.PMThresholdsValidator(pmMeasure.Thresholds.Elements, pMMeasureData.Wavelength, pmMeasure.DetectorType);
                                    MeasureState maxMeasureState = pMThresholdsValidator.ValidateMaximumPower(pMMeasureData.Power);
                                    MeasureState minMeasureState = pMThresholdsValidator.ValidateMinimumPower(pMMeasureData.Power);

                                    if (minMeasureState == MeasureState.Fail || maxMeasureState == MeasureState.Fail)
                                    {
                                        pmDico.Add(OPM_PASS_FAIL_THRESHOLDS, MeasureState.Fail);
                                    }
                                    else if (minMeasureState == MeasureState.Pass && maxMeasureState == MeasureState.Pass)
                                    {
                                        pmDico.Add(OPM_PASS_FAIL_THRESHOLDS, MeasureState.Pass);
                                    }
                                    else
                                    {
                                        pmDico.Add(OPM_PASS_FAIL_THRESHOLDS, MeasureState.Invalid);
                                    }
                                }
                            }
                            // The PM dictionary is added even when no reading qualified; an empty
                            // dictionary adds no standard and changes no state.
                            detailedStatusList.Add(pmDico);
                        }
                    }

                    
                }

                // Collects every standard key in order of first appearance across the
                // dictionaries, so the result keeps the order in which standards were first met.
                foreach (Dictionary<String, MeasureState> dico in detailedStatusList)
                {
                    foreach (KeyValuePair<String, MeasureState> kvp in dico)
                    {
                        if (!orderedStandardsList.Contains(kvp.Key))
                        {
                            orderedStandardsList.Add(kvp.Key);
                        }
                    }
                }

                // For example, measure 1 gives X Pass and Y Pass, measure 2 gives Y Fail, and a
                // power measure gives OPM Pass: the consolidated result is X Pass, Y Fail, OPM
                // Pass, which the sort turns into Y, X, OPM.
                foreach (String standard in orderedStandardsList)
                {
                    MeasureState ms = MeasureState.Invalid;

                    // Each standard starts as Pass and can only get worse: Fail outranks
                    // Invalid, which outranks Pass. A measure without that standard does not
                    // affect it. For example, Pass, Invalid and Fail give Fail.
                    ms = MeasureState.Pass;

                    foreach (Dictionary<String, MeasureState> dico in detailedStatusList)
                    {
                        MeasureState theMs = MeasureState.Invalid;
                        // A dictionary without this standard leaves ms unchanged, so a standard
                        // present in only one measure takes that measure's state.
                        if (dico.TryGetValue(standard, out theMs))
                        {
                            // Even one failure make the whole failed
                            if (theMs == MeasureState.Fail)
                            {
                                // Failed
                                ms = MeasureState.Fail;
                            }
                            else if (theMs == MeasureState.Invalid && ms != MeasureState.Fail)
                            {
                                // Even one invalid make the whole invalid
                                ms = MeasureState.Invalid;
                            }
                            else if (theMs == MeasureState.Pass && ms != MeasureState.Fail && ms != MeasureState.Invalid)
                            {
                                // Passed only while nothing failed or is invalid
                                ms = MeasureState.Pass;
                            }
                        }
                    }
                    // Each key is added once, since orderedStandardsList holds no duplicates.
                    consolidateStatus.Add(standard, ms);
                }
            }
            // The consolidated states are returned in the Fail, Invalid, Pass order with the
            // default custom and OPM keys.
            return SortDetailedStatus(consolidateStatus);
        }

        /// <summary>
        /// Builds the order Fail, Invalid, Pass; within each state the custom key comes first,
        /// other standards follow in their source order, and the OPM key comes last. This relies on
        /// Dictionary keeping insertion order when nothing is removed, which the framework does in
        /// practice but does not promise.
        /// </summary>
        public static Dictionary<String, MeasureState> SortDetailedStatus(Dictionary<String, MeasureState> detailedStatus, string customThresholdKey, string OPMThresholdKey)
        {
            // For example, A Pass, OPM Fail, CUSTOM Invalid and B Fail give B Fail, OPM Fail,
            // CUSTOM Invalid, A Pass. Only entries whose state is Fail, Invalid or Pass are
            // copied, and each key is copied at most once because a key has a single state.
            Dictionary<String, MeasureState> retDicoField = new Dictionary<string, MeasureState>();

            // Custom failed
            MeasureState tempMstate;
            if (detailedStatus.TryGetValue(customThresholdKey, out tempMstate) && tempMstate == MeasureState.Fail)
            {
                retDicoField.Add(customThresholdKey, tempMstate);
            }

            // others failed
            foreach (KeyValuePair<String, MeasureState> kvp in detailedStatus)
            {
                if (kvp.Value == MeasureState.Fail && kvp.Key != customThresholdKey && kvp.Key != OPMThresholdKey)
                {
                    retDicoField.Add(kvp.Key, kvp.Value);
                }
            }

            // OPM failed
            if (detailedStatus.TryGetValue(OPMThresholdKey, out tempMstate) && tempMstate == MeasureState.Fail)
            {
                retDicoField.Add(OPMThresholdKey, tempMstate);
            }

            // Custom invalid
            if (detailedStatus.TryGetValue(customThresholdKey, out tempMstate) && tempMstate == MeasureState.Invalid)
            {
                retDicoField.Add(customThresholdKey, tempMstate);
            }

            // others invalid
            foreach (KeyValuePair<String, MeasureState> kvp in detailedStatus)
            {
                if (kvp.Value == MeasureState.Invalid && kvp.Key != customThresholdKey && kvp.Key != OPMThresholdKey)
                {
                    retDicoField.Add(kvp.Key, kvp.Value);
                }
            }

            // OPM invalid
            if (detailedStatus.TryGetValue(OPMThresholdKey, out tempMstate) && tempMstate == MeasureState.Invalid)
            {
                retDicoField.Add(OPMThresholdKey, tempMstate);
            }

            // Custom passed
            if (detailedStatus.TryGetValue(customThresholdKey, out tempMstate) && tempMstate == MeasureState.Pass)
            {
                retDicoField.Add(customThresholdKey, tempMstate);
            }

            // others passed
            foreach (KeyValuePair<String, MeasureState> kvp in detailedStatus)
            {
                if (kvp.Value == MeasureState.Pass && kvp.Key != customThresholdKey && kvp.Key != OPMThresholdKey)
                {
                    retDicoField.Add(kvp.Key, kvp.Value);
                }
            }

            // OPM passed
            if (detailedStatus.TryGetValue(OPMThresholdKey, out tempMstate) && tempMstate == MeasureState.Pass)
            {
                retDicoField.Add(OPMThresholdKey, tempMstate);
            }

            return retDicoField;
        }

        public static Dictionary<String, MeasureState> SortDetailedStatus(Dictionary<String, MeasureState> detailedStatus)
        {
            // Uses the class's own CUSTOM and OPM keys as the custom and OPM keys.
            return SortDetailedStatus(detailedStatus, CUSTOM_PASS_FAIL_THRESHOLDS, OPM_PASS_FAIL_THRESHOLDS);
        }


        /// <summary>
        /// Extracts the assembly information from the assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        internal static AssemblyInformation GetAssemblyInformation(System.Reflection.Assembly assembly)
        {
            // Fields whose attribute is missing or does not parse keep their default value; the
            // name is always set from FullName.
            AssemblyInformation assemblyInformation = new AssemblyInformation();
            assemblyInformation.AssemblyName = assembly.FullName;

            // Inherited attributes are not considered; only the first matching attribute is read.
            object[] fileVersionAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
            if (fileVersionAttribute != null && fileVersionAttribute.Length > 0)
            {
                System.Reflection.AssemblyFileVersionAttribute fileVersionAttributes = (System.Reflection.AssemblyFileVersionAttribute)fileVersionAttribute[0];
                try
                {
                    // A file version that System.Version cannot parse throws here; the exception
                    // is swallowed and FileVersion stays unset.
                    Version version = new Version(fileVersionAttributes.Version);
                    assemblyInformation.FileVersion = version;
                }
                catch (Exception)
                {
                }
            }

            object[] productAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            if (productAttribute != null && productAttribute.Length > 0)
            {
                System.Reflection.AssemblyProductAttribute fileProductAttributes = (System.Reflection.AssemblyProductAttribute)productAttribute[0];
                // Product text is copied as is, with no parsing.
                if (fileProductAttributes != null)
                {
                    assemblyInformation.ProductName = fileProductAttributes.Product;
                }
            }

            object[] productVersionAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
            if (productVersionAttribute != null && productVersionAttribute.Length > 0)
            {
                System.Reflection.AssemblyInformationalVersionAttribute productVersionAttributes = (System.Reflection.AssemblyInformationalVersionAttribute)productVersionAttribute[0];
                try
                {
                    // The informational version is reduced to digits and separators first, since
                    // text such as a preview or release candidate suffix would make System.Version
                    // throw.
                    Version version = new Version(SanitizeVersion(productVersionAttributes.InformationalVersion));
                    assemblyInformation.ProductVersion = version;
                }
                catch (Exception)
                {
                }
            }

            return assemblyInformation;
        }


        /// <summary>
        /// Removes unwanted characters like 'Preview' or 'RC'
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static private string SanitizeVersion(string input)
        {
            // Replace these characters by dots
            string validVersionChars = "0123456789+-.";
            // Keeps only digits and the separators plus, minus and dot, dropping letters and
            // spaces; for example, 1.2.3-rc4+abc becomes 1.2.3-4+.
            StringBuilder strBuilder = new StringBuilder();
            foreach(char c in input)
            {
                if (validVersionChars.IndexOf(c) >= 0)
                {
                    strBuilder.Append(c);
                }
            }
            // Both separators become dots, so 1.2.3-4+ becomes 1.2.3.4. and splits into 1, 2, 3, 4
            // and an empty fragment.
            strBuilder.Replace("+", ".");
            strBuilder.Replace("-", ".");
            string validChars = strBuilder.ToString();
            string[] strArray = validChars.Split('.');

            List<string> arrayOfValues = new List<string>();

            // Empty fragments from doubled or trailing separators are skipped, and so are
            // fragments of ten or more characters; at most four parts are kept, the most
            // System.Version accepts.
            foreach(string str in strArray)
            {
                // Not empty and 9 char long max (a long can't be expressed with more than 10 chars.
                if (str.Length > 0 && str.Length < 10)
                {
                    arrayOfValues.Add(str);
                    if (arrayOfValues.Count >=  4)
                    {
                        // We have a Version valid string that's enough.
                        break;
                    }
                }
            }

            // For 1.2.3-rc4+abc this gives 1.2.3.4. A result with fewer than two parts, such as 5,
            // still makes System.Version throw, which the caller swallows.
            validChars = String.Join(".", arrayOfValues.ToArray());
            return validChars;
        }

        /// <summary>
        /// Feed the otdrdata PMMeasures with the OPM latest values
        /// </summary>
        /// <param name="otdrData"></param>
        public void FeedOpmValues(Ralsanex.Otdr.OtdrData otdrData)
        {
            // Clones are added once per single-pulse trace: with two traces, each power measure is
            // added twice to otdrData.Measures, and with no traces nothing is added.
            foreach (Ralsanex.Otdr.SinglePulseTrace trace in otdrData.SinglePulseTraces)
            {
                foreach (PMMeasure measure in this.PMMeasures)
                {
                    // Each copy is a clone, so later changes to the OTDR data's measures do not
                    // reach the measures held here.
                    otdrData.Measures.Add((PMMeasure)measure.Clone());
                }
            }
        }
    }
}
