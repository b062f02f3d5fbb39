using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Platform.Definitions;
using Convert = System.Convert;

namespace Ralsanex.Oltsx.SignalProcessing
{
    /// <summary>
    /// Static class that contains methods used to compute the DFT or DFT-2 for a given modulation frequency
    /// both over vectors and more specific methods that comprehend the complete OLTS OFDR engine processing
    /// </summary>
    public static class Transforms
    {
        /// <summary>
        /// Both caches are shared by all threads and are guarded by locking on the dictionary
        /// itself.
        /// </summary>
        private static Dictionary<Frequency, OltsMath> FrequencyOltsMath = new Dictionary<Frequency, OltsMath>();
        private static Dictionary<int, double[]> BlackmanHarrisWindowCache = new Dictionary<int, double[]>();
        
        /// <summary>
        /// Retrieves the Olts OFDR math constants necessary to compute DFT transforms for a given electrical RF frequency
        /// </summary>
        public static OltsMath GetOltsMath(double frequency, int size, double samplingPeriod)
        {

            lock (FrequencyOltsMath)
            {
                // a OLTS OFDR math contains an optimized way to compute DFTs at the desired frequency
                // and is totally framework dependent. It thus has to be cached or recomputed at each call to a DFT
                // and must thus be retrieved from each DFT computation function

                Frequency frequencyKey = new Frequency(frequency, size, samplingPeriod);
                OltsMath oltsMath;
                if (!FrequencyOltsMath.TryGetValue(frequencyKey, out oltsMath))
                {
                    // The cache is bounded by clearing it wholesale once it reaches 20 entries,
                    // not by evicting single entries. Callers may therefore see rebuilt instances.
                    if (FrequencyOltsMath.Count >= 20)
                    {
                        FrequencyOltsMath.Clear();
                    }
                    oltsMath = new OltsMath(frequency, size, samplingPeriod);
                    FrequencyOltsMath[frequencyKey] = oltsMath;
                }
                return oltsMath;
            }
        }




        /// <summary>
        /// Retrieves a cached Blackman Harris window of a given size
        /// </summary>
        public static double[] GetBlackmanHarrisWindow(int size)
        {

            lock (BlackmanHarrisWindowCache)
            {
                double[] blackmanHarrisWindow;
                if (!BlackmanHarrisWindowCache.TryGetValue(size, out blackmanHarrisWindow))
                {
                    // Holds at most 10 window sizes. The same returned array is handed to every
                    // caller, so callers must not modify it.
                    if (BlackmanHarrisWindowCache.Count >= 10)
                    {
                        BlackmanHarrisWindowCache.Clear();
                    }
                    blackmanHarrisWindow = BlackmanHarrisWindow(size);
                    BlackmanHarrisWindowCache[size] = blackmanHarrisWindow;
                }
                return blackmanHarrisWindow;
            }
        }

        /// <summary>
        /// Computes the mean over a portion of a measurement acquisition data for a given RF electrical frequency
        /// </summary>
        public static void ComputeMean(TxRx txRx, AcquisitionData acqData, double wavelength, SourceModulation modulation, DetectorResults detectorResults, int nullingValue)
        {
            // integration interval
            var startIndex = acqData.ConvertSourceTimeToSampleIndex(modulation.StartTime);
            var stopIndex = acqData.ConvertSourceTimeToSampleIndex(modulation.StartTime + modulation.Duration);

            var acquisition = acqData.Samples;

            ulong sum = 0;

                // The loop includes stopIndex, matching the sample count used as the divisor below.
                for (int i = startIndex; i <= stopIndex; i++)
                {
                    sum += acquisition[i];
                }

                int length = stopIndex - startIndex + 1;

                var opticalConstant = acqData.OpticalConstants.FindOpticalConstant(wavelength);
                var coeff = opticalConstant.Constant * opticalConstant.TemperatureFactor * acqData.ElectricConstant * acqData.ModulatedRatio;


                // An empty used portion or a zero calibration coefficient reports zero amplitude
                // instead of dividing by zero.
                if (acqData.UsedPortionEnd == acqData.UsedPortionStart || coeff == 0)
                {
                    detectorResults.Amplitude = 0;
                }
                else
                {
                    double result = ((double)sum / length - nullingValue);
                    detectorResults.Amplitude = result / coeff;
                }
            // The mean carries no phase information, so Phase is marked NaN.
            detectorResults.Phase = double.NaN;
            detectorResults.CalibratedDelay = acqData.CalibratedDelay;
        }


        /// <summary>
        /// Computes the nulling from source off excess of data from the end of the cycle
        /// </summary>
        internal static ushort ComputeNulling(TxRx txRx, AcquisitionData acqData)
        {
            var acquisition = acqData.Samples;

            // find max stop time of source modulations
            double maxStopTime = 0;
            foreach (Source source in txRx.Sources)
            {
                foreach (var sourceModulation in source.Modulations)
                {
                    maxStopTime = Math.Max(maxStopTime, sourceModulation.StartTime + sourceModulation.Duration);
                }
            }
            // Nulling samples start just after the last modulation of any source ends, while every
            // source is off.
            int startIndex = acqData.ConvertSourceTimeToSampleIndex(maxStopTime) + 1;

            double nulling = 0;
            // The nulling is only estimated when the tail holds more than one cycle of samples.
            // Otherwise it returns 0.
            if (acquisition.Length - 1 - startIndex >= txRx.CycleDuration / acqData.SamplingPeriod)
            {
                double sum = 0;
                int count = 0;

                for (int i = startIndex; i < acquisition.Length; i++)
                {
                    sum += acquisition[i];
                    count++;
                }

                if (count > 0)
                {
                    nulling = sum / count;
                }
            }

            // The mean is rounded into a ushort count. It is non-negative because the samples are
            // ushort.
            return (ushort)Math.Round(nulling);
        }

        /// <summary>
        /// Computes a Blackman Harris window of a given size
        /// </summary>
        internal static double[] BlackmanHarrisWindow(int size)
        {
            double[] window = new double[size];

            const double a0 = 0.35875;
            const double a1 = -0.48829;
            const double a2 = +0.14128;
            const double a3 = -0.01168;

            // Despite the name, this holds 2*PI. With size 1 the divisor is zero and coeff becomes
            // infinite, so the window is NaN.
            const double pi = 2*Math.PI;
            double coeff = pi / (size - 1);

            for (int i = 0; i < window.Length; i++)
            {
                window[i] =
                    a0 + a1*Math.Cos(coeff*i) + a2*Math.Cos(2*coeff*i) + a3*Math.Cos(3*coeff*i);
            }

            return window;
        }

        /// <summary>
        /// Frequency key class, that handles the fact that frequency can be of double types and contain arbitrary precisions
        /// The operations have not been optimized (besides the fact that they are called rarely in the engine.
        /// It is a value type, but entails copy to heap
        /// </summary>
        [Serializable]
        public struct Frequency : IComparable, IComparable<Frequency>, IEquatable<Frequency>, IFormattable,
                                  IConvertible
        {
            /// <summary>
            /// Keys within 0.1 of each other match. The hash uses only the exact value, so two keys
            /// that are "equal" but differ slightly can hash differently and miss each other in a
            /// dictionary lookup.
            /// </summary>
            internal const double Epsilon = 0.1;
            private double value;
            private int size;
            private double samplingPeriod;

            /// <summary>
            /// Creates a new frequency unit.
            /// </summary>
            /// <param name="value">The value of the frequency provided as a double.</param>
            /// <param name="size">The size of the vector used to compute the mean on</param>
            /// <param name="samplingPeriod">The sampling period of the vectors of samples</param>
            public Frequency([UnitAttribute(Unit.Hz)] double value, int size, double samplingPeriod) { this.value = value; this.size = size;  this.samplingPeriod = samplingPeriod;  }
            /// <summary>
            /// The value of the current instance.
            /// </summary>
            [UnitAttribute(Unit.Hz)]
            public double Value { get { return value; } set { this.value = value; } }

            #region IComparable Members

            /// <summary>
            /// Returns the hashcode for this instance.
            /// </summary>
            /// <returns>A 32-bit signed integer hash code.</returns>
            public override int GetHashCode()
            {
                return value.GetHashCode();
            }

            /// <summary>
            /// Compares this instance to a specified object and returns an indication of their relative values.<
            /// </summary>
            /// <param name="obj">A second object to compare.</param>
            /// <returns>True, if obj is a Frequency instance and equals the value of this instance; otherwise, False.</returns>
            public override bool Equals(object obj)
            {
                return (obj is Frequency) ? Equals((Frequency)obj) : false;
            }
            #endregion

            #region IEquatable<Frequency> Members

            /// <summary>
            /// Compares against another Frequency instance for equality.
            /// </summary>
            /// <param name="other">A Frequency instance to compare for equality.</param>
            /// <returns>True, if both instances are equal; otherwise, False.</returns>
            public bool Equals(Frequency other)
            {
                return Equals(this, other);
            }

            #endregion

            /// <summary>
            /// Compares two instances of type Frequency for equality.
            /// </summary>
            /// <param name="obj1">The first instance to compare.</param>
            /// <param name="obj2">The second instance to compare.</param>
            /// <returns>True, if both instances are equal; otherwise, False.</returns>
            public static bool Equals(Frequency obj1, Frequency obj2)
            {
                // Equality tolerates 0.1 in frequency and 1e-12 in sampling period but needs an
                // identical size. It is not transitive: 0, 0.08 and 0.16 do not all compare equal.
                return Math.Abs(obj1.value - obj2.value) < Epsilon && obj1.size == obj2.size && Math.Abs(obj1.samplingPeriod - obj2.samplingPeriod) < 1e-12;
            }

            /// <summary>
            /// Compares two instances of type Frequency for equality.
            /// </summary>
            /// <param name="obj1">The first instance to compare.</param>
            /// <param name="obj2">The second instance to compare.</param>
            /// <returns>True, if both instances are equal; otherwise, False.</returns>
            public static bool operator ==(Frequency obj1, Frequency obj2)
            {
                return Equals(obj1, obj2);
            }

            /// <summary>
            /// Compares two instances of type Frequency for inequality.
            /// </summary>
            /// <param name="obj1">The first instance to compare.</param>
            /// <param name="obj2">The second instance to compare.</param>
            /// <returns>True, if both instances are not equal; otherwise, False.</returns>
            public static bool operator !=(Frequency obj1, Frequency obj2)
            {
                return !Equals(obj1, obj2);
            }

            #region IComparable<Frequency> Members

            /// <summary>
            /// Compares this instance to a specified object instance and returns an indication of their relative values.<
            /// </summary>
            /// <param name="other">A second Frequency instance to compare.</param>
            /// <returns>An integer that indicates the relative order of the objects being compared. The return value has these meanings: Less than zero or Zero or Greater than zero</returns>
            public int CompareTo(Frequency other)
            {
                // Keys within tolerance order as equal, and all others order by raw value.
                return Equals(this, other) ? 0 : value.CompareTo(other.value);
            }
            #endregion

            #region IComparable Members

            /// <summary>
            /// Compares this instance to a specified object instance and returns an indication of their relative values.<
            /// </summary>
            /// <param name="obj">A second object instance to compare.</param>
            /// <returns>An integer that indicates the relative order of the objects being compared. The return value has these meanings: Less than zero or Zero or Greater than zero</returns>
            public int CompareTo(object obj)
            {
                // A non-Frequency argument throws InvalidCastException, and so does null, because
                // unboxing null to a struct fails.
                return CompareTo((Frequency)obj);
            }
            #endregion

            /// <summary>
            /// Compares two Frequency instances for relative order.
            /// </summary>
            /// <param name="left">The base instance for comparison.</param>
            /// <param name="right">The instance to compare with.</param>
            /// <returns>True, if the left instance is greater than the compared instance; otherwise, False.</returns>
            public static bool operator >(Frequency left, Frequency right) { return left.CompareTo(right) > 0; }
            /// <summary>
            /// Compares two Frequency instances for relative order.
            /// </summary>
            /// <param name="left">The base instance for comparison.</param>
            /// <param name="right">The instance to compare with.</param>
            /// <returns>True, if the left instance is greater than or equal to the compared instance; otherwise, False.</returns>
            public static bool operator >=(Frequency left, Frequency right) { return left.CompareTo(right) >= 0; }
            /// <summary>
            /// Compares two Frequency instances for relative order.
            /// </summary>
            /// <param name="left">The base instance for comparison.</param>
            /// <param name="right">The instance to compare with.</param>
            /// <returns>True, if the left instance is less than the compared instance; otherwise, False.</returns>
            public static bool operator <(Frequency left, Frequency right) { return left.CompareTo(right) < 0; }
            /// <summary>
            /// Compares two Frequency instances for relative order.
            /// </summary>
            /// <param name="left">The base instance for comparison.</param>
            /// <param name="right">The instance to compare with.</param>
            /// <returns>True, if the left instance is less than or equal to the compared instance; otherwise, False.</returns>
            public static bool operator <=(Frequency left, Frequency right) { return left.CompareTo(right) <= 0; }

            /// <summary>
            /// Converts the Frequency instance to a double type.
            /// </summary>
            /// <param name="value">The Frequency instance to convert to double type.</param>
            /// <returns>A double type.</returns>
            public static implicit operator double(Frequency value) { return value.value; }

            #region Base method overrides

            /// <summary>
            /// Returns a string that represents the value of this frequency construction.
            /// </summary>
            /// <returns>('Value', value in double type).</returns>
            public override string ToString() { return ToString(null); }
            /// <summary>
            /// Formats the value of the current instance using the specified format provider.
            /// </summary>
            /// <param name="provider">A format provider</param>
            /// <returns>The value of the current instance in the specified format.</returns>
            public string ToString(IFormatProvider provider) { return ToString(null, provider); }
            /// <summary>
            /// Formats the value of the current instance using the specified format.
            /// </summary>
            /// <param name="format">The format to use</param>
            /// <param name="provider">A format provider</param>
            /// <returns>The value of the current instance in the specified format</returns>
            public string ToString(string format, IFormatProvider provider)
            {
                return value.ToString(format, provider);
            }
            #endregion

            #region IConvertible Membres

            TypeCode IConvertible.GetTypeCode() { return TypeCode.Object; }
            bool IConvertible.ToBoolean(IFormatProvider provider) { return Convert.ToBoolean(value); }
            byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(value); }
            char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(value); }
            DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(value); }
            decimal IConvertible.ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(value); }
            double IConvertible.ToDouble(IFormatProvider provider) { return value; }
            short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(value); }
            int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(value); }
            long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(value); }
            sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(value); }
            float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(value); }
            object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(value, conversionType, provider); }
            ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(value); }
            uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(value); }
            ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(value); }
            #endregion
        }


        /// <summary>
        /// Stores the constants necessary for DFT processing for a given source frequency
        /// </summary>
        public class OltsMath
        {
            internal const double Sqrt2 = 1.41421356237309504880;


            private readonly short[] sinVector;
            private readonly short[] cosVector;

            private readonly double sumWin;
            private readonly double sumWinSquare;

            /// <summary>
            /// OltsMath constructor
            /// </summary>
            public OltsMath(double frequency, int size, double samplingPeriod)
            {
                double[] win = BlackmanHarrisWindow(size); 

                // sum of window
                double sumwin = 0;
      
                // Sampling frequency
                var freqEch = 1.0/samplingPeriod;
                var delta_f = freqEch/size;
                var T = samplingPeriod;

                // The frequency is snapped to the nearest DFT bin so the reference tones hold a
                // whole number of periods. For a 1 MHz sampling rate, size 1000 and 1234 Hz, this
                // gives 1000 Hz.
                var fmodd = Math.Round(frequency / freqEch * size) * delta_f;

                // The tables are scaled to 32766 so that window*sin stays within the short range.
                const int P = 16383*2;
                sinVector = new short[size];
                cosVector = new short[size];
                // The loop stops at size-2, so the last entry of each table stays 0 and the last
                // window value is left out of sumWin. This matches the Blackman-Harris window,
                // which ends near zero.
                for (int i = 0; i < size - 1; i++)
                {
                    sinVector[i] = (short)Math.Round(Math.Sin(2*Math.PI*fmodd*i*T)*win[i]*P);
                    cosVector[i] = (short)Math.Round(Math.Cos(2*Math.PI*fmodd*i*T)*win[i]*P);
                    sumwin = sumwin + win[i];
                }

                sumWin = sumwin;
                sumWinSquare = sumwin*sumwin;
            }

            /// <summary>
            /// Gets the sinus array for a given source frequency
            /// </summary>
            public short[] SinVector
            {
                get
                {
                    return sinVector;
                }
            }

            /// <summary>
            /// Gets the cosinus array for a given source frequency
            /// </summary>
            public short[] CosVector
            {
                get
                {
                    return cosVector;
                }
            }

            /// <summary>
            /// Gets the normalized sum of a Blackman Window of size of the current OltsMath constant
            /// </summary>
            public double SumWin
            {
                get
                {
                    return sumWin;
                }
            }

            /// <summary>
            /// Gets the normalized sum of a Blackman Window of size of the current OltsMath constant squared
            /// </summary>
            public double SumWinSquare
            {
                get
                {
                    return sumWinSquare;
                }
            }

            /// <summary>
            /// Computes a DFT-2 from a subpart of a used portion of an acquisition
            /// </summary>
            public void ComputeDft(TxRx txRx, AcquisitionData acqData, double wavelength, SourceModulation modulation, DetectorResults detectorResults, int nullingValue)
            {

                // integration interval
                int startIndex = acqData.ConvertSourceTimeToSampleIndex(modulation.StartTime);
                int stopIndex = acqData.ConvertSourceTimeToSampleIndex(modulation.StartTime + modulation.Duration);

                var acquisition = acqData.Samples;

                // Despite its name, cycleLength is the number of cycles kept after the discarded
                // ones are dropped.
                var cycleLength = txRx.NumberOfCycles - txRx.NumberOfDiscardedCycles;
                var DFTLength = 2;
                // With half-cycle overlap, N cycles give 2N-1 windows. For example, 5 cycles give
                // 9.
                var demodulationCycleLength = DFTLength * cycleLength - 1;
                var points = new double[demodulationCycleLength];
                var amplitudes = new double[demodulationCycleLength];
                var realSum = 0.0;
                var imagSum = 0.0;


                // The cycle duration is expressed in samples. Each DFT window spans one whole
                // cycle, and successive windows advance by half of it.
                var freqShift1Step = (int)Math.Round(txRx.CycleDuration / acqData.SamplingPeriod);
                var correctionAngle = 2.0 * Math.PI * modulation.Frequency * freqShift1Step / DFTLength *
                             acqData.SamplingPeriod;

                var cosA = Math.Cos(correctionAngle);
                var sinA = Math.Sin(correctionAngle);

                long sumOfSquares = 0;
                long sum = 0;
                int sampleCount = 0;
                for (int i = 0; i < demodulationCycleLength; i++)
                {
                    // The integer division floors the half step. For an odd cycle length, the
                    // offset of an odd window is rounded down.
                    int start = txRx.NumberOfDiscardedCycles * freqShift1Step + startIndex + (i * freqShift1Step) / DFTLength;
                    int end = start + freqShift1Step;
                    long realpure = 0;
                    long imagpure = 0;
                    for (int j = start; j < end; j++)
                    {
                        ushort v = acquisition[j];
                        sumOfSquares += (long)v * v;
                        sum += v;
                        int s = v - nullingValue;
                        // The products are int-sized, but they accumulate in long so large windows
                        // do not overflow.
                        realpure += s * this.cosVector[j - start];
                        imagpure -= s * this.sinVector[j - start];
                    }

                    sampleCount += end - start;

                    // Dividing by 32766 undoes the P scale applied to the sine and cosine tables.
                    double real = realpure/((double)(1 << 15)-2.0);
                    double imag = imagpure/((double)(1 << 15)-2.0);


                    // Windows that start on a half-cycle offset see the tone phase-shifted by
                    // correctionAngle. Rotating by -correctionAngle aligns them with the
                    // whole-cycle windows before averaging.
                    if ((start - (txRx.NumberOfDiscardedCycles * freqShift1Step + startIndex)) % freqShift1Step != 0)
                    {
                        // must rotate to compensate the DFT-2 error
                        // Step*cosA  -Step*sinA
                        // +Step*sinA  Step*cosA
                        double originalReal = real;
                        double originalImag = imag;
                        real = originalReal * cosA + originalImag * sinA;
                        imag = originalImag * cosA - originalReal * sinA;
                    }

                    points[i] = real;
                    amplitudes[i] = imag;
                    realSum += real;
                    imagSum += imag;
                }

                // Sample standard deviation of the raw counts, computed over every visited sample.
                // Overlapping windows count each sample twice. The Abs guards against a tiny
                // negative value caused by rounding.
                double amplitudeNoise = Math.Sqrt(Math.Abs((double)((sumOfSquares) - ((double)sum * (double)sum) / (double)(sampleCount)) / (sampleCount - 1)));
                double phaseVariance;
                detectorResults.FrequencyShift = ComputeFrequencyShift(points, amplitudes, modulation.Frequency, demodulationCycleLength, DFTLength, out phaseVariance);
                detectorResults.PhaseVariance = phaseVariance;

                // mean
                realSum /= demodulationCycleLength;
                imagSum /= demodulationCycleLength;


                var opticalConstant = acqData.OpticalConstants.FindOpticalConstant(wavelength);
                var coeff = opticalConstant.Constant * opticalConstant.TemperatureFactor * acqData.ElectricConstant * acqData.ModulatedRatio;

                if (acqData.UsedPortionEnd == acqData.UsedPortionStart 
                    || coeff == 0)
                {
                    detectorResults.Amplitude = 0;
                }
                else
                {
                    // The windowed DFT magnitude is normalised by the window sum and converted to
                    // the amplitude reported here, then divided by the same calibration
                    // coefficient used in the mean path.
                    detectorResults.Amplitude = 2.0 * Sqrt2 * Math.Sqrt(2 * (realSum * realSum + imagSum * imagSum) / this.sumWinSquare) / coeff;
                    detectorResults.PhasorNoise = amplitudeNoise / coeff;
                }
                // The calibrated delay is added as a phase of 2*PI*f*delay to remove the known
                // path delay, and the result is wrapped to [-PI, PI).
                detectorResults.Phase = PhasorAnalysis.PhaseModulo(Math.Atan2(imagSum, realSum) + 2 * Math.PI * modulation.Frequency * acqData.CalibratedDelay);
                detectorResults.CalibratedDelay = acqData.CalibratedDelay;
            }


            /// <summary>
            /// Computes a DFT-2 from a subpart of a used portion of an acquisition
            /// </summary>
            [CLSCompliant(false)]
            public double ComputeVectorDft(ushort[] data)
            {
                // The data length must not exceed the table size, or indexing throws. No nulling
                // offset is subtracted here.
                const double P = (1 << 15)-2.0;
 
                double re_sum = 0;
                double im_sum = 0;

                for (int i = 0; i < data.Length; i++)
                {
                    var v = (double)data[i];
                    re_sum += v * this.cosVector[i];
                    im_sum += -v * this.sinVector[i];
                }

                re_sum /= P;
                im_sum /= P;

                return 2.0 * Sqrt2 * Math.Sqrt(2 * (re_sum * re_sum + im_sum * im_sum) / this.sumWinSquare);
            }


            /// <summary>
            /// Computes a DFT-2 from a subpart of a data and adjust the amplitude with the given gains
            /// </summary>
            [CLSCompliant(false)]
            public double ComputeVectorDftInWatt(ushort[] data, double offset, double gainCountAmpere, double gainAmpereWatt)
            {

                const double P = (1 << 15)-2.0;

                double re_sum = 0;
                double im_sum = 0;

                for (int i = 0; i < data.Length; i++)
                {
                    var v = (double)data[i]- offset;
                    re_sum += v * this.cosVector[i];
                    im_sum += -v * this.sinVector[i];
                }

                re_sum /= P;
                im_sum /= P;

                var amplitudeWatt = 2.0 * Sqrt2 * Math.Sqrt(2 * (re_sum * re_sum + im_sum * im_sum) / this.sumWinSquare);

                var coef =  gainCountAmpere * gainAmpereWatt;
                // A zero gain product yields 0 instead of infinity.
                if (coef != 0)
                {
                    amplitudeWatt /= coef;
                }
                else
                {
                    amplitudeWatt = 0;
                }

                return amplitudeWatt;
            }

            // Computes the DFT-2 shift from modulation frequency, provided 2*(nbe of cycles-2) data
            // Operation on 2 step
            private static double ComputeFrequencyShift(double[] real, double[] imag, double demodFrequency, int nbOfCycles, int overlappingFactor, out double phaseVariance)
            {
                double phaseAmplitudeSum = 0;
                double windowAmplitudeSum = 0;

                double phaseSum = 0;
                double phaseSquaredSum = 0;
                
                // A parabolic weight centred on the sequence of consecutive-pair indices. Pairs at
                // the ends get weight near zero, and the weight goes negative beyond them.
                double center = (nbOfCycles - 2) / 2.0;

                for (int i = 1; i < nbOfCycles; i++)              
                {
                    int j = i - 1;
                    double t = (j - center) / center;
                    double window = 1.0 - t * t;
                    double dot = real[i] * real[j] + imag[i] * imag[j];

                    // This is the angle between consecutive half-cycle phasors. Multiplying by
                    // overlappingFactor scales a half-cycle step into a full-cycle step.
                    double phase = Math.Atan2(imag[i] * real[j] - imag[j] * real[i], dot) * overlappingFactor;
                    phaseAmplitudeSum += phase * window;
                    windowAmplitudeSum += window;

                    phaseSum += phase;

                    phaseSquaredSum += phase * phase;

                }
                // The weighted mean phase step per cycle is divided by 2*PI*f, which turns a phase
                // rate into a relative frequency offset.
                double result = phaseAmplitudeSum / demodFrequency / windowAmplitudeSum / (2 * Math.PI);

                // There are nbOfCycles-1 phase steps, yet the first term divides by nbOfCycles-2.
                // With nbOfCycles equal to 2, that first term divides by zero.
                phaseVariance = (phaseSquaredSum / (nbOfCycles - 2) - phaseSum * phaseSum / ((nbOfCycles - 2) * (nbOfCycles - 1)));

                return result;
            }

        }
    }
}
