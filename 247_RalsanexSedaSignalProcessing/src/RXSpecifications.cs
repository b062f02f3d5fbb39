using System;
using Ralsanex.Kernos;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Receiver specification fixed values.
    /// </summary>
    [Serializable]
    public class RXSpecifications : ICloneable, ISerializableInfo
    {
        private double wavelength;
        private double pulse;
        private int gainMode;
        private double saturationLevel;
        private double expectedNoise;
        private double wattPerLsb;
        private double typicalLaserToOutputLoss;
        private double typicalOutputToApdLoss;
        /// <summary>
        /// NaN means "no relative gain known". It switches ConvetPowerValue and the collection sort
        /// to their loss-based and saturation-based paths.
        /// </summary>
        private double relativeGain = double.NaN;
        private double relativeGain2 = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="RXSpecifications"/> class.
        /// </summary>
        public RXSpecifications()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RXSpecifications"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [CLSCompliant(false)]
        [System.Diagnostics.DebuggerNonUserCode]
        protected RXSpecifications(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            wavelength = info.GetDouble("wavelength");
            pulse = info.GetDouble("pulse");
            gainMode = info.GetInt32("gainMode");
            saturationLevel = info.GetDouble("saturationLevel");
            expectedNoise = info.GetDouble("expectedNoise");
            wattPerLsb = info.GetDouble("wattPerLsb");
            typicalLaserToOutputLoss = info.GetDouble("typicalLaserToOutputLoss");
            typicalOutputToApdLoss = info.GetDouble("typicalOutputToApdLoss");
            // Every field is read unconditionally, so serialized data must contain all ten names.
            relativeGain = info.GetDouble("relativeGain");
            relativeGain2 = info.GetDouble("relativeGain2");
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("wavelength", wavelength);
            info.AddValue("pulse", pulse);
            info.AddValue("gainMode", gainMode);
            info.AddValue("saturationLevel", saturationLevel);
            info.AddValue("expectedNoise", expectedNoise);
            info.AddValue("wattPerLsb", wattPerLsb);
            info.AddValue("typicalLaserToOutputLoss", typicalLaserToOutputLoss);
            info.AddValue("typicalOutputToApdLoss", typicalOutputToApdLoss);
            info.AddValue("relativeGain", relativeGain);
            info.AddValue("relativeGain2", relativeGain2);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // The memberwise copy is enough here because every field is a value type. Derived
            // classes with reference members override CloneReferenceMembers.
            RXSpecifications clone = (RXSpecifications)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Nothing to do. (All contained members are of immutable types.)
        }

        /// <summary>
        /// The current wavelength (m) configuration.
        /// </summary>
        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        /// <summary>
        /// The current pulse (s) configuration.
        /// </summary>
        [Unit(Unit.s)]
        public double Pulse
        {
            get { return pulse; }
            set { pulse = value; }
        }

        /// <summary>
        /// The current gain (Gain I/O) mode.
        /// </summary>
        public int GainMode
        {
            get { return gainMode; }
            set { gainMode = value; }
        }

        /// <summary>
        /// The receiver level (dBm) where the receiver will become saturated.
        /// </summary>
        /// <remarks>
        /// This is a measure of the sensitivity of the receiver for the currently configured parameters. The value represents the potisitive power level (in dBm) at which the system optics could become saturated.
        /// </remarks>
        [Unit(Unit.dBm)]
        public double SaturationLevel
        {
            get { return saturationLevel; }
            set { saturationLevel = value; }
        }

        /// <summary>
        /// The receiver level (dBm) that gives a 'standard' noise (i.e. 1 sample averaged).
        /// </summary>
        /// <remarks>
        /// This is a measure of the noise floor of the receiver for the currently configured parameters. The value represents the equaivelnt optical power (in dBm) on the output port of the DUT, for a single sample (i.e. average=1) acquisition.
        /// </remarks>
        [Unit(Unit.dBm)]
        public double ExpectedNoise
        {
            get { return expectedNoise; }
            set { expectedNoise = value; }
        }

        /// <summary>
        /// The size of the smallest significant bit (W/LSB) on the APD receiver.
        /// </summary>
        /// <remarks>
        /// The ADC on the receiver has 16 bits. The range of this ADC is allocated to saturation level down to saturation level plus (ExpectedNoise*(sampleAverages*sampleCounts)). Each of the values in the dataset is one of these LSBs.
        /// </remarks>
        [Unit(Unit.W)]
        public double WattPerLsb
        {
            get { return wattPerLsb; }
            set { wattPerLsb = value; }
        }

        /// <summary>
        /// The typical loss from the Laser to the output of the Receiver.
        /// </summary>
        [Unit(Unit.dB)]
        public double TypicalLaserToOutputLoss
        {
            get { return typicalLaserToOutputLoss; }
            set { typicalLaserToOutputLoss = value; }
        }

        /// <summary>
        /// The typical loss from the output of the Receiver to the APD input.
        /// </summary>
        [Unit(Unit.dB)]
        public double TypicalOutputToApdLoss
        {
            get { return typicalOutputToApdLoss; }
            set { typicalOutputToApdLoss = value; }
        }

        /// <summary>
        /// Gets or sets the relative gain of the receiver.
        /// </summary>
        /// <remarks>
        /// Data is still required so cannot mean this is <see cref="double.NaN"/>.
        /// </remarks>
        public double RelativeGain
        {
            get { return relativeGain; }
            set { relativeGain = value; }
        }

        /// <summary>
        /// Gets or sets the relative gain of the receiver.
        /// </summary>
        /// <remarks>
        /// Data is still required so cannot mean this is <see cref="double.NaN"/>.
        /// </remarks>
        public double RelativeGain2
        {
            get { return relativeGain2; }
            set { relativeGain2 = value; }
        }

        /// <summary>
        /// Gets the highest relative gain for either polarisation if they have relative gains, or returns <see cref="RelativeGain"/>
        /// </summary>
        /// <value>The highest relative gain.</value>
        public double HighestRelativeGain
        {
            get
            {
                // If either gain is NaN, relativeGain is returned, and that may itself be NaN.
                double rg = relativeGain;
                if (!double.IsNaN(relativeGain)
                    && !double.IsNaN(relativeGain2)
                    && relativeGain2 > relativeGain)
                {
                    rg = relativeGain2;
                }
                return rg;
            }
        }

        /// <summary>
        /// Converts the value found using current receiver specification into the equivelent values for the provided receiver specification.
        /// </summary>
        /// <param name="rxSpec">The receiver specifications.</param>
        /// <param name="value">The value.</param>
        /// <returns>The value in the new scale.</returns>
        [return: Unit(Unit.dBm)]
        public double ConvetPowerValue(RXSpecifications rxSpec, [Unit(Unit.dBm)] double value)
        {
            if (rxSpec == null)
            {
                throw new ArgumentNullException("rxSpec");
            }

            double convertedValue;
            // If either side lacks a relative gain, the shift is the difference of the total
            // typical losses, in dB.
            if (double.IsNaN(HighestRelativeGain) || double.IsNaN(rxSpec.HighestRelativeGain))
            {
                double convertedLoss = rxSpec.TypicalLaserToOutputLoss + rxSpec.TypicalOutputToApdLoss;
                double originalLoss = typicalLaserToOutputLoss + typicalOutputToApdLoss;
                convertedValue = convertedLoss - originalLoss;
            }
            else
            {
                double gainDifference = HighestRelativeGain - rxSpec.HighestRelativeGain;
                // 5·log10 is half of the 10·log10 dB conversion, and the final ×2 restores the
                // full scale. For example, with a gain difference of 3 and a wattsPerLsb
                // difference of 1, the shift is (3 − 1)·2 = 4 dB.
                double wattsPerLsbDifference =
                        5 * Math.Log10(1 / wattPerLsb) -
                        5 * Math.Log10(1 / rxSpec.wattPerLsb);
                convertedValue = (gainDifference - wattsPerLsbDifference) * 2;
            }

            return value + convertedValue;
        }

        /// <summary>
        /// Gets the noise level after averaging the specified number of times.
        /// </summary>
        /// <param name="numberOfAverages">The number of averages.</param>
        /// <param name="numberOfAddedSamples">The number of added samples.</param>
        /// <returns>The noise level.</returns>
        [return: Unit(Unit.dBm)]
        public double GetNoiseLevel(int numberOfAverages, int numberOfAddedSamples)
        {
            // Each doubling of averages × samples lowers the noise by 5·log10(2) ≈ 1.5 dB. For
            // example, 100 averages × 1 sample give expectedNoise − 10. A product of zero or less
            // makes Log10 return -infinity or NaN. The int multiplication can overflow.
            return expectedNoise - 5 * Math.Log10(numberOfAverages * numberOfAddedSamples);
        }

        /// <summary>
        /// Gets the dynamic range.
        /// </summary>
        /// <param name="rxSpec">The receiver speicifcations to find the dynamic range for.</param>
        /// <param name="value">The power value to find the dynamic range for.</param>
        /// <param name="numberOfAverages">The number of averages.</param>
        /// <param name="numberOfAddedSamples">The number of added samples.</param>
        /// <returns>The dynamic range.</returns>
        [return: Unit(Unit.dB)]
        public double GetDynamicRange(RXSpecifications rxSpec, [Unit(Unit.dBm)] double value, int numberOfAverages, int numberOfAddedSamples)
        {
            double converted = ConvetPowerValue(rxSpec, value);
            double noise = rxSpec.GetNoiseLevel(numberOfAverages, numberOfAddedSamples);
            return converted - noise;
        }
    }
}
