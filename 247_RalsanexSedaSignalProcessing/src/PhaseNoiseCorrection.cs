namespace Ralsanex.Seda.SignalProcessing
{
    using System;

    /// <summary>
    /// Corrects for trace acquisition phase noise
    /// </summary>
    internal class PhaseNoiseCorrection
    {
        /// <summary>
        /// Phase noise above which a correction is attempted
        /// </summary>
        private const double PhaseCorrectionScenarioFilter = 0.35;

        /// <summary>
        /// Time resolution of a trace corrected with the 16 phase scenarios
        /// </summary>
        private const double NominalSixtyFourPhaseTimeResolution = 1.5625e-9;

        /// <summary>
        /// Time resolution of a trace corrected with the 8 phase scenarios
        /// </summary>
        private const double NominalThirtyTwoPhaseTimeResolution = 3.125e-9;

        /// <summary>
        /// Time resolution of a trace corrected with the 4 phase scenarios
        /// </summary>
        private const double NominalSixteenPhaseTimeResolution = 6.25e-9;

        /// <summary>
        /// Tolerance of the time resolution comparisons
        /// </summary>
        private const double Epsilon = 1e-20;

        /// <summary>
        /// Lower bound of an acceptable phase noise after correction
        /// </summary>
        private const double LowerCorrectionThreshold = -0.1;

        /// <summary>
        /// Upper bound of an acceptable phase noise when selecting a scenario
        /// </summary>
        private const double UpperCorrectionThreshold = 0.25;

        /// <summary>
        /// Upper bound of the phase noise for a scenario to be applied
        /// </summary>
        private const double CorrectionAcceptanceThreshold = 0.1;

        /// <summary>
        /// Tests the distribution of the pulse power is consistent with the intended waveform
        /// </summary>
        /// <param name="outputRes">fiber end results</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <returns>Whether phase noise was detected</returns>
        public static bool TestPhaseNoise(FiberEndIntermediateData outputRes, ref int maxIndex)
        {
            // ComputePhaseNoise divides by the value at maxIndex, so a zero peak gives an infinite
            // or NaN measure, and a measure above the filter then triggers the search.
            int index = 0;
            double phaseNoise = PhaseNoiseCorrection.ComputePhaseNoise(outputRes.AcquisitionConvolutedPolSum, maxIndex, outputRes.TimeResolution);
            bool phasenoisedetected = false;

            // Only a measure above 0.35 starts the scenario search. A lower measure returns false
            // and leaves maxIndex and the trace unchanged.
            if (phaseNoise > PhaseCorrectionScenarioFilter)
            {
                phasenoisedetected = true;

                // The search half-width is 75 ns. At 1.5625 ns resolution that is Ceiling(48) = 48
                // points either side of the peak.
                const double PhaseSearchTime = 3.0 / 40000000.0;
                int phaseSearchPoints = (int)Math.Ceiling(PhaseSearchTime / outputRes.TimeResolution);
                float maxLocalPower = 0;

                // The peak is moved to the highest sample within the window before any scenario is
                // tried. Each scenario then starts from this refined index.
                for (index = maxIndex - phaseSearchPoints; index <= maxIndex + phaseSearchPoints; index++)
                {
                    if (index >= 0 && index < outputRes.AcquisitionConvolutedPolSum.Length)
                    {
                        if (outputRes.AcquisitionConvolutedPolSum[index] > maxLocalPower)
                        {
                            maxLocalPower = outputRes.AcquisitionConvolutedPolSum[index];
                            maxIndex = index;
                        }
                    }
                }
                
                // The difference is signed and not absolute, so any resolution finer than 1.5625
                // ns also takes this branch. The branches are tested from finest to coarsest, so
                // the first that matches wins.
                if ((outputRes.TimeResolution - NominalSixtyFourPhaseTimeResolution) < Epsilon)
                {
                    // Try16PhaseNoise tables hold 14 entries, but only the first 12 scenarios are
                    // tried here.
                    const int NumberOfScenarios = 12;
                    double[] correctionResult = new double[NumberOfScenarios];
                    int[] testMaxIndex = new int[NumberOfScenarios];
                    for (index = 0; index < NumberOfScenarios; index++)
                    {
                        // Each scenario gets its own copy of the starting index. A failed attempt
                        // therefore cannot move the start point for the next one.
                        testMaxIndex[index] = maxIndex;
                        correctionResult[index] = Try16PhaseNoise(outputRes, ref testMaxIndex[index], index, true);
                        // Scenarios run in table order and the first one whose measure lies
                        // strictly between -0.1 and 0.25 stops the search. Because correctIt is
                        // true, a scenario under 0.1 has already replaced the trace in place.
                        if (correctionResult[index] > LowerCorrectionThreshold && correctionResult[index] < UpperCorrectionThreshold)
                        {
                            // A scenario measuring between 0.1 and 0.25 stops the search without
                            // changing the trace or its own index, so maxIndex keeps its refined
                            // value.
                            maxIndex = testMaxIndex[index];
                            break;
                        }
                    }
                }
                else if ((outputRes.TimeResolution - NominalThirtyTwoPhaseTimeResolution) < Epsilon)
                {
                    const int NumberOfScenarios = 12;
                    double[] correctionResult = new double[NumberOfScenarios];
                    int[] testMaxIndex = new int[NumberOfScenarios];
                    for (index = 0; index < NumberOfScenarios; index++)
                    {
                        testMaxIndex[index] = maxIndex;
                        correctionResult[index] = Try8PhaseNoise(outputRes, ref testMaxIndex[index], index, true);
                        if (correctionResult[index] > LowerCorrectionThreshold && correctionResult[index] < UpperCorrectionThreshold)
                        {
                            maxIndex = testMaxIndex[index];
                            break;
                        }
                    }
                }
                else if ((outputRes.TimeResolution - NominalSixteenPhaseTimeResolution) < Epsilon)
                {
                    // The four-phase tables hold exactly 8 scenarios, so this count must match
                    // their length.
                    const int NumberOfScenarios = 8;
                    double[] correctionResult = new double[NumberOfScenarios];
                    int[] testMaxIndex = new int[NumberOfScenarios];
                    for (index = 0; index < NumberOfScenarios; index++)
                    {
                        testMaxIndex[index] = maxIndex;
                        correctionResult[index] = Try4PhaseNoise(outputRes, ref testMaxIndex[index], index, true);
                        if (correctionResult[index] > LowerCorrectionThreshold && correctionResult[index] < UpperCorrectionThreshold)
                        {
                            maxIndex = testMaxIndex[index];
                            break;
                        }
                    }
                }
            }

            // The result reports that noise was found, not that a correction was applied. It is
            // true even when no scenario was accepted.
            return phasenoisedetected;
        }

        /// <summary>
        /// Attempts a correction for 4 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="phase0Scenari">Shift of phase 0</param>
        /// <param name="phase1Scenari">Shift of phase 1</param>
        /// <param name="phase2Scenari">Shift of phase 2</param>
        /// <param name="phase3Scenari">Shift of phase 3</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Compute4PhaseScenario(FiberEndIntermediateData outputRes, ref int maxIndex, int phase0Scenari, int phase1Scenari, int phase2Scenari, int phase3Scenari, bool correctIt)
        {
            // The shifts are worked on a copy. The stored trace is replaced only when the shifted
            // copy passes the acceptance test.
            float[] tmpConvolution = (float[])outputRes.AcquisitionConvolutedPolSum.Clone();

            // number of points to search either side of the maximum 
            const double PhaseSearchTime = 3.0 / 40000000.0;
            int phaseSearchPoints = (int)Math.Ceiling(PhaseSearchTime / outputRes.TimeResolution);

            int index = 0;
            int newIndex = 0;
            int bestIndex = maxIndex;
            int maxPhase = maxIndex % 4;

            int[] phaseAssigments = new int[4];
            // The offsets 8 to 11 keep the modulo non-negative for shifts down to -8. A shift of s
            // on phase p marks slot (s + p) mod 4, which is where that phase lands.
            phaseAssigments[(phase0Scenari + 8) % 4] = 1;
            phaseAssigments[(phase1Scenari + 9) % 4] = 2;
            phaseAssigments[(phase2Scenari + 10) % 4] = 3;
            phaseAssigments[(phase3Scenari + 11) % 4] = 4;

            // Returns 10, a measure outside every acceptance range, when no shifted phase lands on
            // the peak's phase slot. The caller then treats the scenario as rejected.
            if (phaseAssigments[maxIndex % 4] == 0)
            {
                return 10;
            }

            // The search window is centred on the peak, but the phase of each sample comes from
            // its absolute index, so phases stay aligned with the acquisition.
            for (index = maxIndex - phaseSearchPoints; index <= maxIndex + phaseSearchPoints; index++)
            {
                if (index >= 0 && index < tmpConvolution.Length)
                {
                    int phase = (index % 4);
                    if (phase == 0)
                    {
                        newIndex = index + phase0Scenari;
                    }
                    else if (phase == 1)
                    {
                        newIndex = index + phase1Scenari;
                    }
                    else if (phase == 2)
                    {
                        newIndex = index + phase2Scenari;
                    }
                    else if (phase == 3)
                    {
                        newIndex = index + phase3Scenari;
                    }

                    // A shift that would leave the array is skipped, so that sample keeps its
                    // unshifted copy value. Samples that nothing maps onto also keep their
                    // original value.
                    if (newIndex >= 0 && newIndex < tmpConvolution.Length)
                    {
                        // The peak follows its own shift, and the noise is then measured around
                        // where it lands.
                        if (index == maxIndex)
                        {
                            bestIndex = newIndex;
                        }

                        tmpConvolution[newIndex] = outputRes.AcquisitionConvolutedPolSum[index];
                    }
                }
            }

            double phaseNoise = PhaseNoiseCorrection.ComputePhaseNoise(tmpConvolution, bestIndex, outputRes.TimeResolution);
            // Acceptance requires a measure between -0.1 and 0.1, which is stricter than the 0.25
            // bound the caller uses to stop searching.
            if (phaseNoise < CorrectionAcceptanceThreshold && phaseNoise > LowerCorrectionThreshold)
            {
                if (correctIt)
                {
                    outputRes.AcquisitionConvolutedPolSum = tmpConvolution;
                }

                maxIndex = bestIndex;
            }

            return phaseNoise;
        }

        /// <summary>
        /// Attempts a correction for 8 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="phase0Scenari">Shift of phase 0</param>
        /// <param name="phase1Scenari">Shift of phase 1</param>
        /// <param name="phase2Scenari">Shift of phase 2</param>
        /// <param name="phase3Scenari">Shift of phase 3</param>
        /// <param name="phase4Scenari">Shift of phase 4</param>
        /// <param name="phase5Scenari">Shift of phase 5</param>
        /// <param name="phase6Scenari">Shift of phase 6</param>
        /// <param name="phase7Scenari">Shift of phase 7</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Compute8PhaseScenario(FiberEndIntermediateData outputRes, ref int maxIndex, int phase0Scenari, int phase1Scenari, int phase2Scenari, int phase3Scenari, int phase4Scenari, int phase5Scenari, int phase6Scenari, int phase7Scenari, bool correctIt)
        {
            // Same scheme as the four-phase version with eight phases. Unlike the four-phase
            // version, there is no early return when the peak's slot is unassigned.
            float[] tmpConvolution = (float[])outputRes.AcquisitionConvolutedPolSum.Clone();

            // number of points to search either side of the maximum 
            const double PhaseSearchTime = 3.0 / 40000000.0;
            int phaseSearchPoints = (int)Math.Ceiling(PhaseSearchTime / outputRes.TimeResolution);

            int index = 0;
            int newIndex = 0;
            int bestIndex = maxIndex;
            const int NumberOfPhases = 8;
            int maxPhase = maxIndex % NumberOfPhases;

            int[] phaseAssigments = new int[NumberOfPhases];
            // Offsets 8 to 15 keep the modulo non-negative for shifts down to -8. Shift -10 on
            // phase 3 would give a negative index here.
            phaseAssigments[(phase0Scenari + 8) % NumberOfPhases] = 1;
            phaseAssigments[(phase1Scenari + 9) % NumberOfPhases] = 2;
            phaseAssigments[(phase2Scenari + 10) % NumberOfPhases] = 3;
            phaseAssigments[(phase3Scenari + 11) % NumberOfPhases] = 4;
            phaseAssigments[(phase4Scenari + 12) % NumberOfPhases] = 5;
            phaseAssigments[(phase5Scenari + 13) % NumberOfPhases] = 6;
            phaseAssigments[(phase6Scenari + 14) % NumberOfPhases] = 7;
            phaseAssigments[(phase7Scenari + 15) % NumberOfPhases] = 8;

            for (index = maxIndex - phaseSearchPoints; index <= maxIndex + phaseSearchPoints; index++)
            {
                if (index >= 0 && index < tmpConvolution.Length)
                {
                    int phase = (index % NumberOfPhases);
                    if (phase == 0)
                    {
                        newIndex = index + phase0Scenari;
                    }
                    else if (phase == 1)
                    {
                        newIndex = index + phase1Scenari;
                    }
                    else if (phase == 2)
                    {
                        newIndex = index + phase2Scenari;
                    }
                    else if (phase == 3)
                    {
                        newIndex = index + phase3Scenari;
                    }
                    else if (phase == 4)
                    {
                        newIndex = index + phase4Scenari;
                    }
                    else if (phase == 5)
                    {
                        newIndex = index + phase5Scenari;
                    }
                    else if (phase == 6)
                    {
                        newIndex = index + phase6Scenari;
                    }
                    else if (phase == 7)
                    {
                        newIndex = index + phase7Scenari;
                    }

                    if (newIndex >= 0 && newIndex < tmpConvolution.Length)
                    {
                        if (index == maxIndex)
                        {
                            bestIndex = newIndex;
                        }

                        tmpConvolution[newIndex] = outputRes.AcquisitionConvolutedPolSum[index];
                    }
                }
            }

            // Returns the measure of the shifted copy whether or not it was accepted, so the
            // caller can apply its own wider bound.
            double phaseNoise = PhaseNoiseCorrection.ComputePhaseNoise(tmpConvolution, bestIndex, outputRes.TimeResolution);
            if (phaseNoise < CorrectionAcceptanceThreshold && phaseNoise > LowerCorrectionThreshold)
            {
                if (correctIt)
                {
                    outputRes.AcquisitionConvolutedPolSum = tmpConvolution;
                }

                maxIndex = bestIndex;
            }

            return phaseNoise;
        }

        /// <summary>
        /// Attempts a correction for 16 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="phaseScenari">Array of phase shift scenario</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Compute16PhaseScenario(FiberEndIntermediateData outputRes, ref int maxIndex, int[] phaseScenari, bool correctIt)
        {
            // The 16-phase version takes its shifts as an array indexed by absolute index mod 16.
            // phaseScenari must therefore hold 16 entries.
            float[] tmpConvolution = (float[])outputRes.AcquisitionConvolutedPolSum.Clone();

            // number of points to search either side of the maximum 
            const double PhaseSearchTime = 3.0 / 40000000.0;
            int phaseSearchPoints = (int)Math.Ceiling(PhaseSearchTime / outputRes.TimeResolution);

            int index = 0;
            int newIndex = 0;
            int bestIndex = maxIndex;
            const int NumberOfPhases = 16;
            int maxPhase = maxIndex % NumberOfPhases;

            for (index = maxIndex - phaseSearchPoints; index <= maxIndex + phaseSearchPoints; index++)
            {
                if (index >= 0 && index < tmpConvolution.Length)
                {
                    int phase = (index % NumberOfPhases);
                    newIndex = index + phaseScenari[phase];

                    if (newIndex >= 0 && newIndex < tmpConvolution.Length)
                    {
                        if (index == maxIndex)
                        {
                            bestIndex = newIndex;
                        }

                        tmpConvolution[newIndex] = outputRes.AcquisitionConvolutedPolSum[index];
                    }
                }
            }

            double phaseNoise = PhaseNoiseCorrection.ComputePhaseNoise(tmpConvolution, bestIndex, outputRes.TimeResolution);
            if (phaseNoise < CorrectionAcceptanceThreshold && phaseNoise > LowerCorrectionThreshold)
            {
                if (correctIt)
                {
                    outputRes.AcquisitionConvolutedPolSum = tmpConvolution;
                }

                maxIndex = bestIndex;
            }

            return phaseNoise;
        }

        /// <summary>
        /// Attempts a correction for 4 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="scenario">Phase shift scenario</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Try4PhaseNoise(FiberEndIntermediateData outputRes, ref int maxIndex, int scenario, bool correctIt)
        {
            // Each column across these four tables is one scenario, so scenario must be in 0..7.
            int[] phase0Scenari = new int[] { 0, 0, 0, 1, 1, 3, 3, 3 };
            int[] phase1Scenari = new int[] { -2, -4, 0, 1, 1, 1, 1, 1 };
            int[] phase2Scenari = new int[] { 0, 0, 0, -2, -2, -2, -2, -2 };
            int[] phase3Scenari = new int[] { -2, -4, -4, -4, 0, -2, -6, 2 };

            return Compute4PhaseScenario(outputRes, ref maxIndex, phase0Scenari[scenario], phase1Scenari[scenario], phase2Scenari[scenario], phase3Scenari[scenario], correctIt);
        }

        /// <summary>
        /// Attempts a correction for 8 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="scenario">Phase shift scenario</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Try8PhaseNoise(FiberEndIntermediateData outputRes, ref int maxIndex, int scenario, bool correctIt)
        {
            // Each column across these eight tables is one scenario, so scenario must be in 0..11.
            int[] phase0Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3 };
            int[] phase1Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] phase2Scenari = new int[] { 0, 0, 0, -2, -2, -2, -2, -2, -2, -2, -2, -2 };
            int[] phase3Scenari = new int[] { -4, -8, 0, -4, 0, 0, -8, -2, -6, -10, 2, 6 };
            int[] phase4Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3 };
            int[] phase5Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] phase6Scenari = new int[] { 0, 0, 0, -2, -2, -2, -2, -2, -2, -2, -2, -2 };
            int[] phase7Scenari = new int[] { -4, -8, -8, -4, 0, -8, -8, -2, -6, -10, 2, 6 };

            return Compute8PhaseScenario(outputRes, ref maxIndex, phase0Scenari[scenario], phase1Scenari[scenario], phase2Scenari[scenario], phase3Scenari[scenario],
                                         phase4Scenari[scenario], phase5Scenari[scenario], phase6Scenari[scenario], phase7Scenari[scenario], correctIt);
        }

        /// <summary>
        /// Attempts a correction for 16 phases
        /// </summary>
        /// <param name="outputRes">Data for a fiber end</param>
        /// <param name="maxIndex">Index of maximum point in the waveform</param>
        /// <param name="scenario">Phase shift scenario</param>
        /// <param name="correctIt"> True if the phase noise is to be corrected and the maximum identified</param>
        /// <returns>Phase noise quality measure</returns>
        private static double Try16PhaseNoise(FiberEndIntermediateData outputRes, ref int maxIndex, int scenario, bool correctIt)
        {
            // scenario indexes every table, so it must be below the length of the shortest one.
            int[] phase0Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3, 0, 0 };
            int[] phase1Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0 };
            int[] phase2Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, -2, -2, -2, -2, -2, 0, 0 };
            int[] phase3Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, -2, -6, -10, 2, 6, 0, 0 };
            int[] phase4Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3, 0, 0 };
            int[] phase5Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0 };
            int[] phase6Scenari = new int[] { 0, 0, 0, -6, -6, -12, -2, -2, -2, -2, -2, 0, 0 };
            int[] phase7Scenari = new int[] { -8, -16, 0, -8, 0, 0, -16, -2, -6, -10, 2, 6, 0, 0 };
            int[] phase8Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3, 0, 0 };
            int[] phase9Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0 };
            int[] phase10Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, -2, -2, -2, -2, -2, 0, 0 };
            int[] phase11Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, -2, -6, -10, 2, 6, 0, 0 };
            int[] phase12Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 3, 3, 3, 3, 3, 0, 0 };
            int[] phase13Scenari = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0 };
            int[] phase14Scenari = new int[] { 0, 0, 0, -6, -6, -6, -6, -2, -2, -2, -2, -2, 0, 0 };
            int[] phase15Scenari = new int[] { -8, -16, -16, -8, 0, -16, -16, -2, -6, -10, 2, 6, 0, 0 };

            int[] phaseScenari = new int[16];
            phaseScenari[0] = phase0Scenari[scenario];
            phaseScenari[1] = phase1Scenari[scenario];
            phaseScenari[2] = phase2Scenari[scenario];
            phaseScenari[3] = phase3Scenari[scenario];
            phaseScenari[4] = phase4Scenari[scenario];
            phaseScenari[5] = phase5Scenari[scenario];
            phaseScenari[6] = phase6Scenari[scenario];
            phaseScenari[7] = phase7Scenari[scenario];
            phaseScenari[8] = phase8Scenari[scenario];
            phaseScenari[9] = phase9Scenari[scenario];
            phaseScenari[10] = phase10Scenari[scenario];
            phaseScenari[11] = phase11Scenari[scenario];
            phaseScenari[12] = phase12Scenari[scenario];
            phaseScenari[13] = phase13Scenari[scenario];
            phaseScenari[14] = phase14Scenari[scenario];
            phaseScenari[15] = phase15Scenari[scenario];

            return Compute16PhaseScenario(outputRes, ref maxIndex, phaseScenari, correctIt);
        }

        /// <summary>
        /// Computes the phase noise from a trace
        /// </summary>
        /// <param name="acq">Trace in question</param>
        /// <param name="maxIndex">Index of maximum point of waveform</param>
        /// <param name="timeR">Sampled trace time resolution</param>
        /// <returns>Phase noise</returns>
        private static double ComputePhaseNoise(float[] acq, int maxIndex, double timeR)
        {
            // The gradients are summed over 50 ns either side of the peak. At 6.25 ns resolution
            // that is Ceiling(8) = 8 points each way.
            const double averagingTime = 5e-8;
            int averageingSpan = (int)Math.Ceiling(averagingTime / timeR);
            int index = 0;
            double phaseNoise = 0;

            // gradient to right of maximum
            for (index = maxIndex + 1; index <= maxIndex + averageingSpan && index < acq.Length; index++)
            {
                if (acq[index] > acq[index - 1])
                {
                    phaseNoise += acq[index] - acq[index - 1];
                }
            }

            // gradient to left of maximum
            for (index = maxIndex - 1; index >= maxIndex - averageingSpan && index >= 0; index--)
            {
                if (acq[index] > acq[index + 1])
                {
                    phaseNoise += acq[index] - acq[index + 1];
                }
            }

            // Normalising by the peak makes the measure independent of signal scale. For example,
            // a total rise of 0.2 against a peak of 1.0 gives 0.2.
            phaseNoise /= acq[maxIndex];
            return phaseNoise;
        }
    }
}
