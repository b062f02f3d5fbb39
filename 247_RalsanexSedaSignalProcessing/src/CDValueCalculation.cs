/*
 * Fits a chromatic-dispersion model to measured group delays and writes the derived results back
 * into the shared intermediate-data object. Each entry point picks a fit type and builds and
 * solves a model in InitializeFiberModel. CalculateChromaticDispersion then evaluates that model
 * at the reference and secondary wavelengths and at every measured wavelength.
 * ComputeMaximumChromaticDispersion scans the measured range for the extreme value. Most results
 * pass through the static ValueBound ranges before they are stored. The same object carries inputs
 * and outputs, so CDFit and FiberCDModel must be set before CalculateChromaticDispersion reads
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using Ralsanex.Seda.SignalProcessing.Properties;

namespace Ralsanex.Seda.SignalProcessing
   {
   internal static class CDValueCalculation
      {
      /// <summary>
      /// When no fit type is set, it first fits a three-term Sellmeier model. If the resulting
      /// LambdaZero lies strictly between 1.45E-6 and 1.64E-6 m and OBand is explicitly false, it
      /// refits with a five-term Sellmeier model and equal weights. For example, LambdaZero 1.55E-6
      /// with OBand false gives a second fit, and the same value with OBand absent does not. A NaN
      /// LambdaZero fails both comparisons, so it never triggers the refit.
      /// </summary>
      internal static void DoChromaticDispersionAnalysisAuto (
         CDAnalysisIntermediateData cdAnalysisIntermediateData,
         bool equalWeight = false
         )
         {
         // When OBand is absent this stays true, which blocks the five-term refit.
         Boolean dualFitFallback = true;

         if (cdAnalysisIntermediateData.CDAnalysisSetup.OBand.HasValue)
            dualFitFallback = cdAnalysisIntermediateData.CDAnalysisSetup.OBand.Value;

         Boolean isInitialFit3Term = false;

         // Remembers that the fit type was chosen here rather than by the caller, because only
         // that case may be refit.
         if (cdAnalysisIntermediateData.CDFit.Type == CDEquationFit.None)
            {
            isInitialFit3Term = true;
            cdAnalysisIntermediateData.CDFit.Type = CDEquationFit.ThreeTermSellmeier;
            }

         cdAnalysisIntermediateData.FiberCDModel = InitializeFiberModel (cdAnalysisIntermediateData, equalWeight);
         CalculateChromaticDispersion (cdAnalysisIntermediateData);

         if ((isInitialFit3Term) &&
             (cdAnalysisIntermediateData.LambdaZero > 1.45E-6) &&
             (cdAnalysisIntermediateData.LambdaZero < 1.64E-6) &&
             (!dualFitFallback))
            {
            // A fresh CDFit drops the first fit's coefficients and RMS error before the five-term
            // solve.
            cdAnalysisIntermediateData.CDFit = new CDFit ();
            cdAnalysisIntermediateData.CDFit.Type = CDEquationFit.FiveTermSellmeier;
            cdAnalysisIntermediateData.FiberCDModel = InitializeFiberModel (cdAnalysisIntermediateData, true);
            CalculateChromaticDispersion (cdAnalysisIntermediateData);
            }
         }

      /// <summary>
      /// Uses whatever fit type CDFit already holds, or three-term Sellmeier if CDFit is null, and
      /// always weights all samples equally.
      /// </summary>
      internal static void DoChromaticDispersionAnalysis (
         CDAnalysisIntermediateData cdAnalysisIntermediateData
         )
         {
         cdAnalysisIntermediateData.FiberCDModel = InitializeFiberModel (cdAnalysisIntermediateData, true);
         CalculateChromaticDispersion (cdAnalysisIntermediateData);
         }

      private static FiberCDModel InitializeFiberModel (
         CDAnalysisIntermediateData cdAnalysisIntermediateData, 
         Boolean equalWeight = false
         )
         {
         // A missing CDFit is created with a three-term Sellmeier default, so later steps can
         // write coefficients into it.
         if (cdAnalysisIntermediateData.CDFit == null)
            {
            cdAnalysisIntermediateData.CDFit = new CDFit ();
            cdAnalysisIntermediateData.CDFit.Type = CDEquationFit.ThreeTermSellmeier;
            }

         FiberCDModel fiberModel;

         switch (cdAnalysisIntermediateData.CDFit.Type)
            {
            case CDEquationFit.Quadratic:
               fiberModel = new FiberCDModelParabolic ();
               break;

            case CDEquationFit.Cubic:
               fiberModel = new FiberCDModelPolynomial (3) ;
               break;

            case CDEquationFit.ThreeTermSellmeier:
               fiberModel = new FiberCDModel3TermsSellmeier ();
               break;

            case CDEquationFit.FiveTermSellmeier:
               fiberModel = new FiberCDModel5TermsSellmeier ();
               break;

            // None and any type without a model here throw, so callers must resolve None first, as
            // the auto path does.
            default:
               throw new NotSupportedException ();
            }

         if (DspTools.CountNumberValues (cdAnalysisIntermediateData.GroupDelay) == 0)
            throw new Exception ("No good CD data");

         List<Double> lstWavelenghts = new List<Double> ();
         List<Double> lstDelays = new List<Double> ();
         List<Double> lstWeights = new List<Double> ();
         Double weightOS = 0.0;

         // First pass: keeps samples above 1.36E-6 m that have a non-NaN delay and good SNR, each
         // with weight 1. weightOS ends as the count of those samples. SNRIsGood and Wavelengths
         // are indexed by GroupDelay's length, so they must be at least as long.
         for (Int32 i = 0; i < cdAnalysisIntermediateData.GroupDelay.Length; i++)
            {
            if (!Double.IsNaN (cdAnalysisIntermediateData.GroupDelay[i])
               && cdAnalysisIntermediateData.SNRIsGood[i]
               && cdAnalysisIntermediateData.Wavelengths[i] > 1.36E-6
               )
               {
               lstWavelenghts.Add (cdAnalysisIntermediateData.Wavelengths[i]);
               lstDelays.Add (cdAnalysisIntermediateData.GroupDelay[i]);
               lstWeights.Add (1.0);
               weightOS += lstWeights.Last ();
               }
            }

         // Second pass: appends the kept samples below 1.36E-6 m, each weighted with weightOS
         // unless equalWeight is set. For example, 40 long-wavelength points and 5 short ones give
         // each short point weight 40. A sample exactly at 1.36E-6 m lands in neither pass.
         for (Int32 i = 0; i < cdAnalysisIntermediateData.Wavelengths.Length; i++)
            {
            if (cdAnalysisIntermediateData.Wavelengths[i] < 1.36E-6
               && !Double.IsNaN (cdAnalysisIntermediateData.GroupDelay[i])
               && cdAnalysisIntermediateData.SNRIsGood[i])
               {
               lstWavelenghts.Add (cdAnalysisIntermediateData.Wavelengths[i]);
               lstDelays.Add (cdAnalysisIntermediateData.GroupDelay[i]);
               if (!equalWeight)
                  lstWeights.Add (weightOS);
               else
                  lstWeights.Add (1.0);
               }
            }

         // The arrays list long-wavelength samples first and short ones after, not in measured
         // order.
         fiberModel.Wavelength = lstWavelenghts.ToArray ();
         fiberModel.Delay = lstDelays.ToArray ();
         fiberModel.WeightFactor = lstWeights.ToArray ();

         FiberCDParameters fiberCDParameters = new FiberCDParameters ();
         fiberCDParameters.ReferenceWavelength = cdAnalysisIntermediateData.CDAnalysisSetup.ReferenceWavelength;
         // A missing group index becomes NaN rather than stopping the fit.
         fiberCDParameters.ReferenceIor = cdAnalysisIntermediateData.CDAnalysisSetup.Ior.GetValueOrDefault (Double.NaN);
         fiberModel.FiberParameters = fiberCDParameters;

         try
            {
            fiberModel.SolveParameters ();
            }
         catch (RalvonoSolverException e)
            {
            // Solver failures surface as a bad-measurement-condition exception, with the solver
            // error kept as the inner exception.
            throw new BadCDMeasureConditionException (null, e);
            }

         return fiberModel;
         }

      /// <summary>
      /// Ranges applied through ValueBound.GetValue to results before they are stored. Wavelength
      /// bounds are in metres, matching the 1.36E-6 m threshold above.
      /// </summary>
      private static ValueBound dispersionBound = new ValueBound (-1000, +1000);
      private static ValueBound dispersionCoeffBound = new ValueBound (Double.NaN, Double.NaN);
      private static ValueBound dispersionSlopeBound = new ValueBound (-1E9, +1E9);
      private static ValueBound dispersionSlopeAtLambdaZeroBound = new ValueBound (-1E9, +1E9);
      private static ValueBound lambdaZeroBound = new ValueBound (200E-9, 2000E-9);

      private static void CalculateChromaticDispersion (
         CDAnalysisIntermediateData cdAnalysisIntermediateData
         )
         {
         Double[] wavelengths = new Double[] { cdAnalysisIntermediateData.CDAnalysisSetup.ReferenceWavelength };
         Double[] wavelengthsSecondaryWL = new Double[] { cdAnalysisIntermediateData.CDAnalysisSetup.SecondaryWavelength };
         
         FiberCDModel fiberModel = cdAnalysisIntermediateData.FiberCDModel;

         // The model delay at the reference wavelength, rather than a measured sample, anchors the
         // length calculation.
         cdAnalysisIntermediateData.GroupDelayReference = fiberModel.ComputeDelay (wavelengths) [0];

         // The reference delay is doubled before TimeToDistanceNeff converts it with the setup's
         // group index (NaN when absent). The result is the length used by every per-length value
         // below.
         cdAnalysisIntermediateData.FiberLength = FiberEndCalculation.TimeToDistanceNeff (
            cdAnalysisIntermediateData.CDAnalysisSetup.Ior.GetValueOrDefault (Double.NaN),
            cdAnalysisIntermediateData.GroupDelayReference * 2.0);

         cdAnalysisIntermediateData.Dispersion = dispersionBound.GetValue (fiberModel.ComputeChromaticDispersion (wavelengths) [0]);
         cdAnalysisIntermediateData.DispersionSecondaryWL = dispersionBound.GetValue (fiberModel.ComputeChromaticDispersion (wavelengthsSecondaryWL)[0]);

         // Per-length coefficients at the reference and secondary wavelengths need a fiber length
         // of at least 100, otherwise they are NaN. The per-wavelength CoefficientDatas below
         // divide by FiberLength without this check.
         if (cdAnalysisIntermediateData.FiberLength >= 100.0)
            {
            cdAnalysisIntermediateData.Coefficient = dispersionCoeffBound.GetValue (cdAnalysisIntermediateData.Dispersion / cdAnalysisIntermediateData.FiberLength);
            cdAnalysisIntermediateData.CoefficientSecondaryWL = dispersionCoeffBound.GetValue (cdAnalysisIntermediateData.DispersionSecondaryWL / cdAnalysisIntermediateData.FiberLength);
            }
         else
            {
            cdAnalysisIntermediateData.Coefficient = Double.NaN;
            cdAnalysisIntermediateData.CoefficientSecondaryWL = Double.NaN;
            }

         cdAnalysisIntermediateData.DispersionSlope = dispersionSlopeBound.GetValue (fiberModel.ComputeDispersionSlope (wavelengths) [0]);
         cdAnalysisIntermediateData.DispersionSlopeSecondaryWL = dispersionSlopeBound.GetValue (fiberModel.ComputeDispersionSlope (wavelengthsSecondaryWL)[0]);
         cdAnalysisIntermediateData.LambdaZero = lambdaZeroBound.GetValue (fiberModel.FiberParameters.LambdaZero);
         cdAnalysisIntermediateData.DispersionSlopeAtLambdaZero = dispersionSlopeAtLambdaZeroBound.GetValue (fiberModel.FiberParameters.SlopeZero);

         // LambdaZero and its slope are reported as a pair, so if either is NaN after bounding,
         // both become NaN.
         if (Double.IsNaN (cdAnalysisIntermediateData.LambdaZero) || Double.IsNaN (cdAnalysisIntermediateData.DispersionSlopeAtLambdaZero))
            {
            cdAnalysisIntermediateData.LambdaZero = Double.NaN;
            cdAnalysisIntermediateData.DispersionSlopeAtLambdaZero = Double.NaN;
            }

         cdAnalysisIntermediateData.CDFit.Coefficients = fiberModel.FiberParameters.ModelCoefficient;
         cdAnalysisIntermediateData.CDFit.RmsError = fiberModel.FiberParameters.FitStandardError;

         ComputeMaximumChromaticDispersion (cdAnalysisIntermediateData, fiberModel);

         // The model is evaluated at every measured wavelength, including samples that were left
         // out of the fit.
         Double[] delays = fiberModel.ComputeDelay (cdAnalysisIntermediateData.Wavelengths);
         Double[] d = fiberModel.ComputeChromaticDispersion (cdAnalysisIntermediateData.Wavelengths);

         cdAnalysisIntermediateData.DispersionDatas = new Double[cdAnalysisIntermediateData.Wavelengths.Length];
         cdAnalysisIntermediateData.CoefficientDatas = new Double[cdAnalysisIntermediateData.Wavelengths.Length];
         cdAnalysisIntermediateData.FittedGroupDelay = new Double[cdAnalysisIntermediateData.Wavelengths.Length];

         cdAnalysisIntermediateData.GroupDelayNormalized = new Double[cdAnalysisIntermediateData.Wavelengths.Length];
         cdAnalysisIntermediateData.FittedGroupDelayNormalized = new Double[cdAnalysisIntermediateData.Wavelengths.Length];

         for (Int32 i = 0; i < cdAnalysisIntermediateData.Wavelengths.Length; i++)
            {
            cdAnalysisIntermediateData.DispersionDatas[i] = dispersionBound.GetValue (d[i]);
            cdAnalysisIntermediateData.CoefficientDatas[i] = cdAnalysisIntermediateData.DispersionDatas[i] / cdAnalysisIntermediateData.FiberLength;
            cdAnalysisIntermediateData.FittedGroupDelay[i] = delays[i];

            cdAnalysisIntermediateData.GroupDelayNormalized[i] = cdAnalysisIntermediateData.GroupDelay[i] / cdAnalysisIntermediateData.FiberLength;
            cdAnalysisIntermediateData.FittedGroupDelayNormalized[i] = delays[i] / cdAnalysisIntermediateData.FiberLength;
            }

         // This check runs after every output has been written, so callers catching the exception
         // still find the computed values in place.
         if (fiberModel.FiberParameters.FitStandardError > 5E-6)
            throw new CDMeasureStandardDeviationTooLargeException ();
         }

      /// <summary>
      /// Samples the fitted dispersion on a 1E-11 m grid between the smallest and largest measured
      /// wavelengths. For example, 1.50E-6 to 1.60E-6 m gives about 10000 points, with the last one
      /// forced to exactly max.
      /// </summary>
      private static void ComputeMaximumChromaticDispersion (
         CDAnalysisIntermediateData cdAnalysisIntermediateData,
         FiberCDModel fiberModel
         )
         {
         Double max = cdAnalysisIntermediateData.Wavelengths.Max ();
         Double min = cdAnalysisIntermediateData.Wavelengths.Min ();
         Int32 stepCount = (Int32) (Math.Ceiling ((max - min) / 1E-11));

         // stepCount is zero when every wavelength is equal. Then only MaximumDispersion is set,
         // unbounded, and the min and max value fields keep their earlier contents.
         if (stepCount <= 0)
            {
            Double[] arr = { min };
            cdAnalysisIntermediateData.MaximumDispersion = fiberModel.ComputeChromaticDispersion (arr) [0];
            return;
            }

         Double[] wavelengths = new Double[stepCount];

         for (Int32 i = 0; i < stepCount; i++)
            wavelengths[i] = min + i * 1E-11;

         wavelengths[stepCount - 1] = max;

         Double[] cd = fiberModel.ComputeChromaticDispersion (wavelengths);
         Double positiveMax = SPTools.Max (cd);
         Double negativeMax = SPTools.Min (cd);
         Double valueChosen = positiveMax;

         // Keeps the extreme with the larger magnitude and its sign. For example, a maximum of 18
         // and a minimum of -25 give -25. A tie keeps the positive value.
         if (Math.Abs (negativeMax) > positiveMax)
            valueChosen = negativeMax;

         valueChosen = dispersionBound.GetValue (valueChosen);
         cdAnalysisIntermediateData.MaximumDispersion = valueChosen;
         // Only MaximumDispersion is bounded; the raw extremes are stored unchanged.
         cdAnalysisIntermediateData.MinimumDispersionValue = negativeMax;
         cdAnalysisIntermediateData.MaximumDispersionValue = positiveMax;
         }
      }
   }
