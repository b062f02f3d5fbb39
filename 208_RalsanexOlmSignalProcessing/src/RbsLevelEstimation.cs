/*
 * Works out, once per trace instance, a per-sample level curve for a single-pulse trace and caches
 * it. GetRbsLevel searches two parallel collections by reference and calls ComputeRbsLevel only on
 * a miss. ComputeRbsLevel smooths samples into a local level and keeps the table level as a
 * running minimum, starting from the expected injection.
 */
namespace Ralsanex.Olm.SignalProcessing
{
    using System.Collections.ObjectModel;
    using Ralsanex.Otdr;

    public class RbsLevelEstimation
    {
        /// <summary>
        /// Parallel to rbsLevels: index i in one matches index i in the other, so both are added
        /// together.
        /// </summary>
        private SinglePulseTraceCollection singlePulseTraces = new SinglePulseTraceCollection();
        private Collection<double[]> rbsLevels = new Collection<double[]>();

        public double[] GetRbsLevel(SinglePulseTrace trace)
        {
            for (int i = 0; i < this.singlePulseTraces.Count; i++)
            {
                // Matches by reference, so an equal but distinct trace is computed again.
                if (Collection<SinglePulseTrace>.ReferenceEquals(this.singlePulseTraces[i], trace))
                {
                    return this.rbsLevels[i];
                }
            }

            var rbsLevel = ComputeRbsLevel(trace);
            this.rbsLevels.Add(rbsLevel);
            this.singlePulseTraces.Add(trace);

            return rbsLevel;
        }

        private double[] ComputeRbsLevel(SinglePulseTrace trace)
        {
            var samples = trace.Samples;
            var levelTable = new double[samples.Length];
            var acquisitionData = trace.AcquisitionDatas[0];

            var expectedInjection = trace.ExpectedInjection;
            var tableLevel = expectedInjection;
            var localLevel = tableLevel;

            bool hasSeenHighSampleAtStart = true;
            var pulseWidthSampleCount = trace.ConvertPositionToSampleIndex(trace.PulseWidth);

            for (int i = 0; i < samples.Length; i++)
            {
                // Because of &=, the flag stays true only while every sample so far lies inside
                // the pulse width and below expected injection minus 0.100. Once false, it stays
                // false.
                hasSeenHighSampleAtStart &= i < pulseWidthSampleCount && samples[i] < expectedInjection - 0.100;

                if (samples[i] < trace.SaturationLevel)
                {
                    var sampleLevel = samples[i];
                    if (hasSeenHighSampleAtStart && sampleLevel < expectedInjection - 0.100)
                    {
                        sampleLevel = expectedInjection;
                    }

                    // Samples more than 1.000 above the table level leave the local level
                    // unchanged.
                    if (sampleLevel < tableLevel + 1.000)
                    {
                        if (sampleLevel > trace.RmsNoise + 3)
                        {
                            // Example: a local level of 10 and a sample of 8 give 9.
                            localLevel = 0.5 * localLevel + 0.5 * sampleLevel;
                        }
                        else
                        {
                            localLevel = 0.8 * localLevel + 0.2 * System.Math.Max(sampleLevel, trace.RmsNoise);
                        }
                    }

                    // Before the sample index of position 0, the table level stays at the expected
                    // injection.
                    if (i > trace.ConvertPositionToSampleIndex(0.000))
                    {
                        tableLevel = System.Math.Min(tableLevel, localLevel);
                    }
                }

                // Saturated samples repeat the previous value, so the table never rises.
                levelTable[i] = tableLevel;
            }

            return levelTable;
        }
    }
}
