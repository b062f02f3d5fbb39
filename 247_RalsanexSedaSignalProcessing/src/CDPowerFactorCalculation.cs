/*
 * Computes one power factor per trace, in collection order, as the sum of both APD channels'
 * normalized samples over a leading window, then rescales every sum by the average of all sums.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Seda.TraceLib;

namespace Ralsanex.Seda.SignalProcessing
{
    internal static class CDPowerFactorCalculation
    {
        internal static float[] CaculateCDPowerFactors(TraceCollection multipulseAcquisitionDatas, PulseRecipeObject sclPuslseRecipe, double resolution, double endOfFiberTime, double dEP)
        {
            // The last points are delimited by the position of the first point of the first pulse plus "Pulse1Count" times the first "pulse repeat duration" 
            int repeatTimeInSamples = (int)Math.Floor(sclPuslseRecipe.Pulse1RepeatDuration / resolution);
            // For example, (5e-6 - 1e-6) / 1e-8 gives 400 samples, plus 3 pulses of 2e-6 / 1e-8 =
            // 200 samples each, so 1000 points are summed per trace.
            int numberOfPoints = (int)Math.Floor((endOfFiberTime - dEP) / resolution) + repeatTimeInSamples * sclPuslseRecipe.Pulse1Count;

            float[] powerFactors = new float[multipulseAcquisitionDatas.Count];

            int index = 0;
            foreach (Trace trace in multipulseAcquisitionDatas)
            {
                float powerFlactorIn = 0;
                for (int i = 0; i < numberOfPoints; i++)
                {
                    powerFlactorIn = powerFlactorIn + trace.NormalizedSamplesApd1[i] + trace.NormalizedSamplesApd2[i];
                }
                powerFactors[index] = powerFlactorIn;
                index++;
            }

            float aver = SPTools.Average(powerFactors);
            for (int i = 0; i < powerFactors.Length; i++)
            {
                // With sums of 90 and 110 and an average of 100, the factors become 0.9 and 1.1.
                powerFactors[i] = powerFactors[i] / aver;
            }

            return powerFactors;
        }
    }
}
