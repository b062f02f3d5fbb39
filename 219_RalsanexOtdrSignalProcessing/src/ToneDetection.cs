using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.PowerValue;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// This class is responsible to analyze the data and extract the frequency
    /// tone if existed.
    /// </summary>
    public static class ToneDetection
    {
        private static readonly Dictionary<FrequencyKey, OtdrMath> FrequencyOtdrMath = new Dictionary<FrequencyKey, OtdrMath>();

        private static readonly Dictionary<int, double[]> BlackmanHarrisWindowCache = new Dictionary<int, double[]>();

        /// <summary>
        /// Detects the highest tone in a some given values from OTDR.
        /// <b>Note:</b> the method assumes that the highest tone is the main tone.
        /// Such assumption will no longer be valid if other high tones is introduced
        /// into OTDRs in the future.
        /// </summary>
        /// <param name="value">The photocurrent to be analyzed</param>
        /// <returns>The highest tone. If no tone, it will return zero</returns>
        public static Frequency DetectHighestTone(Photocurrent value)
        {
            // Returns default(Frequency) when the tag is not a ValueLink, when RawData is null, or
            // when no candidate passes both thresholds.
            var tone = default(Frequency);

            var link = value.Tag as ValueLink;
            if (link != null && link.RawData != null)
            {
                if (link.RawData.Samples != null)
                {
                    // The standard deviation of the raw samples sets the floor for both detection
                    // thresholds below, so a louder trace needs stronger tones.
                    var std = DspTools.StandardDeviation(link.RawData.Samples);
                    var potentialTones = new double[] { 270.0, 330.0, 1000.0, 2000.0 };

                    var vectorDft = new double[potentialTones.Length];
                    const double Tolerance = 0.05;
                    for (int i = 0; i < potentialTones.Length; i++)
                    {
                        // A 5% tolerance is passed so that OtdrMath can shorten the analysed
                        // length when the frequency resolution is coarse compared with the tone.
                        // This is what keeps the low tones (270 and 330 Hz) measurable.
                        var otdrMath = GetOtdrMath(potentialTones[i], link.RawData.Samples.Length, link.RawData.SamplingPeriod, Tolerance);
                        vectorDft[i] = otdrMath.ComputeVectorDft(link.RawData.Samples);
                    }

                    // We also assumes that two high tones can be placed next to each other, that is, 
                    // eg 1kHz and 2kHz... 270 and 330 are assumed to be main and 
                    // parasite tones. It might happen that 270Hz shows up along with 1kHz, but
                    // it is also assumed that 1kHz is the dominant one...

                    var max = double.MinValue;
                    // This is a first cheap gate at 105% of the sample standard deviation. Only
                    // candidates above it get the noise-base comparison.
                    var thresholdTone = std + (std * 0.05);
                    const int factor = 10;
                    for (int i = 0; i < vectorDft.Length; i++)
                    {
                        if (vectorDft[i] > thresholdTone)
                        {
                            // find the noise base
                            var noiseBase = 0.0;
                            var observations = 0;
                            for (int j = 0; j < vectorDft.Length; j++)
                            {
                                // For 270 Hz the 330 Hz strength is left out of its noise base, and
                                // for 330 Hz the 270 Hz strength is left out. The other three
                                // candidates normally make up the noise base, so observations is 2
                                // in those two cases and 3 otherwise.
                                var shouldIgnore = (i == 0 && j == 1) || (i == 1 && j == 0);
                                if (j != i && !shouldIgnore)
                                {
                                    noiseBase += vectorDft[j];
                                    observations++;
                                }
                            }

                            // Observations is never zero here, because at least two other
                            // candidates always remain.
                            noiseBase /= observations;

                            // A tone must exceed ten times the mean strength of the other
                            // candidates, plus the standard deviation. For example, with std 4 and
                            // a noise base of 3, the threshold is 34.
                            var thresholdDft = (factor * noiseBase) + std;

                            // When several candidates pass, the strongest one wins, whatever its
                            // position in the list.
                            if (vectorDft[i] > thresholdDft && vectorDft[i] > max)
                            {
                                max = vectorDft[i];
                                tone = (Frequency)potentialTones[i];
                            }
                        }
                    }
                }
                else if (link.RawData.Tag is Frequency)
                {
                    // With no samples, a Frequency already stored in the raw data's tag is used as
                    // the tone.
                    tone = (Frequency)link.RawData.Tag;
                }
            }

            return tone;
        }

        /// <summary>
        /// Gets an instance of <see cref="OtdrMath" /> which will provide methods to
        /// calculate DFT vector for a given size of samples and sampling period.
        /// </summary>
        /// <param name="frequency">Tone to be analysed</param>
        /// <param name="size">
        /// Size of samples <see cref="VectorValueArray.Samples" /> of
        /// <see cref="VectorValue" /> over <see cref="ValueLink.RawData" /> </param>
        /// <param name="samplingPeriod">
        /// Sampling period <see cref="VectorValue.SamplingPeriod" /> of
        /// <see cref="VectorValue" /> over <see cref="ValueLink.RawData" />
        /// </param>
        /// <returns>An instance of <see cref="OtdrMath" /></returns>
        public static OtdrMath GetOtdrMath(double frequency, int size, double samplingPeriod)
        {
            return GetOtdrMath(frequency, size, samplingPeriod, 0.0);
        }

        /// <summary>
        /// Gets an instance of <see cref="OtdrMath" /> which will provide methods to
        /// calculate DFT vector for a given size of samples and sampling period.
        /// </summary>
        /// <param name="frequency">Tone to be analysed</param>
        /// <param name="size">
        /// Size of samples <see cref="VectorValueArray.Samples" /> of
        /// <see cref="VectorValue" /> over <see cref="ValueLink.RawData" /> </param>
        /// <param name="samplingPeriod">
        /// Sampling period <see cref="VectorValue.SamplingPeriod" /> of
        /// <see cref="VectorValue" /> over <see cref="ValueLink.RawData" />
        /// </param>
        /// <param name="freqResPercent">
        /// Percentage value to adjust frequency resolution and avoid dft vector computation error with very
        /// low frequencies and number of samples.
        /// </param>
        /// <returns>An instance of <see cref="OtdrMath" /></returns>
        public static OtdrMath GetOtdrMath(double frequency, int size, double samplingPeriod, double freqResPercent)
        {
            // The cache is shared across threads, so lookup, eviction and insert happen under a
            // single lock.
            lock (FrequencyOtdrMath)
            {
                // The key ignores freqResPercent. Two calls that differ only in tolerance
                // therefore share whichever OtdrMath was built first.
                var key = new FrequencyKey((Frequency)frequency, size, samplingPeriod);
                OtdrMath math;
                if (!FrequencyOtdrMath.TryGetValue(key, out math))
                {
                    // The whole cache is dropped once it holds 10 entries, which keeps memory
                    // bounded rather than evicting entry by entry.
                    if (FrequencyOtdrMath.Count >= 10)
                    {
                        // clear the dictionary
                        FrequencyOtdrMath.Clear();
                    }
                    math = new OtdrMath(frequency, size, samplingPeriod, freqResPercent);
                    FrequencyOtdrMath[key] = math;
                }

                return math;
            }
        }

        /// <summary>
        /// Gets the Blackman-Harris window for a given size of array
        /// </summary>
        /// <param name="size">Size of window</param>
        /// <returns>An array of Blackman-Harris window</returns>
        public static double[] GetBlackmanHarrisWindow(int size)
        {
            // This uses the same bounded cache policy as GetOtdrMath. The returned array is the
            // cached instance, so callers must not modify it.
            lock (BlackmanHarrisWindowCache)
            {
                double[] win;
                if (!BlackmanHarrisWindowCache.TryGetValue(size, out win))
                {
                    if (BlackmanHarrisWindowCache.Count >= 10)
                    {
                        // clear the dictionary
                        BlackmanHarrisWindowCache.Clear();
                    }
                    win = BlackmanHarrisWindow(size);
                    BlackmanHarrisWindowCache[size] = win;
                }

                return win;
            }
        }

        internal static double[] BlackmanHarrisWindow(int size)
        {
            var win = new double[size];
            // The denominator is size - 1, so that the window spans both ends symmetrically. A
            // size of 1 divides by zero here.
            var temp = (2.0 * Math.PI) / (size - 1);

            for (int i = 0; i < win.Length; i++)
            {
                var t = temp * i;
                // These are the four-term Blackman-Harris coefficients, which alternate in sign.
                win[i] = 0.35875 - (0.48829 * Math.Cos(t)) + (0.14128 * Math.Cos(2.0 * t)) - (0.01168 * Math.Cos(3.0 * t));
            }

            return win;
        }

        /// <summary>
        /// Stores the value of frequency needed for the OtdrMath operations
        /// along with the sample size and sampling period
        /// </summary>
        internal struct FrequencyKey : IComparable, IComparable<FrequencyKey>, IEquatable<FrequencyKey>, IFormattable
        {
            private Ralsanex.Otdr.Value.Frequency value;

            private int size;

            private double samplingPeriod;

            public FrequencyKey(Frequency value, int size, double samplingPeriod)
            {
                this.value = value;
                this.size = size;
                this.samplingPeriod = samplingPeriod;
            }

            public Ralsanex.Otdr.Value.Frequency Value
            {
                get { return value; }
            }

            public override int GetHashCode()
            {
                // Only the frequency is hashed, so keys that differ in size or period fall into
                // the same bucket and are told apart by Equals.
                return value.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return (obj is FrequencyKey) && Equals((FrequencyKey)obj);
            }

            public bool Equals(FrequencyKey other)
            {
                return Equals(this, other);
            }

            public static bool Equals(FrequencyKey obj1, FrequencyKey obj2)
            {
                return obj1.CompareTo(obj2) == 0;
            }

            public int CompareTo(FrequencyKey other)
            {
                // Sampling periods within 1e-12 of each other count as equal, so tiny
                // floating-point differences still hit the cache.
                if (this.value == other.value &&
                    this.size == other.size &&
                    Math.Abs(this.samplingPeriod - other.samplingPeriod) < 1e-12)
                {
                    return 0;
                }

                var result = this.value.CompareTo(other.value);
                if (result == 0)
                {
                    result = this.size != other.size ? this.size.CompareTo(other.size) : this.samplingPeriod.CompareTo(other.samplingPeriod);
                }

                return result;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((FrequencyKey)obj);
            }

            public override string ToString()
            {
                return ToString(null);
            }

            public string ToString(IFormatProvider provider)
            {
                return ToString(null, provider);
            }

            public string ToString(string format, IFormatProvider provider)
            {
                return this.value.ToString(format, provider);
            }
        }

        public class OtdrMath
        {
            internal const double Sqrt2 = 1.4142135623730950488016887242097;

            private readonly short[] sinVector;

            private readonly short[] cosVector;

            private readonly double sumWin;

            private readonly double sumWinSquare;

            public OtdrMath(double frequency, int size, double samplingPeriod, double freqResPercent)
            {
                var total = 0.0;
                var sampleRate = 1.0 / samplingPeriod;
                var frequencyResolution = sampleRate / size;
                var fs = samplingPeriod;
                if (freqResPercent > 0.0)
                {
                    // The factor is capped at 1, so the analysed length only ever shrinks. For
                    // example, with a resolution of 10 Hz, a 270 Hz tone and 0.05 tolerance,
                    // 10/270/0.05 ≈ 0.74, so 1000 samples become 740.
                    var factor = Math.Min(1.0, frequencyResolution / frequency / freqResPercent);
                    if (factor != 0.0)
                    {
                        size = (int)Math.Floor(size * factor);
                    }

                    // The resolution is recomputed for the shortened length, so that the bin
                    // rounding below matches the new size.
                    frequencyResolution = sampleRate / size;
                }

                var win = ToneDetection.GetBlackmanHarrisWindow(size);
                // The tone is snapped to the nearest DFT bin, so the reference waveform completes
                // a whole number of cycles over the analysed length.
                var freqBin = Math.Round((frequency / sampleRate) * size) * frequencyResolution;
                var omega = 2.0 * Math.PI * freqBin * fs;

                this.sinVector = new short[size];
                this.cosVector = new short[size];

                // The loop stops at size - 1. The last entries stay zero, and the final window
                // value is not added to sumWin.
                for (int i = 0; i < size - 1; i++)
                {
                    // The window is scaled to 32766 so that the products fit in a short.
                    // ComputeVectorDft divides by the same constant.
                    var w = win[i] * 32766.0;
                    // ATT: in earlier algorithm sin was 1 cos was zero... that is wrong... sin must be zero and cos must be 1
                    this.sinVector[i] = (short)Math.Round((Math.Sin(omega * i) * w));
                    this.cosVector[i] = (short)Math.Round((Math.Cos(omega * i) * w));

                    total += win[i];
                }

                this.sumWin = total;
                this.sumWinSquare = total * total;
            }

            public short[] SinVector
            {
                get
                {
                    return this.sinVector;
                }
            }

            public short[] CosVector
            {
                get
                {
                    return this.cosVector;
                }
            }

            public double SumWin
            {
                get
                {
                    return this.sumWin;
                }
            }

            public double SumWinSquare
            {
                get
                {
                    return this.sumWinSquare;
                }
            }

            [CLSCompliant(false)]
            public double ComputeVectorDft(uint[] data)
            {
                var real = 0.0;
                var imag = 0.0;

                // This iterates over the possibly shortened vector length, so data must hold at
                // least that many samples. Any extra samples are ignored.
                for (int j = 0; j < this.cosVector.Length; j++)
                {
                    var p = data[j];
                    real += p * this.cosVector[j];
                    imag -= p * this.sinVector[j];
                }

                real /= 32766.0;
                imag /= 32766.0;

                // Dividing by the squared window sum removes the window's gain, so strengths from
                // different lengths can be compared.
                var vectDft = 2.0 * Sqrt2 * Math.Sqrt(2.0 * ((real * real) + (imag * imag)) / this.sumWinSquare);
                return vectDft;
            }
        }
    }
}
