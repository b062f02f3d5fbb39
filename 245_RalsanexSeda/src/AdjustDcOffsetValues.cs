/*
 * Holds the DC offset adjustment state for one APD gain, TZ code and Vamp code setting, together
 * with thresholds, saturation level and temperature. The setters of the two ADC offsets and the
 * two offset DACs store the old value in the matching Prev property before writing the new one.
 * This lets a caller compare a step with the one before it. IsSame matches a gain and code triple
 * against this record.
 */
using System;

namespace Ralsanex.Seda
{
    public class AdjustDcOffsetValues : ICloneable
    {
        #region Fields

        public double ApdGain;
        public byte TzCode;
        public byte VampCode;
        public double OffsetTarget;

        /// <summary>
        /// These fields back the properties that track the previous value, so write through the
        /// properties or the Prev values will not be updated.
        /// </summary>
        private double adc1OffsetDAC;
        private double adc2OffsetDAC;

        private double offsetAdc1;
        private double offsetAdc2;

        public double ThresholdAdjustIdark;

        public double ThresholdLiveFiber;

        public double OffsetAdjustmentThreshold;

        public double SaturationLevel;

        public double Temperature;

        #endregion

        #region Constructor

        public AdjustDcOffsetValues()
        {
        }

        public AdjustDcOffsetValues(double apdGain, byte tzCode, byte vampCode, double offsetTarget)
        {
            ApdGain = apdGain;
            TzCode = tzCode;
            VampCode = vampCode;
            OffsetTarget = offsetTarget;
        }

        #endregion

        #region Properties

        public double PrevAdc1OffsetDAC { get; set; }

        public double PrevAdc2OffsetDAC { get; set; }

        /// <summary>
        /// The Next values are plain storage; nothing here fills them in or reads them.
        /// </summary>
        public double NextAdc1OffsetDAC { get; set; }

        public double NextAdc2OffsetDAC { get; set; }

        public double OffsetAdc1
        {
            get { return offsetAdc1; }
            set
            {
                // Copying the old value must happen before the field is overwritten. Otherwise
                // Prev would end up equal to the new value.
                PrevOffsetAdc1 = offsetAdc1;
                offsetAdc1 = value;
            }
        }

        public double OffsetAdc2
        {
            get { return offsetAdc2; }
            set
            {
                PrevOffsetAdc2 = offsetAdc2;
                offsetAdc2 = value;
            }
        }

        public double PrevOffsetAdc1 { get; set; }

        public double PrevOffsetAdc2 { get; set; }

        public double RMSAdc1 { get; set; }

        public double RMSAdc2 { get; set; }

        public double Adc1OffsetDAC
        {
            get { return adc1OffsetDAC; }
            set
            {
                // Example: with the DAC at 5 and a new value of 7, PrevAdc1OffsetDAC becomes 5 and
                // Adc1OffsetDAC becomes 7.
                PrevAdc1OffsetDAC = adc1OffsetDAC;
                adc1OffsetDAC = value;
            }
        }

        public double Adc2OffsetDAC
        {
            get { return adc2OffsetDAC; }
            set
            {
                PrevAdc2OffsetDAC = adc2OffsetDAC;
                adc2OffsetDAC = value;
            }
        }

        #endregion

        #region Methods

        public bool IsSame(double apdGain, byte tzCode, byte vampCode)
        {
            // Compares absolute gains inside an open band of plus or minus 0.1, so the sign is
            // ignored. Example: stored 10 and given -10.05 pass, while 10.1 fails. Both codes must
            // also match exactly.
            if (Math.Abs(apdGain) > Math.Abs(ApdGain) - 0.1 && Math.Abs(apdGain) < Math.Abs(ApdGain) + 0.1 &&
                tzCode == TzCode &&
                vampCode == VampCode)
                return true;
            return false;
        }

        public object Clone()
        {
            // All fields are value types, so the memberwise copy is fully independent.
            return MemberwiseClone();
        }

        #endregion
    }
}
