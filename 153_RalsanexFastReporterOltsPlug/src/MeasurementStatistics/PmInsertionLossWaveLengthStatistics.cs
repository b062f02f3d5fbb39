/*
 * Builds per-wavelength insertion-loss and reference statistics from a PM measure, keyed by
 * wavelength in nm. The constructor walks the measure data, creates or reuses one entry per
 * wavelength, and sends simplex data to the A→B fill and duplex data to the B→A fill, so both
 * directions land in the same entry. For manual measurements, A→B display text comes from the
 * validator's result rows; for other measurements it comes from the PM formatter. In both cases
 * the numeric values are then parsed back from that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.PM;
using MeasureState = Ralsanex.Kernos.MeasureState;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    /// <summary>
    /// PmInsertionLossWaveLengthStatistics class provides a collection for all wavelength-statistics (<see cref="WaveLengthStatistics"/>) of pm-insertion-loss measurement. 
    /// PmInsertionLossWaveLengthStatistics also extracts distinct values for AB and BA directions from measure data if avaialable.
    /// Therefore a same wavelength-statistics entry within this collection can contain data from both directions (AB and BA).
    /// </summary>
    public class PmInsertionLossWaveLengthStatistics : IWaveLengthStatistics
    {
        /// <summary>
        /// The constructor's measure seen as IPMMeasure. MeasurementType and both fill methods read
        /// it.
        /// </summary>
        private readonly IPMMeasure pmMeasure;
        private bool measureTypeLoss = false;
        public Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank { get; }

        public OltsMeasurementType MeasurementType
        {
            get
            {
                PMMeasure pmMeasure = this.pmMeasure as PMMeasure;
                // Only the first PMMeasureData decides the type. Relative power in dB counts as
                // Loss, and any other mode or unit counts as OLTS.
                if (pmMeasure != null && pmMeasure.Measures.Count > 0)
                {
                    PMMeasureData measureData = pmMeasure.Measures[0];
                    if (measureData.MeasurementMode == PMMeasurementMode.RelativePower && measureData.MeasurementUnit == Kernos.Unit.dB)
                    {
                        return OltsMeasurementType.Loss;
                    }
                    else
                    {
                        return OltsMeasurementType.OLTS;
                    }
                }
                else if (this.pmMeasure.MeasureType == MeasureType.PM)
                {
                    return OltsMeasurementType.Loss;
                }
                else
                {
                    return OltsMeasurementType.OLTS;
                }
            }
        }

        #region ctor
        /// <summary>
        /// Ctor creates the instance and initialize's it with pm statistics
        /// </summary>
        /// <param name="aMeasure">Pm-insertion-loss measure instance to initialize wavelength-statistics with.</param>
        public PmInsertionLossWaveLengthStatistics(IMeasure aMeasure)
        {
            pmMeasure = aMeasure as IPMMeasure;
            WaveLengthStatisticsBank = new Dictionary<double, WaveLengthStatistics>();
            InitPmInsertionLossWaveLengthStatistics();
        }

        #endregion

        #region Method

        /// <summary>
        /// Create and initialize wavelengths and its statistics for pm-insertion_loss measurement type registration report
        /// </summary>
        private void InitPmInsertionLossWaveLengthStatistics()
        {
            foreach (IMeasureData measureData in pmMeasure.MeasureData)
            {
                // Converts metres to nm, for example 1.31e-6 × 1e9 → 1310. Two data items share an
                // entry only when their products are the identical double.
                double currentWaveLength = measureData.Wavelength * System.Math.Pow(10, 9);
                WaveLengthStatistics waveLengthStatistics = null;
                // WaveLengthStatistics is a class, so filling the stored entry updates it in
                // place. A duplex item then adds its B→A values next to the simplex A→B values.
                if (WaveLengthStatisticsBank.ContainsKey(currentWaveLength))
                {
                    waveLengthStatistics = WaveLengthStatisticsBank[currentWaveLength];
                    FillWaveLengthStatistics(waveLengthStatistics, measureData);
                    WaveLengthStatisticsBank[currentWaveLength] = waveLengthStatistics;
                }
                else
                {
                    waveLengthStatistics = new WaveLengthStatistics(currentWaveLength);
                    FillWaveLengthStatistics(waveLengthStatistics, measureData);
                    WaveLengthStatisticsBank.Add(currentWaveLength, waveLengthStatistics);
                }
            }
        }

        private void FillWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, IMeasureData aMeasureData)
        {
            IDuplexMeasureDataExtension directionInfo = aMeasureData as IDuplexMeasureDataExtension;
            // Data without the duplex extension is treated as simplex (A→B). Directions other than
            // the four tested ones are not filled at all.
            var direction = directionInfo != null ? directionInfo.Direction : MeasureDirection.Simplex;
            var pmMeasureData = aMeasureData as PMMeasureData;
            if (direction == MeasureDirection.Simplex || direction == MeasureDirection.Simplex2)
            {
                FillAtoBWaveLengthStatistics(waveLengthStatistics, aMeasureData, pmMeasureData);
            }
            else if (direction == MeasureDirection.Duplex || direction == MeasureDirection.Duplex2)
            {
                FillBtoAWaveLengthStatistics(waveLengthStatistics, aMeasureData, pmMeasureData);
            }
        }

        private void FillBtoAWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, IMeasureData aMeasureData, IPMMeasureData aPmMeasureData)
        {
            
            // A NaN insertion loss leaves LossBA at its initial negative infinity, with IsLossBA
            // false.
            if (!double.IsNaN(aPmMeasureData.InsertionLoss.CorrectedValue))
            {
                waveLengthStatistics.LossBA = aPmMeasureData.InsertionLoss.CorrectedValue;
                measureTypeLoss = waveLengthStatistics.WaveLengthHasStatistics;
            }

            // The average starts at negative infinity, so only the first non-NaN average at this
            // wavelength is stored, and later B→A items keep it.
            if (!double.IsNaN(pmMeasure.GetAverageLoss(aMeasureData.Wavelength)) && double.IsInfinity(waveLengthStatistics.LossMeasurementWindowAverage))
            {
                waveLengthStatistics.LossMeasurementWindowAverage = pmMeasure.GetAverageLoss(aMeasureData.Wavelength);
            }

            // RefBA is set, to NaN, only when the fiber length is NaN. Otherwise it stays unset
            // and IsRefBA stays false.
            if (double.IsNaN(pmMeasure.FiberInformation.Length))
            {
                waveLengthStatistics.RefBA = double.NaN;
            }

        }

        private void FillAtoBWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, IMeasureData aMeasureData, PMMeasureData aPmMeasureData)
        {

            // A missing raw reference power is replaced by its corrected value before formatting.
            // This changes the measure data itself.
            if (double.IsNaN(aPmMeasureData.ReferencePower.Value))
            {
                aPmMeasureData.ReferencePower.Value = aPmMeasureData.ReferencePower.CorrectedValue;
            }
            // Manual measurements take their values from the validator's result rows, not from the
            // formatter.
            if (pmMeasure is ManualMeasurement)
            {
                Kernos.Optical.Measure m = pmMeasure as Kernos.Optical.Measure;
                MeasureResults tableData = OltsValidator.CurrentValidator.ValidateMeasure(m, true, UnitRole.Main);
                // Rows match on the raw wavelength in metres, not the nm key, and on the manual
                // reference-power group.
                List<FiberResultRow> refData = tableData.Fiber1Results.Rows.Where(row => row.Wavelength.Value == aMeasureData.Wavelength && row.Group == RowGroup.ManualReferencePower).ToList();
                // With no reference row, the display becomes "---". Parsing it later fails, so
                // RefAB ends as NaN again.
                if (refData.Count == 0)
                {
                    waveLengthStatistics.RefAB = double.NaN;
                    waveLengthStatistics.RefABDisplayValue = "---";
                }
                else
                {
                    // With several matching rows, the last one wins. Removing "dBm" lets the parse
                    // below read the number, for example "-5.20 dBm" → "-5.20 ".
                    foreach (FiberResultRow row in refData)
                    {
                        waveLengthStatistics.RefABDisplayValue = row.ABMeterInfo.ValueText.Replace("dBm", string.Empty);
                    }
                }
                foreach(FiberResultRow row in tableData.Fiber1Results.Rows.Where(row => row.Wavelength.Value == aMeasureData.Wavelength && row.Group == RowGroup.ManualLoss).ToList())
                {
                    // The display text uses the current culture's number format, which the
                    // TryParse below also uses.
                    waveLengthStatistics.LossABDisplayValue = row.ABMeterInfo.Value.ToString();
                    // Status 0 for Succeeded or Invalid, or a reading within its limits (Pass, or Ok as a
                    // limit edit grades it), and 1 for Absent or Failed, or a reading past them (Fail,
                    // ErrorLow). Other states keep the previous status, which starts at 3.
                    if (aPmMeasureData.MeasureState == MeasureState.Success || aPmMeasureData.MeasureState == MeasureState.Invalid
                        || aPmMeasureData.MeasureState == MeasureState.Pass || aPmMeasureData.MeasureState == MeasureState.Ok)
                    {
                        waveLengthStatistics.LossABStatus = 0;
                    }
                    else if (aPmMeasureData.MeasureState == MeasureState.NoData || aPmMeasureData.MeasureState == MeasureState.Failed
                        || aPmMeasureData.MeasureState == MeasureState.Fail || aPmMeasureData.MeasureState == MeasureState.ErrorLow)
                    {
                        waveLengthStatistics.LossABStatus = 1;
                    }
                }
            }
            else
            {
                // Formats the reference power, and the loss of the measured power against that
                // reference, using the measure's detector.
                waveLengthStatistics.RefABDisplayValue = PMFormatter.CurrentFormatter.FormatPower(aPmMeasureData.ReferencePower, pmMeasure.Detector, false);
                waveLengthStatistics.LossABDisplayValue = PMFormatter.CurrentFormatter.FormatLoss(aPmMeasureData.Power, aPmMeasureData.ReferencePower, pmMeasure.Detector, false);
            }
            double lossValue;
            // Any text that does not parse gives NaN. The LossAB setter still marks IsLossAB,
            // raises its count and flags the entry as having statistics, even for NaN.
            waveLengthStatistics.LossAB = double.TryParse(waveLengthStatistics.LossABDisplayValue, out lossValue) ? lossValue : double.NaN;
            double refValue;
            // The RefAB setter marks IsRefAB even when the parsed value is NaN.
            waveLengthStatistics.RefAB = double.TryParse(waveLengthStatistics.RefABDisplayValue, out refValue) ? refValue : double.NaN;
            measureTypeLoss = waveLengthStatistics.WaveLengthHasStatistics;
        }
        #endregion
    }
}
