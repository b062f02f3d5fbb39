/*
 * Holds the settings, raw acquisitions and results of one single-ended PMD measurement, and
 * derives values from them. Acquisition parameters such as the normalization exponent, sum bits,
 * decimation, phases and gains feed the computed members DeltaT, WattPerLsb,
 * GetNormalizationFactor and GetApdOpticalPowerValue. ComputePassFail compares Pmd and Coefficient
 * with Thresholds and writes PmdState, CoefficientState and the overall State, so it has to run
 * after those values and Thresholds are set. RemoveUnneededData drops prescan data and trims scan
 * data to a number of tests, and Clone returns a copy whose collections and thresholds are cloned
 * rather than shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Ralsanex.Seda
{
    [Serializable]
    public class SingleEndedPmd : ICloneable
    {
        private double? tbfTemperature;
        private double? moduleTemperature;
        /// <summary>
        /// Several defaults are not zero: PbsRelativeGain starts at 1.0, and the decimation, phase
        /// and test counts start at 1, so the divisors in DeltaT and GetNormalizationFactor are
        /// non-zero from the start.
        /// </summary>
        private double? pbsRelativeGain = 1.0;
        private double? stokesWeightFactor;
        private SopAcquisitionCollection prescanAcquisitions;
        private SopAcquisitionCollection scanAcquisitions;
        private SopResultCollection sopResults;
        private double? bandwidth;
        private double? baseClockPeriod;
        private int? baseSumBits;
        private double? pulse;
        private int? gainMode;
        private double? internalModuleReflection;
        private double? normalizationExponent;
        private int? numberOfPhases = 1;
        private int? numberOfAddedSamplesDecimation = 1;
        private double? pulseSamplingDelay;
        private double? rangeStart;
        private double? rangeEnd;
        private double? repetitionPeriod;
        private double? timeFromLaserToOutputConnector;
        private double? timeToOutputConnector;
        private int? numberOfTest = 1;
        private string originalProductVersion;
        private string updatedProductVersion;
        private double? apdTemperature;
        private double? timeToOutputConnectorPy;
        /// <summary>
        /// Default SOP counts are 12 per test and 50 for prescan; NumberOfSopPerTest is the stride
        /// RemoveUnneededData uses to decide how many scan entries belong to one test.
        /// </summary>
        private int? numberOfSopPerTest = 12;
        private int? numberOfSopForPrescan = 50;
        /// <summary>
        /// Starts as NaN rather than null, so an unset ratio still reads as a value that has been
        /// set.
        /// </summary>
        private double? peakToAsePowerRatio = double.NaN;
        private double? typicalApdGain;
        private double? typicalAnalogGain;
        private bool? polarizationTimeVariationAcquisitionCheck;
        private PrescanAcquisitionsCollection prescanAcquisitionsPolarizationTimeVariation;
        /// <summary>
        /// The three per-result states start as Failed, but ComputePassFail resets every one of
        /// them to NotComputed before it evaluates anything; State itself starts at the default
        /// value of MeasureState.
        /// </summary>
        private MeasureState pmdState = MeasureState.Failed;
        private MeasureState pmdSecondOrderState = MeasureState.Failed;
        private MeasureState coefficientState = MeasureState.Failed;
        private MeasureState state;
        private double? pmd;
        private double? pmdSecondOrder;
        private double? coefficient;
        private double? fiberLength;
        private FiberCouplingType? fiberCouplingType;
        private double? frequencyStart;
        private double? frequencyStop;
        private PmdThresholds thresholds;
        private double? secondOrderCoefficient;
        private double? settingFrequencyStart;
        private double? settingFrequencyStop;
        private bool? useForStatistics = true;


        /// <summary>
        /// Pmd object constructor with initial data
        /// </summary>
        [DebuggerNonUserCode]
        public SingleEndedPmd()
        {
            // The collections are created empty here so RemoveUnneededData, CloneReferenceMembers
            // and callers can use them right away.
            this.prescanAcquisitions = new SopAcquisitionCollection();
            this.scanAcquisitions     = new SopAcquisitionCollection();
            this.sopResults         = new SopResultCollection();

            // Results start as NaN, which ComputePassFail treats like null: an unmeasured Pmd or
            // Coefficient gives NotComputed instead of being compared with a threshold.
            this.Pmd                    = double.NaN;
            this.Coefficient            = double.NaN;
            this.PmdSecondOrder         = double.NaN;
            this.SecondOrderCoefficient = double.NaN;

            this.prescanAcquisitionsPolarizationTimeVariation = new PrescanAcquisitionsCollection();
        }

        [DataMember(Name = "OriginalProductVersion")]
        public string OriginalProductVersion
        {
            get { return this.originalProductVersion; }
            set { this.originalProductVersion = value; }
        }


        [DataMember(Name = "UpdatedProductVersion")]
        public string UpdatedProductVersion
        {
            get { return this.updatedProductVersion; }
            set { this.updatedProductVersion = value; }
        }

        /// <summary>
        /// Clone reference members
        /// </summary>
        protected void CloneReferenceMembers()
        {
            // Clone calls this on a fresh MemberwiseClone copy, where each reference field still
            // points at the source object's instance. Each such field is replaced by that
            // instance's Clone, so the source keeps its own objects. Null fields stay null.
            // Strings and nullable values need no extra step, because strings cannot change and
            // nullable values were already copied.
            if (this.prescanAcquisitions != null)
            {
                this.prescanAcquisitions = (SopAcquisitionCollection)this.prescanAcquisitions.Clone();
            }
            if (this.scanAcquisitions != null)
            {
                this.scanAcquisitions = (SopAcquisitionCollection)this.scanAcquisitions.Clone();
            }
            if (this.sopResults != null)
            {
                this.sopResults = (SopResultCollection)this.sopResults.Clone();
            }
            if (this.prescanAcquisitionsPolarizationTimeVariation != null)
            {
                this.prescanAcquisitionsPolarizationTimeVariation = (PrescanAcquisitionsCollection)this.prescanAcquisitionsPolarizationTimeVariation.Clone();
            }
            if (this.thresholds != null)
            {
                this.thresholds = (PmdThresholds)this.thresholds.Clone();
            }
        }

        /// <summary>
        /// Gets the computed Pmd value
        /// </summary>
        [Unit(Unit.Ps)]
        public double? Pmd
        {
            get { return this.pmd; }
            set
            {
                this.pmd = value;
            }
        }



        /// <summary>
        /// Gets the computed Pmd second order value
        /// </summary>
        public double? PmdSecondOrder
        {
            get { return this.pmdSecondOrder; }
            set
            {
                this.pmdSecondOrder = value;
            }
        }



        /// <summary>
        /// Gets the computed PMD coefficient
        /// </summary>
        public double? Coefficient
        {
            get { return this.coefficient; }
            set 
            {
                this.coefficient = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Fiber Length used to compute the Pmd Coefficient. 
        /// If the fiber length was measured by pmd instrument this value is 0.0
        /// </summary>
        [Unit(Unit.m)]
        public double? FiberLength
        {
            get { return this.fiberLength; }
            set { this.fiberLength = value; }
        }

        /// <summary>
        /// Gets or Sets the Fiber Coupling Type
        /// </summary>
        public FiberCouplingType? FiberCouplingType
        {
            get { return this.fiberCouplingType; }
            set { this.fiberCouplingType = value; }
        }

        /// <summary>
        /// Gets or Sets the Frequency used at the begin of the PMD computation
        /// </summary>
        [Unit(Unit.GHz)]
        public double? FrequencyStart
        {
            get { return this.frequencyStart; }
            set { this.frequencyStart = value; }
        }

        /// <summary>
        /// Gets or Sets the Frequency used at the end of the PMD computation
        /// </summary>
        [Unit(Unit.GHz)]
        public double? FrequencyStop
        {
            get { return this.frequencyStop; }
            set { this.frequencyStop = value; }
        }

        public PmdThresholds Thresholds
        {
            get { return this.thresholds; }
            set { this.thresholds = value; }
        }


        /// <summary>
        /// Gets or Sets the Pmd second order coefficient
        /// </summary>
        public double? SecondOrderCoefficient
        {
            get { return this.secondOrderCoefficient; }
            set { this.secondOrderCoefficient = value; }
        }

        /// <summary>
        /// Gets or Sets the Frequency setup at the begin of the measurement
        /// </summary>
        [Unit(Unit.GHz)]
        public double? SettingFrequencyStart
        {
            get { return this.settingFrequencyStart; }
            set { this.settingFrequencyStart = value; }
        }

        /// <summary>
        /// Gets or Sets the Frequency setup at the end of the measurement
        /// </summary>
        [Unit(Unit.GHz)]
        public double? SettingFrequencyStop
        {
            get { return this.settingFrequencyStop; }
            set { this.settingFrequencyStop = value; }
        }

        public bool? UseForStatistics
        {
            get { return this.useForStatistics; }
            set { this.useForStatistics = value; }
        }

        /// <summary>
        /// Always reports true, whatever FiberLength holds.
        /// </summary>
        public bool? FiberLengthMeasured
        {
            get { return true; }
        }

        /// <summary>
        /// Returns 2^(NormalizationExponent − BaseSumBits) divided by the number of averages and by
        /// NumberOfAddedSamplesDecimation. A missing exponent or sum-bit count gives null, and this
        /// is checked first. A non-positive average count, or a missing or non-positive decimation,
        /// gives 0 instead of a division. Example: exponent 20, sum bits 16, 4 averages and
        /// decimation 2 give 2^4 / 4 / 2 = 2.
        /// </summary>
        public double? GetNormalizationFactor(int numberOfAverages)
        {
            if (this.normalizationExponent == null || this.baseSumBits == null)
            {
                return null;
            }

            if (numberOfAverages <= 0)
            {
                return 0;
            }

            if (this.numberOfAddedSamplesDecimation == null || this.numberOfAddedSamplesDecimation <= 0)
            {
                return 0.0;
            }

            // A negative exponent difference gives a fraction; for example, exponent 12 with 16
            // sum bits gives 2^-4 = 0.0625.
            double? numerator = System.Math.Pow(2, (double)this.normalizationExponent - (Int32)this.baseSumBits);
            numerator /= (double)numberOfAverages;
            numerator /= this.numberOfAddedSamplesDecimation;

            return numerator;
        }

        [Unit(Unit.C)]
        public double? TbfTemperature
        {
            get { return this.tbfTemperature; }
            set { this.tbfTemperature = value; }
        }

        [Unit(Unit.C)]
        public double? ModuleTemperature
        {
            get { return this.moduleTemperature; }
            set { this.moduleTemperature = value; }
        }

        public double? PbsRelativeGain
        {
            get { return this.pbsRelativeGain; }
            set { this.pbsRelativeGain = value; }
        }

        public double? StokesWeightFactor
        {
            get { return this.stokesWeightFactor; }
            set { this.stokesWeightFactor = value; }
        }

        public SopAcquisitionCollection PrescanAcquisitions
        {
            get { return this.prescanAcquisitions; }
            set { this.prescanAcquisitions = value; }
        }

        public SopAcquisitionCollection ScanAcquisitions
        {
            get { return this.scanAcquisitions; }
            set { this.scanAcquisitions = value; }
        }

        public SopResultCollection SopResults
        {
            get { return this.sopResults; }
            set { this.sopResults = value; }
        }

        [Unit(Unit.GHz)]
        public double? Bandwidth
        {
            get { return this.bandwidth; }
            set { this.bandwidth = value; }
        }

        [Unit(Unit.Ps)]
        public double? BaseClockPeriod
        {
            get { return this.baseClockPeriod; }
            set { this.baseClockPeriod = value; }
        }

        public int? BaseSumBits
        {
            get { return this.baseSumBits; }
            set { this.baseSumBits = value; }
        }

        [Unit(Unit.Ps)]
        public double? Pulse
        {
            get { return pulse; }
            set { this.pulse = value; }
        }

        [Unit(Unit.Ps)]
        public double? DeltaT
        {
            get
            {
                // Computes BaseClockPeriod × NumberOfAddedSamplesDecimation ÷ NumberOfPhases with
                // nullable arithmetic, so any null operand gives null. A null phase count passes
                // the != 0 test and therefore also yields null. A zero phase count returns 0.0
                // instead of dividing. Example: an 8 ps clock, decimation 2 and 4 phases give 4
                // ps.
                if (this.numberOfPhases != 0)
                {
                    return (this.baseClockPeriod * this.numberOfAddedSamplesDecimation) / this.numberOfPhases;
                }
                else
                {
                    return 0.0;
                }
            }
        }

        public int? GainMode
        {
            get { return this.gainMode; }
            set { this.gainMode = value; }
        }

        [Unit(Unit.Ratio)]
        public double? InternalModuleReflection
        {
            get { return this.internalModuleReflection; }
            set { this.internalModuleReflection = value; }
        }

        public double? NormalizationExponent
        {
            get { return this.normalizationExponent; }
            set { this.normalizationExponent = value; }
        }

        public int? NumberOfPhases
        {
            get { return this.numberOfPhases; }
            set { this.numberOfPhases = value; }
        }

        public int? NumberOfAddedSamplesDecimation
        {
            get { return this.numberOfAddedSamplesDecimation; }
            set
            {
                // Values below 1 are rejected. A null value compares false with 1 and is stored as
                // is.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.numberOfAddedSamplesDecimation = value;
            }
        }

        [Unit(Unit.Ps)]
        public double? PulseSamplingDelay
        {
            get { return this.pulseSamplingDelay; }
            set { this.pulseSamplingDelay = value; }
        }

        [Unit(Unit.Ps)]
        public double? RangeStart
        {
            get { return this.rangeStart; }
            set { this.rangeStart = value; }
        }

        [Unit(Unit.Ps)]
        public double? RangeEnd
        {
            get { return this.rangeEnd; }
            set { this.rangeEnd = value; }
        }

        [Unit(Unit.Ps)]
        public double? RepetitionPeriod
        {
            get { return this.repetitionPeriod; }
            set { this.repetitionPeriod = value; }
        }

        [Unit(Unit.Ps)]
        public double? TimeFromLaserToOutputConnector
        {
            get { return this.timeFromLaserToOutputConnector; }
            set { this.timeFromLaserToOutputConnector = value; }
        }

        [Unit(Unit.Ps)]
        public double? TimeToOutputConnector
        {
            get { return this.timeToOutputConnector; }
            set { this.timeToOutputConnector = value; }
        }

        public int? NumberOfTest
        {
            get { return this.numberOfTest; }
            set
            {
                // Zero and negative test counts are rejected; RemoveUnneededData compares this
                // count with the number of tests to keep.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.numberOfTest = value;
            }
        }

        [Unit(Unit.C)]
        public double? ApdTemperature
        {
            get { return this.apdTemperature; }
            set { this.apdTemperature = value; }
        }

        [Unit(Unit.Ps)]
        public double? TimeToOutputConnectorPy
        {
            get { return this.timeToOutputConnectorPy; }
            set { this.timeToOutputConnectorPy = value; }
        }

        public int? NumberOfSopPerTest
        {
            get { return this.numberOfSopPerTest; }
            set
            {
                // Unlike NumberOfTest, zero is accepted here. With zero SOPs per test, a trim in
                // RemoveUnneededData keeps no scan acquisitions and no SOP results.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.numberOfSopPerTest = value;
            }
        }

        public int? NumberOfSopForPrescan
        {
            get { return this.numberOfSopForPrescan; }
            set
            {
                // Same range as NumberOfSopPerTest: negative values are rejected and zero is
                // accepted.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.numberOfSopForPrescan = value;
            }
        }

        [Unit(Unit.Ratio)]
        public double? PeakToAsePowerRatio
        {
            get { return this.peakToAsePowerRatio; }
            set { this.peakToAsePowerRatio = value; }
        }

        public double? TypicalApdGain
        {
            get { return this.typicalApdGain; }
            set { this.typicalApdGain = value; }
        }

        public double? TypicalAnalogGain
        {
            get { return this.typicalAnalogGain; }
            set { this.typicalAnalogGain = value; }
        }

        public bool? PolarizationTimeVariationAcquisitionCheck
        {
            get { return this.polarizationTimeVariationAcquisitionCheck; }
            set { this.polarizationTimeVariationAcquisitionCheck = value; }
        }

        public PrescanAcquisitionsCollection PrescanAcquisitionsPolarizationTimeVariation
        {
            get { return this.prescanAcquisitionsPolarizationTimeVariation; }
            set { this.prescanAcquisitionsPolarizationTimeVariation = value; }
        }

        /// <summary>
        /// This is the overall verdict that ComputePassFail writes; a value set directly is
        /// overwritten the next time ComputePassFail runs.
        /// </summary>
        public MeasureState State
        {
            get { return state; }
            set { state = value; }
        }

        public double? WattPerLsb
        {
            get
            {
                // Needs both gains, and returns 10^(−(analog gain + APD gain)/5). Example: an
                // analog gain of 10 and an APD gain of 15 give 1 / 10^5 = 1e-5.
                if (this.typicalApdGain == null || this.typicalAnalogGain == null)
                {
                    return null;
                }

                return 1.0 / System.Math.Pow(10.0, (((double)this.typicalAnalogGain + (double)this.typicalApdGain) / 5.0));
            }
        }

        [return: Unit(Unit.dBm)]
        public double? GetApdOpticalPowerValue(double value)
        {
            double ratio;

            // Returns null unless both gains, the exponent and the sum bits are all set.
            if (!this.typicalApdGain.HasValue || !this.typicalAnalogGain.HasValue || !this.normalizationExponent.HasValue || !this.baseSumBits.HasValue || !this.WattPerLsb.HasValue)
            {
                return null;
            }

            // The input is brought back from its /5 log scale with 10^(value/5), divided by the
            // same 2^(exponent − sum bits) term used in GetNormalizationFactor, scaled by
            // WattPerLsb, and then passed to Kernos.Convert.ToUnit from Unit.A to Unit.dBm.
            // Example: value 10, exponent 20 and sum bits 16 give 10^2 / 16 = 6.25 before scaling.
            ratio = System.Math.Pow(2.0, ((double)this.normalizationExponent - (Int32)this.baseSumBits));
            value = System.Math.Pow(10.0, (value / 5.0)) / ratio;

            return Kernos.Convert.ToUnit(value * this.WattPerLsb.Value, Unit.A, Unit.dBm);
        }

        /// <summary>
        /// Remove unneeded data
        /// </summary>
        public void RemoveUnneededData()
        {
            // With Int32.MaxValue as the limit, NumberOfTest can never exceed it. This overload
            // therefore only clears the prescan collections and leaves scan acquisitions and SOP
            // results intact.
            this.RemoveUnneededData(Int32.MaxValue);
        }

        /// <summary>
        /// Remove unneeded data
        /// </summary>
        /// <param name="numberOfTestToKeep"></param>
        public void RemoveUnneededData(int numberOfTestToKeep)
        {
            // A negative count is rejected before anything is cleared, so a bad argument leaves
            // the object unchanged.
            if (numberOfTestToKeep < 0) throw new ArgumentOutOfRangeException("numberOfTestToKeep");

            // Prescan data is dropped whatever number of tests is kept.
            this.PrescanAcquisitions.Clear();
            this.PrescanAcquisitionsPolarizationTimeVariation.Clear();

            foreach (SopAcquisition acq in this.ScanAcquisitions)
            {
                foreach (PmdAcquisitionData data in acq.PmdAcquisitionDatas)
                {
                }
            }

            // Trimming happens only when more tests were recorded than should be kept. The scan
            // entries are treated as grouped test by test, NumberOfSopPerTest entries each, so the
            // first NumberOfSopPerTest × numberOfTestToKeep entries are retained. Example: 12 SOPs
            // per test and 2 tests to keep retain the first 24 acquisitions and the first 24
            // results.
            if (this.NumberOfTest > numberOfTestToKeep)
            {
                int remainSop = (int)this.NumberOfSopPerTest * numberOfTestToKeep;

                if (this.ScanAcquisitions.Count > remainSop)
                {
                    // The items are copied out before Clear, so the first remainSop of them can be
                    // added back in their original order.
                    SopAcquisition[] remainSopAcquisitions = new SopAcquisition[this.ScanAcquisitions.Count];
                    this.ScanAcquisitions.CopyTo(remainSopAcquisitions, 0);

                    this.ScanAcquisitions.Clear();
                    for (int i = 0; i < remainSop; i++)
                    {
                        this.ScanAcquisitions.Add(remainSopAcquisitions[i]);
                    }
                }

                // SopResults are trimmed separately with the same limit; a collection already at
                // or below the limit is left as it is.
                if (this.SopResults.Count > remainSop)
                {
                    SopResult[] remainSopResults = new SopResult[this.SopResults.Count];
                    this.SopResults.CopyTo(remainSopResults, 0);

                    this.SopResults.Clear();
                    for (int i = 0; i < remainSop; i++)
                    {
                        this.SopResults.Add(remainSopResults[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a deep copy clone of this object.
        /// </summary>
        /// <returns>returns the deep copied clone of this object.</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, including the reference fields.
            // CloneReferenceMembers is then called on the copy, not on this object, so only the
            // copy's collections and thresholds are replaced with clones.
            SingleEndedPmd pmd = (SingleEndedPmd)this.MemberwiseClone();
            pmd.CloneReferenceMembers();
            return pmd;
        }

        /// <summary>
        /// This is the margin added to Thresholds.PmdMax in ComputePassFail. A Pmd above the
        /// maximum but within this margin is reported as Alarm instead of Failed.
        /// </summary>
        public double PmdUncertainty
        {
            get
            {
                return 2E-13;
            }
        }
        
        /// <summary>
        /// This is the margin added to Thresholds.PmdCoefficientMax and applied to the coefficient
        /// after ComputePassFail rescales it.
        /// </summary>
        public double PmdCoefficientUncertainty
        {
            get
            {
                return 0.03;
            }
        }

        /// <summary>
        /// Both Pmd and its thresholds are rounded to this many decimal places before they are
        /// compared. At 14 places a margin of 2E-13 survives the rounding.
        /// </summary>
        public int PmdPrecision
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Decimal places to which the rescaled coefficient and its thresholds are rounded before
        /// they are compared.
        /// </summary>
        public int PmdCoefficientPrecision
        {
            get
            {
                return 4;
            }
        }

        public MeasureState PmdState
        {
            get { return pmdState; }
            set { pmdState = value; }
        }

        public MeasureState CoefficientState
        {
            get { return coefficientState; }
            set { coefficientState = value; }
        }

        public MeasureState PmdSecondOrderState
        {
            get { return pmdSecondOrderState; }
            set { pmdSecondOrderState = value; }
        }

        /// <summary>
        /// Runs the Pmd and coefficient checks in turn and then combines them. Every state is first
        /// reset to NotComputed, so a missing Thresholds object or a threshold type of None leaves
        /// all four states NotComputed.
        /// </summary>
        public void ComputePassFail()
        {
            this.State = MeasureState.NotComputed;
            this.coefficientState = MeasureState.NotComputed;
            this.pmdState = MeasureState.NotComputed;
            this.pmdSecondOrderState = MeasureState.NotComputed;

            if (this.Thresholds == null || this.Thresholds.Name == ThresholdFiberType.None)
            {
                return;
            }
            if (this.Thresholds.PmdMaxEnabled != null && (bool)this.Thresholds.PmdMaxEnabled)
            {
                // While the Pmd check is enabled, a missing or NaN Pmd returns at once. The
                // coefficient check and the combination below are then skipped, and State stays
                // NotComputed even if a coefficient is available.
                if (this.Pmd == null || double.IsNaN((double)this.Pmd))
                {
                    return;
                }

                // Both sides are rounded to PmdPrecision places so that tiny floating-point
                // differences do not change the outcome. A value at or below PmdMax passes, one up
                // to PmdMax + PmdUncertainty raises Alarm, and anything beyond that fails.
                // Example: PmdMax 1e-12 and Pmd 1.1e-12 give Alarm, because 1.1e-12 is within
                // 1.2e-12.
                double valueToTest = Math.Round((double)this.Pmd, this.PmdPrecision);

                if (valueToTest <= Math.Round((double)this.Thresholds.PmdMax, this.PmdPrecision))
                {
                    this.PmdState = MeasureState.Passed;
                }
                else if(valueToTest <= Math.Round((double)this.Thresholds.PmdMax + this.PmdUncertainty, this.PmdPrecision))
                {
                    this.PmdState = MeasureState.Alarm;
                }
                else
                {
                    this.PmdState = MeasureState.Failed;
                }
            }
            

            if (this.Thresholds.PmdCoefficientMaxEnabled != null && (bool)this.Thresholds.PmdCoefficientMaxEnabled)
            {
                // Unlike the Pmd check, a missing or NaN coefficient does not return early. It
                // only leaves CoefficientState at NotComputed, so the combined state is still
                // computed.
                if (this.Coefficient == null || double.IsNaN((double)this.Coefficient))
                {
                    this.CoefficientState = MeasureState.NotComputed;
                }
                else
                {

                // The stored coefficient is multiplied by 1e15 and divided by √1000 before the
                // comparison, so the threshold is read on that scale. Example: a stored 1e-16
                // becomes 0.1 / 31.623 ≈ 0.0031623, which rounds to 0.0032. With a maximum of 0.1
                // it passes, and values up to 0.13 would give Alarm.
                double valueToTest = Math.Round((double)this.Coefficient * 1e15 / Math.Sqrt(1000), this.PmdCoefficientPrecision);

            

                if (valueToTest <= Math.Round((double)this.Thresholds.PmdCoefficientMax, this.PmdCoefficientPrecision))
                {
                    this.CoefficientState = MeasureState.Passed;
                }
                else if (valueToTest <= Math.Round((double)this.Thresholds.PmdCoefficientMax + this.PmdCoefficientUncertainty, this.PmdCoefficientPrecision))
                {
                    this.CoefficientState = MeasureState.Alarm;
                }
                else
                {
                    this.CoefficientState = MeasureState.Failed;
                }
                }
            }

            // The worst result wins: any Failed makes State Failed, and otherwise any Alarm makes
            // it Alarm. State is NotComputed only when both checks are NotComputed, which includes
            // the case where neither check is enabled. One Passed with the other NotComputed gives
            // Passed.
            if (this.PmdState == MeasureState.Failed || this.CoefficientState == MeasureState.Failed)
            {
                this.State = MeasureState.Failed;
            }
            else if (this.PmdState == MeasureState.Alarm || this.CoefficientState == MeasureState.Alarm)
            {
                this.State = MeasureState.Alarm;
            }
            else if (this.PmdState == MeasureState.NotComputed && this.CoefficientState == MeasureState.NotComputed)
            {
                this.State = MeasureState.NotComputed;
            }
            else
            {
                this.State = MeasureState.Passed;
            }

            return;
        }
    }
}
