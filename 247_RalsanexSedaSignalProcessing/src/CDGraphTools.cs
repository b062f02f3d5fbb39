/*
 * Evaluates a chromatic dispersion fit model from known coefficients over a wavelength grid. It
 * returns the fitted group delay and dispersion curves, the group delay at a reference wavelength
 * and the dispersion range. RecomputeFitSellmeier picks a Sellmeier model from the coefficient
 * count and delegates to RecomputeFit. RecomputeFit checks the count for the chosen model, builds
 * the wavelength grid either directly or from an evenly spaced frequency grid, and evaluates the
 * model on that grid.
 */
using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    public static class CDGraphTools
    {
        public static void RecomputeFitSellmeier(double[] coefficients, double startWavelength, double stopWavelength, double resolution, out double[] fittedWavelengths, out double[] fittedGroupDelay, out double[] fittedChromaticDispersion, out double referenceGroupDelay, out double minDispersion, out double maxDispersion, double referenceWavelength = 1.550e-6)
        {
            // Three coefficients always map to the three-term Sellmeier model here, never to the
            // quadratic model that also takes three; any count other than 3 or 5 throws.
            if(coefficients.Length == 3)
            {
                RecomputeFit(CDEquationFit.ThreeTermSellmeier, coefficients, startWavelength, stopWavelength, resolution, out fittedWavelengths, out fittedGroupDelay, out fittedChromaticDispersion, out referenceGroupDelay, out minDispersion, out maxDispersion, referenceWavelength);
            }
            else if(coefficients.Length == 5)
            {
                RecomputeFit(CDEquationFit.FiveTermSellmeier, coefficients, startWavelength, stopWavelength, resolution, out fittedWavelengths, out fittedGroupDelay, out fittedChromaticDispersion, out referenceGroupDelay, out minDispersion, out maxDispersion, referenceWavelength);
            }
            else
            {
                throw new ArgumentOutOfRangeException("Coefficients do not match Sellmeier model");
            }
        }

        public static void RecomputeFit(CDEquationFit fitType, double[] coefficients, double startWavelength, double stopWavelength, double resolution, out double[] fittedWavelengths, out double[] fittedGroupDelay, out double[] fittedChromaticDispersion, out double referenceGroupDelay, out double minDispersion, out double maxDispersion, double referenceWavelength = 1.550e-6, bool resolutionInHz = false)
        {
            var fiberCDParameters = new FiberCDParameters();
            fiberCDParameters.ModelCoefficient = coefficients;
            FiberCDModel fiberCDModel;
            // Each model accepts exactly one coefficient count: 3 for Quadratic and
            // ThreeTermSellmeier, 4 for Cubic (built as a degree-3 polynomial) and 5 for
            // FiveTermSellmeier. Any other fit type throws NotSupportedException.
            switch (fitType)
            {
                case CDEquationFit.Quadratic:
                    if (coefficients.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("Coefficients do not match model");
                    }
                    fiberCDModel = new FiberCDModelParabolic();
                    break;
                case CDEquationFit.Cubic:
                    if (coefficients.Length != 4)
                    {
                        throw new ArgumentOutOfRangeException("Coefficients do not match model");
                    }
                    fiberCDModel = new FiberCDModelPolynomial(3);
                    break;
                case CDEquationFit.ThreeTermSellmeier:
                    if (coefficients.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("Coefficients do not match model");
                    }
                    fiberCDModel = new FiberCDModel3TermsSellmeier();
                    break;
                case CDEquationFit.FiveTermSellmeier:
                    if (coefficients.Length != 5)
                    {
                        throw new ArgumentOutOfRangeException("Coefficients do not match model");
                    }
                    fiberCDModel = new FiberCDModel5TermsSellmeier();
                    break;
                default:
                    throw new NotSupportedException();
            }

            if (resolutionInHz && resolution < 1e9)
            {
                throw new ArgumentOutOfRangeException("Resolution in Hz below minimum expected value");
            }

            fiberCDModel.FiberParameters = fiberCDParameters;
            // get wivelengths
            if (!resolutionInHz)
            {
                // In wavelength mode the resolution is in the same units as the wavelengths and is
                // passed unchanged to LinspaceInclusive.
                fittedWavelengths = SPTools.LinspaceInclusive(startWavelength, stopWavelength, resolution);
            }
            else
            {
                // done like this to ensure the freuqency grid measured based on K in on exact wavelngth grid points
                double freqMin = Math.Round(SedaConstants.SpeedOfLightInVacuum / stopWavelength / resolution) * resolution;
                // Both frequency ends are snapped to whole multiples of the resolution, and the
                // higher frequency comes from the shorter startWavelength.
                double freMax = Math.Round(SedaConstants.SpeedOfLightInVacuum / startWavelength / resolution) * resolution;
                double lambdaZeroRefOffset = (1.931e14 - freqMin) / resolution;
                // Keeping only the fractional part shifts freqMin up by less than one step, so
                // that 1.931e14 lies a whole number of steps above it. For example, freqMin
                // 1.845e14 with resolution 3e11 gives (1.931e14 - 1.845e14) / 3e11 = 28.667,
                // fraction 0.667, so freqMin becomes 1.847e14, exactly 28 steps below.
                lambdaZeroRefOffset = lambdaZeroRefOffset - Math.Floor(lambdaZeroRefOffset);
                freqMin = freqMin + lambdaZeroRefOffset*resolution;
                double[] fittedFreq = SPTools.LinspaceInclusive(freqMin, freMax, resolution);
                var fittedWavelengthsList = new System.Collections.Generic.List<double>();
                // Walking the frequencies from last to first yields wavelengths in the reverse
                // order of the frequency grid. Points that the rounding pushed outside
                // startWavelength to stopWavelength are dropped.
                for (int i = fittedFreq.Length - 1; i >= 0; i--)
                {
                    double wav =   SedaConstants.SpeedOfLightInVacuum / fittedFreq[i];
                    if (wav >= startWavelength && wav <= stopWavelength)
                    {
                        fittedWavelengthsList.Add(wav);
                    }
                }                
                fittedWavelengths = fittedWavelengthsList.ToArray();
            }
            fittedGroupDelay                = fiberCDModel.ComputeDelay(fittedWavelengths);

            double[] refLamInArray          = new double[1];
            refLamInArray[0]                = referenceWavelength;

            // The reference wavelength is wrapped in a one-element array because ComputeDelay
            // takes an array, and it does not need to lie on the fitted grid.
            double[] refLamDelayInArray     = fiberCDModel.ComputeDelay(refLamInArray);

            fittedChromaticDispersion       = fiberCDModel.ComputeChromaticDispersion(fittedWavelengths);

            referenceGroupDelay             = refLamDelayInArray[0];
            // These are LINQ calls, so an empty dispersion array makes them throw
            // InvalidOperationException.
            minDispersion                   = fittedChromaticDispersion.Min();
            maxDispersion                   = fittedChromaticDispersion.Max();
        }        
    }
}
