/*
 * Holds one single-ended chromatic dispersion measurement: acquisition settings and timing values,
 * per-wavelength CDResult entries, relative group delay data with its fit, and the lambda-zero and
 * dispersion-range summary values. Derived properties turn the stored settings into sample
 * spacing, normalization factors and optical power. ComputePassFail first lets each CDResult grade
 * itself against the threshold with the matching wavelength. It then grades the object-level
 * values through the Compute helpers and folds every per-result and object-level state into State,
 * where Warning and Fail override earlier results and the first Fail stops the fold. Thresholds
 * must be assigned before any Compute method runs, and Clone yields a copy that owns its own
 * collections, fit and thresholds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using Math = System.Math;

namespace Ralsanex.Seda
{
    [Serializable]
    public class SingleEndedCD : ICloneable
    {
        #region Field Members
        private double? tbfTemperature;
        private double? moduleTemperature;
        private CDAcquisitionDataCollection cdAcquisitionDatas;
        private CDAcquisitionDataCollection cdAcquisitionDatasConvoluted;
        private double? bandwidth;
        private double? baseClockPeriod;
        private int baseSumBits;
        private double? pulse;
        private int gainMode;
        private double? internalModuleReflection;
        private double? normalizationExponent;
        /// <summary>
        /// Starts at 1 so DeltaT has a non-zero divisor before any setting is loaded; its setter
        /// does not validate, so DeltaT checks for zero itself.
        /// </summary>
        private int numberOfPhases = 1;
        /// <summary>
        /// Starts at 1 and its setter rejects values below 1, so GetNormalizationFactor and DeltaT
        /// always scale by at least 1.
        /// </summary>
        private int numberOfAddedSamplesDecimation = 1;
        private double? pulseSamplingDelay;
        private double? rangeStart;
        private double? rangeEnd;
        private double? repetitionPeriod;
        private double? timeFromLaserToOutputConnector;
        private double? timeToOutputConnector;
        private double? apdTemperature;
        private double? typicalApdGain;
        private double? typicalAnalogGain;
        private double? maximumDispersion;
        private double? minimumDispersionValue;
        private double? maximumDispersionValue;
        private double? analysisRangeFirstWavelength;
        private double? analysisRangeLastWavelength;
        /// <summary>
        /// One entry per analysed wavelength; the obsolete Wavelength, Dispersion and
        /// DispersionSlope properties and Coefficient all work on index 0.
        /// </summary>
        private CDResultCollection cdResults;
        private double? lambdaZero;
        private double? dispersionSlopeAtLambdaZero;
        /// <summary>
        /// Defaults to NaN rather than null, so an unset ratio reads as a non-number instead of as
        /// missing.
        /// </summary>
        private double? peakToAsePowerRatio = double.NaN;
        private RgdDataCollection rgdDatas;
        private CDFit fit;
        private double? fiberLength;
        private FiberType? fiberType;
        private CDThresholds thresholds;
        private bool? automaticWavelengthRangeSelection;
        private double? acquisitionRangeFirstWavelength;
        private double? acquisitionRangeLastWavelength;
        private double? settingAcquisitionRangeFirstWavelength;
        private double? settingAcquisitionRangeLastWavelength;
        /// <summary>
        /// Aggregate grade written by ComputePassFail; it stays null until that method first runs.
        /// </summary>
        private MeasureState? state;
        private MeasureState? slopeLambdaZeroState;
        private MeasureState? dispersionMinOverAnalysisRangeState;
        private MeasureState? dispersionMaxOverAnalysisRangeState;
        private MeasureState? dispersionSlopeAtLambdaZeroState;
        private MeasureState? dispersionSlopeCoefficientAtLambdaZeroState;
        private string originalProductVersion;
        private string updatedProductVersion;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Seeds LambdaZero, DispersionSlopeAtLambdaZero and MaximumDispersion with NaN rather than
        /// null. This matters for grading: ComputeSlopeLamabdaZero treats a non-null NaN as a
        /// value, every comparison with NaN is false, so a fresh object graded with either
        /// lambda-zero limit enabled ends in Fail rather than None. Thresholds, fit and RGD data
        /// start null.
        /// </summary>
        public SingleEndedCD()
        {
            this.cdAcquisitionDatas = new CDAcquisitionDataCollection();
            this.cdResults = new CDResultCollection();
            this.DispersionSlopeAtLambdaZero = double.NaN;
            this.LambdaZero = double.NaN;
            this.MaximumDispersion = double.NaN;
            this.cdResults = new CDResultCollection();
        }
        #endregion
        /// <summary>
        /// Serialized under this name by data-contract serialization; the value is also handed to
        /// each CDResult when it grades itself and selects a branch in LambdaZeroUncertainty and
        /// LambdaZeroPrecision.
        /// </summary>
        [DataMember(Name = "OriginalProductVersion")]
        public string OriginalProductVersion
        {
            get
            {
                return this.originalProductVersion;
            }
            set
            {
                this.originalProductVersion = value;
            }
        }
        [DataMember(Name = "UpdatedProductVersion")]
        public string UpdatedProductVersion
        {
            get
            {
                return this.updatedProductVersion;
            }
            set
            {
                this.updatedProductVersion = value;
            }
        }

        #region Properties
        /// <summary>
        /// Distinct from MaximumDispersionValue, which is the value
        /// ComputeDispersionMaxOverAnalysisRange compares with its limit.
        /// </summary>
        public double? MaximumDispersion
        {
            get => this.maximumDispersion;
            set => this.maximumDispersion = value;
        }

        public double? MaximumDispersionValue
        {
            get => this.maximumDispersionValue;
            set => this.maximumDispersionValue = value;
        }

        /// <summary>
        /// Compared by ComputeDispersionMinOverAnalysisRange with the lower analysis-range limit; a
        /// null value passes that check because lifted comparisons with null are false.
        /// </summary>
        public double? MinimumDispersionValue
        {
            get => this.minimumDispersionValue;
            set => this.minimumDispersionValue = value;
        }

        [Unit(Unit.m)]
        public double? AnalysisRangeFirstWavelength
        {
            get => this.analysisRangeFirstWavelength;
            set => this.analysisRangeFirstWavelength = value;
        }

        [Unit(Unit.m)]
        public double? AnalysisRangeLastWavelength
        {
            get => this.analysisRangeLastWavelength;
            set => this.analysisRangeLastWavelength = value;
        }

        /// <summary>
        /// Works on the first CDResult. The getter returns null when the collection is null or
        /// empty. The setter creates the collection and an empty first CDResult when needed, so
        /// assigning never fails on a fresh object, but it adds an entry that ComputePassFail will
        /// later grade.
        /// </summary>
        [Unit(Unit.m)]
        [Obsolete("Use CDResults[0].Wavelength instead.")]
        public double? Wavelength
        {
            get
            {
                if (this.cdResults?.Count > 0)
                    return this.cdResults[0].Wavelength;
                return null;
            }
            set
            {
                if (this.cdResults == null)
                    this.cdResults = new CDResultCollection();
                if (this.cdResults.Count == 0)
                    this.cdResults.Add(new CDResult());
                this.cdResults[0].Wavelength = value;
            }
        }

        /// <summary>
        /// Same first-entry pattern as Wavelength, applied to DispersionSlope; a set on an empty
        /// collection also creates the first CDResult.
        /// </summary>
        [Obsolete("Use CDResults[0].DispersionSlope instead.")]
        public double? DispersionSlope
        {
            get
            {
                if (this.cdResults?.Count > 0)
                    return this.cdResults[0].DispersionSlope;
                return null;
            }
            set
            {
                if (this.cdResults == null)
                    this.cdResults = new CDResultCollection();
                if (this.cdResults.Count == 0)
                    this.cdResults.Add(new CDResult());
                this.cdResults[0].DispersionSlope = value;
            }
        }

        /// <summary>
        /// Same first-entry pattern as Wavelength, applied to Dispersion.
        /// </summary>
        [Obsolete("Use CDResults[0].Dispersion instead.")]
        public double? Dispersion
        {
            get
            {
                if (this.cdResults?.Count > 0)
                    return this.cdResults[0].Dispersion;
                return null;
            }
            set
            {
                if (this.cdResults == null)
                    this.cdResults = new CDResultCollection();
                if (this.cdResults.Count == 0)
                    this.cdResults.Add(new CDResult());
                this.cdResults[0].Dispersion = value;
            }
        }

        /// <summary>
        /// Dispersion of the first CDResult divided by FiberLength; for example, dispersion 17 with
        /// length 1000 gives 0.017. A null, zero or negative FiberLength fails the lifted
        /// comparison and returns NaN. A positive length with no results keeps dispersion at its
        /// 0.0 start and returns 0, and a null Dispersion on the first result returns null.
        /// </summary>
        [Obsolete("Use Fiber.CdCoefficient instead.")]
        public double? Coefficient
        {
            get
            {
                if (this.fiberLength > 0)
                {
                    double? dispersion = 0.0;
                    if (this.cdResults?.Count > 0)
                        dispersion = this.cdResults[0].Dispersion;
                    if (dispersion != null && this.fiberLength != null)
                        return dispersion.GetValueOrDefault() / this.fiberLength.GetValueOrDefault();
                    return null;
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Mean squared difference between measured and fitted relative group delay over all RGD
        /// entries, or null when there are none. Example: residuals 1 and 3 give (1 + 9) / 2 = 5.
        /// Every entry needs both values, since .Value throws InvalidOperationException on a null
        /// nullable.
        /// </summary>
        public double? MSE
        {
            get
            {
                if (this.RgdDatas == null || this.RgdDatas.Count == 0)
                    return null;
                var result = 0.0;

                for (var i = 0; i < this.RgdDatas.Count; i++)
                    result += Math.Pow(this.rgdDatas[i].RelativeGroupDelay.Value - this.rgdDatas[i].FittedRelativeGroupDelay.Value, 2);
                return result / this.RgdDatas.Count;
            }
        }

        /// <summary>
        /// In metres; ComputeSlopeLamabdaZero rounds it to LambdaZeroPrecision decimals before
        /// comparing it with limits rounded the same way.
        /// </summary>
        [Unit(Unit.m)]
        public double? LambdaZero
        {
            get => this.lambdaZero;
            set => this.lambdaZero = value;
        }

        public double? DispersionSlopeAtLambdaZero
        {
            get => this.dispersionSlopeAtLambdaZero;
            set => this.dispersionSlopeAtLambdaZero = value;
        }

        /// <summary>
        /// Slope at lambda zero divided by fiber length, times 1000; slope 0.09 with length 10000
        /// gives 0.009. A null slope yields null through lifted arithmetic, but the explicit cast
        /// throws when FiberLength is null, so FiberLength must be set before the coefficient
        /// checks run. A zero length gives an infinite or NaN result from double division.
        /// </summary>
        public double? DispersionSlopeCoefficientAtLambdaZero => this.DispersionSlopeAtLambdaZero / (double)this.FiberLength * 1000;

        /// <summary>
        /// Feeds MSE and HasOBand; Clone gives the copy its own clone of this collection.
        /// </summary>
        public RgdDataCollection RgdDatas {
            get => this.rgdDatas;
            set => this.rgdDatas = value;
        }
        public CDFit Fit
        {
            get => this.fit;
            set => this.fit = value;
        }

        [Unit(Unit.m)]
        public double? FiberLength
        {
            get => this.fiberLength;
            set => this.fiberLength = value;
        }

        public FiberType? FiberType
        {
            get => this.fiberType;
            set => this.fiberType = value;
        }

        /// <summary>
        /// Read without null checks by every Compute helper, so it must be assigned before
        /// ComputePassFail or the public Compute methods run; only the per-wavelength threshold
        /// lookups tolerate null through the ?. chains.
        /// </summary>
        public CDThresholds Thresholds
        {
            get => this.thresholds;
            set => this.thresholds = value;
        }

        public bool? AutomaticWavelengthRangeSelection
        {
            get => this.automaticWavelengthRangeSelection;
            set => this.automaticWavelengthRangeSelection = value;
        }

        [Unit(Unit.m)]
        public double? AcquisitionRangeFirstWavelength {
            get {
                return acquisitionRangeFirstWavelength;
            }
            set {
                acquisitionRangeFirstWavelength = value;
            }
        }

        [Unit(Unit.m)]
        public double? AcquisitionRangeLastWavelength {
            get {
                return acquisitionRangeLastWavelength;
            }
            set {
                acquisitionRangeLastWavelength = value;
            }
        }

        [Unit(Unit.m)]
        public double? SettingAcquisitionRangeFirstWavelength {
            get {
                return settingAcquisitionRangeFirstWavelength;
            }
            set {
                settingAcquisitionRangeFirstWavelength = value;
            }
        }

        [Unit(Unit.m)]
        public double? SettingAcquisitionRangeLastWavelength {
            get {
                return settingAcquisitionRangeLastWavelength;
            }
            set {
                settingAcquisitionRangeLastWavelength = value;
            }
        }

        
        /// <summary>
        /// Constant: reports true whether or not FiberLength holds a value.
        /// </summary>
        public bool FiberLengthMeasured => true;
        
        /// <summary>
        /// Computes 2^(NormalizationExponent − BaseSumBits) divided by the average count and by the
        /// decimation. Example: exponent 20, base sum bits 16, 4 averages and decimation 2 give 16
        /// / 4 / 2 = 2. A non-positive average count returns 0 instead of dividing.
        /// NormalizationExponent must be set, as the cast of a null nullable throws.
        /// </summary>
        public double GetNormalizationFactor(int numberOfAverages)
        {
            if (numberOfAverages > 0 && numberOfAddedSamplesDecimation > 0)
                return Math.Pow(2, (double)this.normalizationExponent - this.baseSumBits) / numberOfAverages / numberOfAddedSamplesDecimation;
            return 0.0;
        }

        [Unit(Unit.K)]
        public double? TbfTemperature {
            get {
                return tbfTemperature;
            }
            set {
                tbfTemperature = value;
            }
        }

        [Unit(Unit.K)]
        public double? ModuleTemperature {
            get {
                return moduleTemperature;
            }
            set {
                moduleTemperature = value;
            }
        }

        public CDAcquisitionDataCollection CDAcquisitionDatas {
            get {
                return cdAcquisitionDatas;
            }
            set {
                cdAcquisitionDatas = value;
            }
        }

        public CDAcquisitionDataCollection CDAcquisitionDatasConvoluted {
            get {
                return cdAcquisitionDatasConvoluted;
            }
            set {
                cdAcquisitionDatasConvoluted = value;
            }
        }

        public CDResultCollection CDResults {
            get {
                return cdResults;
            }
            set {
                cdResults = value;
            }
        }

        [Unit(Unit.GHz)]
        public double? Bandwidth {
            get {
                return bandwidth;
            }
            set {
                bandwidth = value;
            }
        }

        [Unit(Unit.ps)]
        public double? BaseClockPeriod {
            get {
                return baseClockPeriod;
            }
            set {
                baseClockPeriod = value;
            }
        }

        public int BaseSumBits {
            get {
                return baseSumBits;
            }
            set {
                baseSumBits = value;
            }
        }

        [Unit(Unit.ps)]
        public double? Pulse {
            get {
                return pulse;
            }
            set {
                pulse = value;
            }
        }

        /// <summary>
        /// Return the delta t between two samples in picoseconds
        /// </summary>
        [Unit(Unit.ps)]
        public double? DeltaT {
            // Clock period times decimation, spread over the phases: a 100 ps clock with
            // decimation 2 and 4 phases gives 50 ps. A null BaseClockPeriod yields null through
            // lifted arithmetic, and zero phases return 0 rather than dividing.
            get {
                if (this.numberOfPhases != 0)
                    return (this.baseClockPeriod * this.numberOfAddedSamplesDecimation) / (double)this.numberOfPhases; 
                return 0;
            }
        }

        public int GainMode {
            get {
                return gainMode;
            }
            set {
                gainMode = value;
            }
        }

        [Unit(Unit.PathUnit)]
        public double? InternalModuleReflection {
            get {
                return internalModuleReflection;
            }
            set {
                internalModuleReflection = value;
            }
        }

        public double? NormalizationExponent {
            get {
                return normalizationExponent;
            }
            set {
                normalizationExponent = value;
            }
        }

        public int NumberOfPhases {
            get {
                return numberOfPhases;
            }
            set {
                numberOfPhases = value;
            }
        }

        public int NumberOfAddedSamplesDecimation {
            get {
                return numberOfAddedSamplesDecimation;
            }
            set {
                // Keeps the field at 1 or more; GetNormalizationFactor also tests it, so its zero
                // branch is in practice reached through numberOfAverages.
                if (value < 1)
                    throw new ArgumentOutOfRangeException();
                numberOfAddedSamplesDecimation = value;
            }
        }

        [Unit(Unit.ps)]
        public double? PulseSamplingDelay {
            get {
                return pulseSamplingDelay;
            }
            set {
                pulseSamplingDelay = value;
            }
        }

        [Unit(Unit.ps)]
        public double? RangeStart {
            get {
                return rangeStart;
            }
            set {
                rangeStart = value;
            }
        }

        [Unit(Unit.ps)]
        public double? RangeEnd {
            get {
                return rangeEnd;
            }
            set {
                rangeEnd = value;
            }
        }

        [Unit(Unit.ps)]
        public double? RepetitionPeriod {
            get {
                return repetitionPeriod;
            }
            set {
                repetitionPeriod = value;
            }
        }

        [Unit(Unit.ps)]
        public double? TimeFromLaserToOutputConnector {
            get {
                return timeFromLaserToOutputConnector;
            }
            set {
                timeFromLaserToOutputConnector = value;
            }
        }

        [Unit(Unit.ps)]
        public double? TimeToOutputConnector {
            get {
                return timeToOutputConnector;
            }
            set {
                timeToOutputConnector = value;
            }
        }

        [Unit(Unit.K)]
        public double? ApdTemperature {
            get {
                return apdTemperature;
            }
            set {
                apdTemperature = value;
            }
        }

        [Unit(Unit.PathUnit)]
        public double? PeakToAsePowerRatio
        {
            get { return peakToAsePowerRatio; }
            set { peakToAsePowerRatio = value; }
        }

        public double? TypicalApdGain {
            get {
                return typicalApdGain;
            }
            set {
                typicalApdGain = value;
            }
        }

        public double? TypicalAnalogGain {
            get {
                return typicalAnalogGain;
            }
            set {
                typicalAnalogGain = value;
            }
        }

        /// <summary>
        /// Null unless both typical gains are set; otherwise 1 / 10^((analog + APD) / 5). Example:
        /// gains 3 and 7 sum to 10, 10^(10 / 5) = 100, and the result is 0.01.
        /// </summary>
        public double? WattPerLsb {
            get {
                if (TypicalAnalogGain == null || TypicalApdGain == null)
                    return null;
                return 1 / Math.Pow(10, (TypicalAnalogGain.Value + TypicalApdGain.Value) / 5);
            }
        }

        public MeasureState? State {
            get {
                return state;
            }
            set {
                state = value;
            }
        }

        public MeasureState? SlopeLambdaZeroState {
            get {
                return slopeLambdaZeroState;
            }
            set {
                slopeLambdaZeroState = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scales 10^(value / 5) down by the same 2^(NormalizationExponent − BaseSumBits) factor
        /// used in GetNormalizationFactor, multiplies by WattPerLsb, then passes the product to
        /// Convert.ToUnit from volts to milliwatts. Example before conversion: value 10, exponent
        /// 20, base bits 16 and WattPerLsb 0.01 give 100 / 16 × 0.01 = 0.0625.
        /// NormalizationExponent and both typical gains must be set, since .Value throws on null.
        /// </summary>
        [return: Unit(Unit.mW)]
        public double? GetApdOpticalPowerValue(double value)
        {
            var baseSumExponent = Math.Pow(2, this.normalizationExponent.Value - this.baseSumBits);
            return Ralsanex.Kernos.Convert.ToUnit(Math.Pow(10, value / 5) / baseSumExponent * this.WattPerLsb.Value, Unit.V, Unit.mW);
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone copies every field and shares references. CloneReferenceMembers then
        /// runs on the copy, not on this, so it replaces the copy's collections, fit and thresholds
        /// with clones while the original keeps its own. Nullable values and strings need no extra
        /// step.
        /// </summary>
        public object Clone()
        {
            var clone = (SingleEndedCD)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        /// <summary>
        /// Virtual so a subclass with further reference fields can extend it; an override that
        /// calls base keeps these copies. Each member is cloned only when non-null, so a null stays
        /// null in the copy.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.cdAcquisitionDatas != null)
                this.cdAcquisitionDatas = (CDAcquisitionDataCollection)this.cdAcquisitionDatas.Clone();
            if (this.cdAcquisitionDatasConvoluted != null)
                this.cdAcquisitionDatasConvoluted = (CDAcquisitionDataCollection)this.cdAcquisitionDatasConvoluted.Clone();
            if (this.cdResults != null)
                this.cdResults = (CDResultCollection)this.cdResults.Clone();
            if (this.rgdDatas != null)
                this.rgdDatas = (RgdDataCollection)this.rgdDatas.Clone();
            if (this.fit != null)
                this.fit = (CDFit)this.fit.Clone();
            if (this.thresholds != null)
                this.thresholds = (CDThresholds)this.thresholds.Clone();
        }
        #endregion

        /// <summary>
        /// Grades the whole measurement. Each CDResult grades itself first, then the object-level
        /// checks run. Their results are folded into State in a fixed order: coefficient,
        /// dispersion slope and dispersion of each result, then lambda zero, minimum and maximum
        /// dispersion over the analysis range, slope at lambda zero and slope coefficient at lambda
        /// zero.
        /// </summary>
        public void ComputePassFail()
        {
            this.State = MeasureState.None; //by default
            foreach (var cdResult in this.CDResults)
            {
                // The threshold is matched by exact equality with the result's wavelength rounded
                // to 10 decimals, so threshold wavelengths must be stored at that rounding; with
                // no match, null is passed to the result's own ComputePassFail. The cast throws if
                // a result has a null Wavelength.
                var threshold = thresholds?.WavelengthThresholds?.FirstOrDefault(x => x.Wavelength == Math.Round((double)cdResult?.Wavelength, 10));
                cdResult.ComputePassFail(threshold, OriginalProductVersion);
            }

            // Each helper resets its own state to None before grading, so repeated calls carry no
            // stale result into the fold below.
            this.ComputeSlopeLamabdaZero();
            this.ComputeDispersionMinOverAnalysisRange();
            this.ComputeDispersionMaxOverAnalysisRange();
            this.ComputeDispersionSlopeCoefficientAtLambdaZero();
            this.ComputeDispersionSlopeAtLambdaZero();

            foreach (var cdResult in this.CDResults)
            {
                var threshold = thresholds?.WavelengthThresholds?.FirstOrDefault(x => x.Wavelength == Math.Round((double)cdResult.Wavelength, 10));
                // Fold rule, repeated for every state: None is replaced by whatever the next check
                // holds, Warning and Fail overwrite anything, and Pass never overwrites Warning.
                // Example: coefficient Pass, slope Warning and dispersion Pass leave State at
                // Warning; a later Fail ends the method with State Fail, and no further state is
                // folded in.
                if (this.State == MeasureState.None)
                    this.State = cdResult.CoefficientState;
                if (cdResult.CoefficientState == MeasureState.Warning || cdResult.CoefficientState == MeasureState.Fail)
                    this.State = cdResult.CoefficientState;
                if (this.State == MeasureState.Fail)
                    return;

                if (this.State == MeasureState.None)
                    this.State = cdResult.DispersionSlopeState;
                if (cdResult.DispersionSlopeState == MeasureState.Warning || cdResult.DispersionSlopeState == MeasureState.Fail)
                    this.State = cdResult.DispersionSlopeState;
                if (this.State == MeasureState.Fail)
                    return;

                if (this.State == MeasureState.None)
                    this.State = cdResult.DispersionState;
                if (cdResult.DispersionState == MeasureState.Warning || cdResult.DispersionState == MeasureState.Fail)
                    this.State = cdResult.DispersionState;
                if (this.State == MeasureState.Fail)
                    return;
            }

            // Object-level states are folded only after all results, so a Fail in any CDResult
            // returns before lambda zero is considered.
            if (this.State == MeasureState.None)
                this.State = this.SlopeLambdaZeroState;
            if (this.SlopeLambdaZeroState == MeasureState.Warning || this.SlopeLambdaZeroState == MeasureState.Fail)
                this.State = this.SlopeLambdaZeroState;
            if (this.State == MeasureState.Fail)
                return;

            if (this.State == MeasureState.None)
                this.State = this.DispersionMinOverAnalysisRangeState;
            if (this.DispersionMinOverAnalysisRangeState == MeasureState.Warning || this.DispersionMinOverAnalysisRangeState == MeasureState.Fail)
                this.State = this.DispersionMinOverAnalysisRangeState;
            if (this.State == MeasureState.Fail)
                return;

            if (this.State == MeasureState.None)
                this.State = this.DispersionMaxOverAnalysisRangeState;
            if (this.DispersionMaxOverAnalysisRangeState == MeasureState.Warning || this.DispersionMaxOverAnalysisRangeState == MeasureState.Fail)
                this.State = this.DispersionMaxOverAnalysisRangeState;
            if (this.State == MeasureState.Fail)
                return;

            if (this.State == MeasureState.None)
                this.State = this.DispersionSlopeAtLambdaZeroState;
            if (this.DispersionSlopeAtLambdaZeroState == MeasureState.Warning || this.DispersionSlopeAtLambdaZeroState == MeasureState.Fail)
                this.State = this.DispersionSlopeAtLambdaZeroState;
            if (this.State == MeasureState.Fail)
                return;

            if (this.State == MeasureState.None)
                this.State = this.DispersionSlopeCoefficientAtLambdaZeroState;
            if (this.DispersionSlopeCoefficientAtLambdaZeroState == MeasureState.Warning || this.DispersionSlopeCoefficientAtLambdaZeroState == MeasureState.Fail)
            {
                this.State = this.DispersionSlopeCoefficientAtLambdaZeroState;
                if (this.State == MeasureState.Fail)
                    return;
            }
        }

        /// <summary>
        /// Checks the lower bound, then the upper. A failed bound sets Fail and returns at once, a
        /// passed enabled bound sets Pass, and with both bounds disabled or unset the state stays
        /// None. Lifted comparisons with null or NaN are false, so a null or NaN coefficient or
        /// limit passes an enabled bound. Reading the coefficient needs FiberLength set.
        /// </summary>
        private void ComputeDispersionSlopeCoefficientAtLambdaZero()
        {
            this.DispersionSlopeCoefficientAtLambdaZeroState = MeasureState.None;
            if (this.Thresholds.DispersionSlopeMinCoefficientAtLambdaZeroEnabled != null && this.Thresholds.DispersionSlopeMinCoefficientAtLambdaZeroEnabled.GetValueOrDefault())
            {
                if (this.DispersionSlopeCoefficientAtLambdaZero < this.Thresholds.DispersionSlopeMinCoefficientAtLambdaZero)
                {
                    this.DispersionSlopeCoefficientAtLambdaZeroState = MeasureState.Fail;
                    return;
                }
                else
                {
                    this.DispersionSlopeCoefficientAtLambdaZeroState = MeasureState.Pass;
                }

            }

            if (this.Thresholds.DispersionSlopeMaxCoefficientAtLambdaZeroEnabled != null && this.Thresholds.DispersionSlopeMaxCoefficientAtLambdaZeroEnabled.GetValueOrDefault())
            {
                if (this.DispersionSlopeCoefficientAtLambdaZero > this.Thresholds.DispersionSlopeMaxCoefficientAtLambdaZero)
                {
                    this.DispersionSlopeCoefficientAtLambdaZeroState = MeasureState.Fail;
                    return;
                }
                else
                {
                    this.DispersionSlopeCoefficientAtLambdaZeroState = MeasureState.Pass;
                }
            }
        }

        /// <summary>
        /// Grades MaximumDispersionValue only when the enable flag is true; null or false leaves
        /// None. A value above the limit fails, an equal value passes, and a null or NaN on either
        /// side passes because the comparison is false.
        /// </summary>
        private void ComputeDispersionMaxOverAnalysisRange()
        {
            this.DispersionMaxOverAnalysisRangeState = MeasureState.None;
            if (this.Thresholds.DispersionMaxOverAnalysisRangeEnabled != null)
            {
                if (this.Thresholds.DispersionMaxOverAnalysisRangeEnabled.GetValueOrDefault())
                {
                    if (this.MaximumDispersionValue > this.Thresholds.DispersionMaxOverAnalysisRange)
                    {
                        this.DispersionMaxOverAnalysisRangeState = MeasureState.Fail;
                        return;
                    }
                    else
                    {
                        this.DispersionMaxOverAnalysisRangeState = MeasureState.Pass;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the maximum check: a MinimumDispersionValue below the limit fails, an equal
        /// value passes, and a null or NaN on either side passes.
        /// </summary>
        private void ComputeDispersionMinOverAnalysisRange()
        {
            this.DispersionMinOverAnalysisRangeState = MeasureState.None;
            if (this.Thresholds.DispersionMinOverAnalysisRangeEnabled != null)
            {
                if (this.Thresholds.DispersionMinOverAnalysisRangeEnabled.GetValueOrDefault())
                {
                    if (this.MinimumDispersionValue < this.Thresholds.DispersionMinOverAnalysisRange)
                    {
                        this.DispersionMinOverAnalysisRangeState = MeasureState.Fail;
                        return;
                    }
                    else
                    {
                        this.DispersionMinOverAnalysisRangeState = MeasureState.Pass;
                    }
                }
            }
        }

        /// <summary>
        /// Same bound-by-bound scheme as the coefficient check, applied to
        /// DispersionSlopeAtLambdaZero itself. The constructor's NaN default passes enabled bounds
        /// here, unlike lambda zero where NaN fails, because here a false comparison leads to Pass.
        /// </summary>
        public void ComputeDispersionSlopeAtLambdaZero()
        {
            this.DispersionSlopeAtLambdaZeroState = MeasureState.None;
            if (this.Thresholds.DispersionSlopeMinAtLambdaZeroEnabled != null && this.Thresholds.DispersionSlopeMinAtLambdaZeroEnabled.GetValueOrDefault())
            {
                if (this.DispersionSlopeAtLambdaZero < this.Thresholds.DispersionSlopeMinAtLambdaZero)
                {
                    this.DispersionSlopeAtLambdaZeroState = MeasureState.Fail;
                    return;
                }
                else
                {
                    this.DispersionSlopeAtLambdaZeroState = MeasureState.Pass;
                }

            }

            if (this.Thresholds.DispersionSlopeMaxAtLambdaZeroEnabled != null && this.Thresholds.DispersionSlopeMaxAtLambdaZeroEnabled.GetValueOrDefault())
            {
                if (this.DispersionSlopeAtLambdaZero > this.Thresholds.DispersionSlopeMaxAtLambdaZero)
                {
                    this.DispersionSlopeAtLambdaZeroState = MeasureState.Fail;
                    return;
                }
                else
                {
                    this.DispersionSlopeAtLambdaZeroState = MeasureState.Pass;
                }
            }
        }

        /// <summary>
        /// Piecewise lookup in metres: the first upper bound the wavelength falls below picks the
        /// value, and anything from 1.7e-6 up gets 0.02e-6. With oBand set, each band returns a
        /// value no larger than without it. Example: 1.46e-6 returns 0.003e-6 with oBand and
        /// 0.005e-6 without. A NaN wavelength passes no bound and gets 0.02e-6.
        /// </summary>
        public double LambdaZeroUncertainty(double wavelength, bool oBand = false)
        {
            if (this.OriginalProductVersion == "ZA")
            {
                if (oBand)
                {
                    if (wavelength < 1.25e-6) return 0.02e-6;
                    else if (wavelength < 1.45e-6) return 0.005e-6;
                    else if (wavelength < 1.47e-6) return 0.003e-6;
                    else if (wavelength < 1.63e-6) return 0.0015e-6;
                    else if (wavelength < 1.65e-6) return 0.004e-6;
                    else if (wavelength < 1.7e-6) return 0.008e-6;
                    else return 0.02e-6;
                }
                else
                {
                    if (wavelength < 1.25e-6) return 0.02e-6;
                    else if (wavelength < 1.45e-6) return 0.015e-6;
                    else if (wavelength < 1.47e-6) return 0.005e-6;
                    else if (wavelength < 1.63e-6) return 0.0015e-6;
                    else if (wavelength < 1.65e-6) return 0.005e-6;
                    else if (wavelength < 1.7e-6) return 0.015e-6;
                    else return 0.02e-6;
                }
            }
            if (oBand)
            {
                if (wavelength < 1.25e-6) return 0.02e-6;
                else if (wavelength < 1.45e-6) return 0.005e-6;
                else if (wavelength < 1.47e-6) return 0.003e-6;
                else if (wavelength < 1.63e-6) return 0.0015e-6;
                else if (wavelength < 1.65e-6) return 0.004e-6;
                else if (wavelength < 1.7e-6) return 0.008e-6;
                else return 0.02e-6;
            }
            else
            {
                if (wavelength < 1.25e-6) return 0.02e-6;
                else if (wavelength < 1.45e-6) return 0.015e-6;
                else if (wavelength < 1.47e-6) return 0.005e-6;
                else if (wavelength < 1.63e-6) return 0.0015e-6;
                else if (wavelength < 1.65e-6) return 0.005e-6;
                else if (wavelength < 1.7e-6) return 0.015e-6;
                else return 0.02e-6;
            }
        }

        /// <summary>
        /// Decimal count used when rounding lambda zero, its limits and RGD wavelengths; 10
        /// decimals of a metre value keep steps of 1e-10.
        /// </summary>
        public int LambdaZeroPrecision
        {
            get
            {
                if (this.OriginalProductVersion == "ZA") return 10; else return 10;
            }
        }

        public MeasureState? DispersionMinOverAnalysisRangeState
        {
            get => this.dispersionMinOverAnalysisRangeState;
            set => this.dispersionMinOverAnalysisRangeState = value;
        }

        public MeasureState? DispersionMaxOverAnalysisRangeState
        {
            get => this.dispersionMaxOverAnalysisRangeState;
            set => this.dispersionMaxOverAnalysisRangeState = value;
        }

        public MeasureState? DispersionSlopeAtLambdaZeroState
        {
            get => this.dispersionSlopeAtLambdaZeroState;
            set => this.dispersionSlopeAtLambdaZeroState = value;
        }

        public MeasureState? DispersionSlopeCoefficientAtLambdaZeroState
        {
            get => this.dispersionSlopeCoefficientAtLambdaZeroState;
            set => this.dispersionSlopeCoefficientAtLambdaZeroState = value;
        }

        /// <summary>
        /// Grades LambdaZero against optional lower and upper limits, each widened by
        /// LambdaZeroUncertainty: inside the limits is Pass, within the widened band is Warning,
        /// beyond it is Fail. A null LambdaZero leaves None, and with both limits disabled the
        /// state also stays None.
        /// </summary>
        public void ComputeSlopeLamabdaZero()
        {
            this.SlopeLambdaZeroState = MeasureState.None; //by default

            if (lambdaZero == null)
            {
                this.SlopeLambdaZeroState = MeasureState.None;
            }
            else
            {
                if (LambdaZero == null)
                {
                    this.SlopeLambdaZeroState = MeasureState.Fail;
                    return;
                }

                // Both sides of every comparison are rounded to the same decimals, so values
                // differing only below 1e-10 compare as equal.
                var lambdaZeroR = Math.Round((double)LambdaZero, this.LambdaZeroPrecision);
                // The tolerance depends on the rounded lambda zero and on whether the RGD data
                // contain a wavelength in the HasOBand window.
                var lambdaZeroUncertainty = this.LambdaZeroUncertainty(lambdaZeroR, this.HasOBand);
               
                // Example with only the lower limit enabled, limit 1.300e-6, lambda zero 1.2995e-6
                // and no band data: the tolerance is 0.015e-6, and 1.2995e-6 is below the limit
                // but not below 1.285e-6, so the state is Warning.
                if (this.Thresholds.LambdaZeroMinEnabled != null && this.Thresholds.LambdaZeroMinEnabled.GetValueOrDefault())
                {
                    if (lambdaZeroR >= Math.Round((double)this.Thresholds.LambdaZeroMin, this.LambdaZeroPrecision))
                    {
                        SlopeLambdaZeroState = MeasureState.Pass;
                    }
                    else if (lambdaZeroR >= Math.Round((double)this.Thresholds.LambdaZeroMin - lambdaZeroUncertainty, this.LambdaZeroPrecision))
                    {
                        SlopeLambdaZeroState = MeasureState.Warning;
                    }
                    else
                    {
                        SlopeLambdaZeroState = MeasureState.Fail;
                        return;
                    }
                }
                if (this.Thresholds.LambdaZeroMaxEnabled != null && this.Thresholds.LambdaZeroMaxEnabled.GetValueOrDefault())
                {
                    // When the lower check left Warning, a value inside the upper limit skips the
                    // early Pass and reaches the next test, which it also meets because the
                    // widened limit is higher, so Warning is kept.
                    if (lambdaZeroR <= Math.Round((double)this.Thresholds.LambdaZeroMax, this.LambdaZeroPrecision))
                    {
                        if (this.SlopeLambdaZeroState != MeasureState.Warning)
                        {
                            SlopeLambdaZeroState = MeasureState.Pass;
                            return;
                        }
                    }
                    if (lambdaZeroR <= Math.Round((double)this.Thresholds.LambdaZeroMax + lambdaZeroUncertainty, this.LambdaZeroPrecision))
                    {
                        SlopeLambdaZeroState = MeasureState.Warning;
                    }
                    else
                    {
                        SlopeLambdaZeroState = MeasureState.Fail;
                    }
                }

               
            }
        }

        /// <summary>
        /// True when any RGD wavelength, rounded like lambda zero, lies between 1.307e-6 and
        /// 1.313e-6 inclusive. FirstOrDefault on a double sequence yields 0 when nothing matches,
        /// hence the &gt; 0 test; a null rgdDatas makes the ?. chain yield null and the property
        /// false.
        /// </summary>
        private bool HasOBand
        {
            get
            {
                // LastOrDefault() does not throw when Wavelengths is empty.
                this.rgdDatas?.Wavelengths.LastOrDefault();
                var firstWavelengthInOBand = this.rgdDatas?.Wavelengths.FirstOrDefault(x => Math.Round(x, this.LambdaZeroPrecision) >= 1.307e-6 && Math.Round(x, this.LambdaZeroPrecision) <= 1.313e-6);
                if (firstWavelengthInOBand != null && firstWavelengthInOBand > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Regrades the coefficient of the result whose Wavelength equals the argument exactly,
        /// with no rounding, while its threshold is looked up with the 10-decimal rounding used in
        /// ComputePassFail. An unmatched wavelength leaves everything unchanged, and State is not
        /// refolded here.
        /// </summary>
        public void ComputeCoefficient(double? wavelength)
        {
            var cdResult = this.CDResults.FirstOrDefault(x => x.Wavelength == wavelength);
            if (cdResult == null)
            {
                return;
            }
            var threshold = this.thresholds?.WavelengthThresholds?.FirstOrDefault(x => x.Wavelength == Math.Round((double)wavelength, 10));
            cdResult.ComputeCoefficient(threshold, OriginalProductVersion);
        }

        /// <summary>
        /// Shows only lambda zero; a null value formats as nothing after the colon.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Lambda zero:{0}", this.LambdaZero);
        }
    }
}
