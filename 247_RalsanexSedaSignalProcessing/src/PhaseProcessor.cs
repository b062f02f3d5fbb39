namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    using System.IO;
    using Ralsanex.Kernos.Math;

    /// <summary>
    /// Processor operations on acquisitions with multiple phases
    /// </summary>
    internal static class PhaseProcessor
    {
        /// <summary>
        /// Constructs a new acquisition from a collection of single phase acquitions
        /// </summary>
        /// <param name="acquisitionDatas">All of the acquisition data</param>
        /// <param name="numberOfPhases">The number of phases that exist</param>
        /// <param name="numberOfAggregation">The number of acquisitions to aggregate</param>
        /// <returns>The phase shifted and aggregated data</returns>
        internal static TraceCollection ConstructDataFromPhasesAndAggregation(TraceCollection acquisitionDatas, int numberOfPhases, int numberOfAggregation)
        {
            // Unit power factors leave the samples unscaled.
            float[] powerFactors = new float[acquisitionDatas.Count];
            for (int index = 0; index < acquisitionDatas.Count; index++)
            {
                powerFactors[index] = 1.0f;
            }

            return AggrgateWavelengths(ConstructDataFromPhases(acquisitionDatas, numberOfPhases, powerFactors), numberOfAggregation);
        }

        /// <summary>
        /// Constructs a new acquisition from a collection of single phase acquitions
        /// </summary>
        /// <param name="acquisitionDatas">All of the acquisition data</param>
        /// <param name="numberOfPhases">The number of phases that exist</param>
        /// <param name="numberOfAggregation">The number of acquisitions to aggregate</param>
        /// <param name="powerFactors">Power factor for each trace (i.e. number of averages / 65535*2^16)</param>
        /// <returns>The phase shifted, polarization shifted and aggregated data</returns>
        internal static TraceCollection ConstructDataFromPhasesAndAggregation(TraceCollection acquisitionDatas, int numberOfPhases, int numberOfAggregation, float[] powerFactors)
        {
            return AggrgateWavelengths(ConstructDataFromPhases(acquisitionDatas, numberOfPhases, powerFactors), numberOfAggregation);
        }

        /// <summary>
        /// Constructs a new acquisition from a collection of single phase acquitions
        /// </summary>
        /// <param name="acquisitionDatas">All of the acquisition data</param>
        /// <param name="numberOfPhases">The number of phases that exist</param>
        /// <returns>The phase shifted data</returns>
        internal static TraceCollection ConstructDataFromPhases(TraceCollection acquisitionDatas, int numberOfPhases)
        {
            float[] powerFactors = new float[acquisitionDatas.Count];
            for (int index = 0; index < acquisitionDatas.Count; index++)
            {
                powerFactors[index] = 1.0f;
            }

            return ConstructDataFromPhases(acquisitionDatas, numberOfPhases, powerFactors);
        }

        /// <summary>
        /// Constructs a new acquisition from a collection of single phase acquitions
        /// </summary>
        /// <param name="acquisitionDatas">All of the acquisition data</param>
        /// <param name="numberOfPhases">The number of phases that exist</param>
        /// <param name="powerFactors">Power factor for each trace (i.e. number of averages / 65535*2^16)</param>
        /// <returns>The phase shifted and polarization shifted data</returns>
        private static TraceCollection ConstructDataFromPhases(TraceCollection acquisitionDatas, int numberOfPhases, float[] powerFactors)
        {
            // Reads the first trace before the single-phase check, so an empty collection throws
            // even when no rebuild is needed.
            int numberOfSamples = acquisitionDatas[0].NormalizedSamplesApd1.Length;

            // With one phase or fewer, the input collection itself is returned, not a copy.
            if (numberOfPhases <= 1)
            {
                return acquisitionDatas;
            }

            if (powerFactors.Length != acquisitionDatas.Count)
            {
                throw new InvalidDataException("There must be a power factor for each acquisitionData");
            }

            TraceCollection outputData = new TraceCollection();

            int aquisitionCount = 0;
            int totalSampleCount = numberOfSamples * numberOfPhases;
            float[] apd1 = new float[totalSampleCount];
            float[] apd2 = new float[totalSampleCount];
            double frequency = 0;
            int motorStep = 0;

            for (int index = 0; index < acquisitionDatas.Count; index++)
            {
                int sampleCount = 0;
                // A trace with phase number p fills slots p, p+N, p+2N and so on. For example,
                // with N = 4 and 100 samples, phase 1 fills 1, 5, 9 up to 397 of the 400 slots.
                int sampleIndex = acquisitionDatas[index].PhaseNumber;
                while (sampleIndex < totalSampleCount)
                {
                    apd1[sampleIndex] = acquisitionDatas[index].NormalizedSamplesApd1[sampleCount] / powerFactors[index];
                    apd2[sampleIndex] = acquisitionDatas[index].NormalizedSamplesApd2[sampleCount] / powerFactors[index];
                    sampleCount++;
                    sampleIndex += numberOfPhases;
                }

                frequency += acquisitionDatas[index].Frequency;
                motorStep += acquisitionDatas[index].MotorStep;
                aquisitionCount++;

                // Every consecutive group of numberOfPhases traces makes one output trace. Input
                // must therefore be ordered so that each group holds one trace per phase. Leftover
                // traces that do not fill a group are dropped.
                if (aquisitionCount == numberOfPhases)
                {
                    Trace outputAcquisitionData = new Trace();
                    outputAcquisitionData.NormalizedSamplesApd1 = apd1;
                    outputAcquisitionData.NormalizedSamplesApd2 = apd2;
                    // Frequency is the group mean. The motor step uses integer division and
                    // truncates, so steps 1, 2, 2, 2 give 1.
                    outputAcquisitionData.Frequency = frequency / numberOfPhases;
                    outputAcquisitionData.Wavelength = Constants.SpeedOfLightInVacuum / outputAcquisitionData.Frequency;
                    // Sop and NumberAverage come from the last trace of the group.
                    outputAcquisitionData.Sop = acquisitionDatas[index].Sop;
                    outputAcquisitionData.PhaseNumber = 0;
                    outputAcquisitionData.NumberAverage = acquisitionDatas[index].NumberAverage;
                    outputAcquisitionData.MotorStep = motorStep / numberOfPhases;

                    outputData.Add(outputAcquisitionData);

                    apd1 = new float[totalSampleCount];
                    apd2 = new float[totalSampleCount];
                    aquisitionCount = 0;
                    frequency = 0;
                    motorStep = 0;
                }
            }

            return outputData;
        }

        /// <summary>
        /// Aggrate wavelengths into a small number of traces
        /// </summary>
        /// <param name="acquisitionDatas">All of the acquisition data</param>
        /// <param name="numberOfAggregation">The number of acquisitions to aggregate</param>
        /// <returns>Aggregated wavelength data</returns>
        private static TraceCollection AggrgateWavelengths(TraceCollection acquisitionDatas, int numberOfAggregation)
        {
            TraceCollection aggregationAcquisitionDatas = new TraceCollection();

            // Every input must have at least this many samples. Traces after the first are assumed
            // to have the same length.
            int numberOfSamples = acquisitionDatas[0].NormalizedSamplesApd1.Length;

            float[] apd1 = new float[numberOfSamples];
            float[] apd2 = new float[numberOfSamples];

            int aquisitionCount = 0;
            double frequency = 0;
            int motorStep = 0;

            for (int index = 0; index < acquisitionDatas.Count; index++)
            {
                for (int sampleIndex = 0; sampleIndex < numberOfSamples; sampleIndex++)
                {
                    // Each sample is divided before it is summed, so a complete group yields the
                    // mean. With numberOfAggregation zero, the float division gives infinity or
                    // NaN.
                    apd1[sampleIndex] += acquisitionDatas[index].NormalizedSamplesApd1[sampleIndex] / numberOfAggregation;
                    apd2[sampleIndex] += acquisitionDatas[index].NormalizedSamplesApd2[sampleIndex] / numberOfAggregation;
                }

                frequency += acquisitionDatas[index].Frequency;
                motorStep += acquisitionDatas[index].MotorStep;
                aquisitionCount++;

                // As with phases, any remainder beyond the last full group is discarded.
                if (aquisitionCount == numberOfAggregation)
                {
                    Trace outputAcquisitionData = new Trace();
                    outputAcquisitionData.NormalizedSamplesApd1 = apd1;
                    outputAcquisitionData.NormalizedSamplesApd2 = apd2;
                    outputAcquisitionData.Frequency = frequency / numberOfAggregation;
                    outputAcquisitionData.Wavelength = Constants.SpeedOfLightInVacuum / outputAcquisitionData.Frequency;
                    outputAcquisitionData.Sop = acquisitionDatas[index].Sop;
                    outputAcquisitionData.PhaseNumber = 0;
                    outputAcquisitionData.NumberAverage = acquisitionDatas[index].NumberAverage;
                    outputAcquisitionData.MotorStep = motorStep / numberOfAggregation;

                    aggregationAcquisitionDatas.Add(outputAcquisitionData);

                    apd1 = new float[numberOfSamples];
                    apd2 = new float[numberOfSamples];
                    aquisitionCount = 0;
                    frequency = 0;
                    motorStep = 0;
                }
            }

            return aggregationAcquisitionDatas;
        }
    }
}
