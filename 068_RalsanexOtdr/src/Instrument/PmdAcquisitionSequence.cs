using System;
using Ralsanex.Otdr.Pmd;
using Ralsanex.Seda.SignalProcessing;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Plans the acquisitions of a PMD measure: the time window around the end reflection found by the fiber
    /// check, the pulse and gain mode, then states of polarization (SOP) each acquired at a pair of optical
    /// frequencies one frequency step apart, at a random place in the frequency range. The prescan uses a few SOPs
    /// at a coarse step; the scan the SOPs of one test at the step chosen from the prescan.
    /// </summary>
    internal sealed class PmdAcquisitionSequence
    {
        internal const int NumberOfPrescanSop = 8;
        internal const double PrescanFrequencyStep = 20e9;
        internal const double DefaultFrequencyStep = 20e9;
        internal const int NumberOfFrequenciesPerSop = 2;
        private const double LightSpeed = 299792458.0;

        private readonly Random random = new Random();
        private int averages = 1000;

        /// <summary>
        /// When set, both frequencies of every pair lie inside the frequency range; otherwise the second one may
        /// lie one step beyond it.
        /// </summary>
        public bool AdjustFrequencyRange { get; set; }

        /// <summary>
        /// Returns a new measure with the frequency range, pulse, gain mode, time window and the prescan
        /// acquisitions. The measure given holds the fiber check acquisitions, the requested frequency range and,
        /// for a manual measure, the pulse and gain mode to use.
        /// </summary>
        public SingleEndedPmd ComputePrescanSequence(SingleEndedPmd measure, RXSpecificationsCollection pmdRxSpecs,
            RXSpecifications fiberEndRxSpecs, RXSpecifications preciseFiberEndRxSpecs)
        {
            SingleEndedPmd sequence = new SingleEndedPmd();
            sequence.FrequencyStart = Math.Min(measure.SettingFrequencyStart, measure.SettingFrequencyStop);
            sequence.FrequencyStop = Math.Max(measure.SettingFrequencyStart, measure.SettingFrequencyStop);

            FiberEnd fiberEnd = FiberEnd.Find(measure.FiberCheckAcquisitions, measure.PhysicalFiberCharacteristic,
                preciseFiberEndRxSpecs ?? fiberEndRxSpecs);
            double endPowerDbm = fiberEndRxSpecs == null ? double.NaN : fiberEnd.PowerDbm;
            RXSpecifications rxSpec = CDAcquisitionSequence.ChooseRxSpecifications(pmdRxSpecs, endPowerDbm, measure.Pulse, measure.GainMode);
            sequence.Pulse = rxSpec.Pulse;
            sequence.GainMode = rxSpec.GainMode;
            this.averages = CDAcquisitionSequence.ComputeAverages(rxSpec, endPowerDbm);

            // The reflection moves with the optical frequency by the fiber's dispersion.
            double wavelengthSpan = LightSpeed / sequence.FrequencyStart - LightSpeed / sequence.FrequencyStop;
            double spread = CDAcquisitionSequence.MaximumDispersion * fiberEnd.Position * Math.Abs(wavelengthSpan);
            double margin = Math.Max(4 * rxSpec.Pulse, 200e-9);
            sequence.RangeStart = fiberEnd.TimeOfFlight - spread - margin;
            sequence.RangeEnd = fiberEnd.TimeOfFlight + spread + margin;

            // A manual measure (its pulse given) has no prescan: its scan uses the default frequency step.
            if (!(measure.Pulse > 0))
            {
                sequence.PrescanAcquisitions = this.ComputeSopAcquisitions(sequence, NumberOfPrescanSop, PrescanFrequencyStep,
                    measure.PolarizationTimeVariationAcquisitionCheck);
            }
            return sequence;
        }

        /// <summary>
        /// Returns a new measure holding the scan acquisitions of one test: numberOfSop SOPs in the frequency
        /// range of measure, frequencyStep apart (DefaultFrequencyStep when NaN). The averages are those of the
        /// prescan.
        /// </summary>
        public SingleEndedPmd ComputeScanSequence(SingleEndedPmd measure, RXSpecificationsCollection pmdRxSpecs,
            int numberOfSop, double frequencyStep)
        {
            if (measure.PrescanAcquisitions.Count > 0 && measure.PrescanAcquisitions[0].PmdAcquisitionDatas.Count > 0)
            {
                this.averages = measure.PrescanAcquisitions[0].PmdAcquisitionDatas[0].NumberOfAverages;
            }
            SingleEndedPmd sequence = new SingleEndedPmd();
            sequence.FrequencyStart = measure.FrequencyStart;
            sequence.FrequencyStop = measure.FrequencyStop;
            sequence.Pulse = measure.Pulse;
            sequence.GainMode = measure.GainMode;
            sequence.RangeStart = measure.RangeStart;
            sequence.RangeEnd = measure.RangeEnd;
            sequence.ScanAcquisitions = this.ComputeSopAcquisitions(sequence, numberOfSop,
                double.IsNaN(frequencyStep) || frequencyStep <= 0 ? DefaultFrequencyStep : frequencyStep,
                measure.PolarizationTimeVariationAcquisitionCheck);
            return sequence;
        }

        private SopAcquisitionCollection ComputeSopAcquisitions(SingleEndedPmd sequence, int numberOfSop, double frequencyStep,
            bool polarizationTimeVariationAcquisitionCheck)
        {
            SopAcquisitionCollection sopAcquisitions = new SopAcquisitionCollection();
            double span = sequence.FrequencyStop - sequence.FrequencyStart;
            double usableSpan = this.AdjustFrequencyRange ? span - (NumberOfFrequenciesPerSop - 1) * frequencyStep : span;
            for (int sop = 0; sop < numberOfSop; ++sop)
            {
                SopAcquisition sopAcquisition = new SopAcquisition();
                double firstFrequency = sequence.FrequencyStart + this.random.NextDouble() * Math.Max(0, usableSpan);
                for (int index = 0; index < NumberOfFrequenciesPerSop; ++index)
                {
                    PmdAcquisitionData acquisition = new PmdAcquisitionData();
                    acquisition.Frequency = firstFrequency + index * frequencyStep;
                    acquisition.NumberOfAverages = this.averages;
                    acquisition.PolarizationTimeVariationAcquisitionCheck = polarizationTimeVariationAcquisitionCheck;
                    sopAcquisition.PmdAcquisitionDatas.Add(acquisition);
                }
                sopAcquisitions.Add(sopAcquisition);
            }
            return sopAcquisitions;
        }
    }
}
