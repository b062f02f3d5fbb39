using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Umm;
using Ralsanex.Umm.Orl;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
    /// <summary>
    /// OrlWaveLengthStatistics class provides a collection for all wavelength-statistics (<see cref="WaveLengthStatistics"/>) of orl measurement. 
    /// OrlWaveLengthStatistics also extracts distinct orl values for AB and BA directions from measure data if avaialable.
    /// Therefore a same wavelength-statistics entry within this collection can contain data from both orl direction (AB and BA).
    /// </summary>
    public class OrlWaveLengthStatistics : IWaveLengthStatistics
    {
        /// <summary>
        /// Null when the measure passed to the constructor does not implement IOrlMeasure; the cast
        /// in InitOrlWaveLengthStatistics then fails (a manual ORL measurement is read before it).
        /// </summary>
        private readonly IOrlMeasure orlMeasure;

        /// <summary>
        /// Keyed by wavelength in nm; one entry can hold both the A-B and the B-A ORL of the same
        /// wavelength.
        /// </summary>
        public Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank { get; }

        public OltsMeasurementType MeasurementType
        {
            get
            {
                return OltsMeasurementType.ORL;
            }
        }

        #region ctor
        /// <summary>
        /// Ctor creates the instance and initialize's it with orl nm-statistics
        /// </summary>
        /// <param name="aMeasure">Orl measure instance to initialize wavelength-statistics with.</param>
        public OrlWaveLengthStatistics(IMeasure aMeasure)
        {
            // The bank must exist before InitOrlWaveLengthStatistics fills it.
            WaveLengthStatisticsBank = new Dictionary<double, WaveLengthStatistics>();
            orlMeasure = aMeasure as IOrlMeasure;
            // A manual ORL measurement (211) holds its readings in its Results, not as ORL measure data:
            // they are read as 211's validator reads them, and graded by the ORL limit of the threshold group
            // the Thresholds page shows and edits (a watt ratio, as 153 holds one), which the file's own limit
            // is handed to where it holds none.
            var manualMeasure = aMeasure as OrlManualMeasurement;
            if (manualMeasure != null)
            {
                MeasureResults tableData = OltsValidator.CurrentValidator.ValidateMeasure(manualMeasure, true, UnitRole.Main);
                foreach (FiberResultRow row in tableData.Fiber1Results.Rows.Where(row => row.Group == RowGroup.ManualORL))
                {
                    var waveLengthStatistics = new WaveLengthStatistics(row.Wavelength.Value * System.Math.Pow(10, 9));
                    var orlInfo = (OrlMeterInfo)row.ABMeterInfo;
                    // A reading past the sensitivity reads as the sensitivity with ">", as a measured one does.
                    var pastSensitivity = orlInfo.OrlValue.Value > (double)orlInfo.OrlSensitivity;
                    waveLengthStatistics.OrlA = pastSensitivity ? (double)orlInfo.OrlSensitivity : orlInfo.OrlValue.Value;
                    waveLengthStatistics.OrlAPrefix = pastSensitivity ? ">" : waveLengthStatistics.OrlAPrefix;
                    var limit = manualMeasure.FindThresholdElements(element => true).OfType<BasicPMThreshold>()
                        .Where(element => System.Math.Round(element.Wavelength * System.Math.Pow(10, 9), 2) == System.Math.Round(waveLengthStatistics.WaveLength, 2)).Select(element => element.Orl).LastOrDefault(orl => orl != null);
                    var fileLimit = manualMeasure.OrlTestConfiguration.ManualThresholds.Values.SelectFirst(ValueKind.LinkOrl, FiberTypes.SingleMode, row.Wavelength);
                    if (limit == null && fileLimit != null)
                    {
                        limit = new Kernos.Threshold.ThresholdValue { Applicable = true, Fail = MeasureUtils.ConvertdBToWattRatio(-fileLimit.Fail) };
                        ((IMeasure)manualMeasure).ThresholdGroups.Add(new BasicPMThresholdGroup { Elements = new BasicPMThresholdCollection { new BasicPMThreshold { Wavelength = row.Wavelength.Value, Orl = limit } } });
                    }
                    var passFail = OltsValidator.GetOrlPassFailResult(orlInfo.OrlValue.Value, limit != null && limit.Applicable ? -MeasureUtils.ConvertWattRatioTodB(limit.Fail) : double.NaN, (double)orlInfo.OrlSensitivity, orlInfo.OrlValue.Accuracy, false).PassFail;
                    waveLengthStatistics.OrlAStatus = (ushort)(passFail == PassFail.Pass ? 0 : passFail == PassFail.Fail ? 1 : 3);
                    WaveLengthStatisticsBank[waveLengthStatistics.WaveLength] = waveLengthStatistics;
                }
                return;
            }
            InitOrlWaveLengthStatistics();
        }
        #endregion

        #region Method

        /// <summary>
        /// Create and initialize wavelengths and its statistics for orl measurement type registration report
        /// </summary>
        private void InitOrlWaveLengthStatistics()
        {
            foreach (IMeasureData measureData in ((IMeasure)orlMeasure).MeasureData)
            {
                // Converts metres to nanometres, e.g. 1.31e-6 m becomes 1310. The key is a double,
                // so two readings only share an entry when the products are exactly equal.
                double currentWaveLength = measureData.Wavelength * System.Math.Pow(10, 9);
                WaveLengthStatistics waveLengthStatistics;
                // A second reading at the same wavelength, usually the other direction, is merged
                // into the existing entry rather than added again.
                if (WaveLengthStatisticsBank.ContainsKey(currentWaveLength))
                {
                    waveLengthStatistics = WaveLengthStatisticsBank[currentWaveLength];
                    FillWaveLengthStatistics(waveLengthStatistics, measureData);
                    // WaveLengthStatistics is a class, so this store puts back the same reference
                    // already held by the key.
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

        /// <summary>
        /// Sends the reading to the A or the B ORL field by its direction. Data that carries no
        /// direction counts as Simplex and fills A. Any other direction leaves the entry unchanged.
        /// </summary>
        private void FillWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, IMeasureData aMeasureData)
        {
            IDuplexMeasureDataExtension directionInfo = aMeasureData as IDuplexMeasureDataExtension;
            var direction = directionInfo != null ? directionInfo.Direction : MeasureDirection.Simplex;
            // Null when the data is not IOrlMeasureData, and the Fill methods read from it without
            // a check.
            var orlData = aMeasureData as IOrlMeasureData;
            if (direction == MeasureDirection.Simplex || direction == MeasureDirection.Simplex2)
            {
                FillAtoBWavelengthStatistics(waveLengthStatistics, orlData);
            }
            else if (direction == MeasureDirection.Duplex || direction == MeasureDirection.Duplex2)
            {
                FillBtoAWavelengthStatistics(waveLengthStatistics, orlData);
            }
        }

        /// <summary>
        /// Stores the ORL for direction B. Zero or below becomes NaN. A value above the sensitivity
        /// is replaced by the sensitivity and shown with "&gt;". A NaN ORL or sensitivity stores
        /// the ORL unchanged.
        /// </summary>
        private static void FillBtoAWavelengthStatistics(WaveLengthStatistics waveLengthStatistics, IOrlMeasureData aOrlMeasureData)
        {
            //An Orl value at or below zero is not usable,
            //so set the Orl on double.NaN which means that null is represented
            if (!(double.IsNaN(aOrlMeasureData.Orl.CorrectedValue)) && (aOrlMeasureData.Orl.CorrectedValue) <= 0)
            {
                waveLengthStatistics.OrlB = double.NaN;
            }
            else
            //if the measured Orl was worser then sensitivity, then its not acceptable to represent the measured and so worser value
            if (!(double.IsNaN(aOrlMeasureData.Sensitivity.CorrectedValue)) && (!double.IsNaN(aOrlMeasureData.Orl.CorrectedValue)))
            {
                // Example: ORL 65 with sensitivity 60 is stored as 60 and shown as ">60".
                if ((aOrlMeasureData.Orl.CorrectedValue) > aOrlMeasureData.Sensitivity.CorrectedValue)
                {
                    waveLengthStatistics.OrlB = aOrlMeasureData.Sensitivity.CorrectedValue;
                    waveLengthStatistics.OrlBPrefix = ">";
                }
                else
                {
                    waveLengthStatistics.OrlB = aOrlMeasureData.Orl.CorrectedValue;
                    waveLengthStatistics.OrlBPrefix = string.Empty;
                }
            }
            else
            {
                waveLengthStatistics.OrlB = aOrlMeasureData.Orl.CorrectedValue;
                waveLengthStatistics.OrlBPrefix = string.Empty;
            }
        }

        /// <summary>
        /// Same rules as FillBtoAWavelengthStatistics, but fills the A fields.
        /// </summary>
        private void FillAtoBWavelengthStatistics(WaveLengthStatistics waveLengthStatistics, IOrlMeasureData aOrlMeasureData)
        {
            //An Orl value at or below zero is not usable,
            //so set the Orl on double.NaN which means that null is represented
            if (!(double.IsNaN(aOrlMeasureData.Orl.CorrectedValue)) && (aOrlMeasureData.Orl.CorrectedValue <= 0))
            {
                waveLengthStatistics.OrlA = double.NaN;
            }
            else
            //if the measured Orl was worser then sensitivity, then its not acceptable to represent the measured and so worser value
            if (!(double.IsNaN(aOrlMeasureData.Sensitivity.CorrectedValue)) && (!double.IsNaN(aOrlMeasureData.Orl.CorrectedValue)))
            {
                // A NaN ORL never gets here, so NaN is never compared with the sensitivity.
                if ((aOrlMeasureData.Orl.CorrectedValue) > aOrlMeasureData.Sensitivity.CorrectedValue)
                {
                    waveLengthStatistics.OrlA = aOrlMeasureData.Sensitivity.CorrectedValue;
                    waveLengthStatistics.OrlAPrefix = ">";
                }
                else
                {
                    waveLengthStatistics.OrlA = aOrlMeasureData.Orl.CorrectedValue;
                    waveLengthStatistics.OrlAPrefix = string.Empty;
                }
            }
            else
            {
                waveLengthStatistics.OrlA = aOrlMeasureData.Orl.CorrectedValue;
                waveLengthStatistics.OrlAPrefix = string.Empty;
            }
        }
        #endregion
    }
}
