/*
 * Evaluates a logarithmic fiber delay model tau(l) = c0 + c1·l + c2·l·ln(l·1e9), together with its
 * first and second derivatives, reading c0, c1 and c2 from FiberParameters.ModelCoefficient.
 * Unlike the Sellmeier models, it cannot fit: every fitting step it overrides throws
 * NotSupportedException. The Compute methods therefore work only once ModelCoefficient has been
 * filled, and each one throws first when it is null.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Fitting;

namespace Ralsanex.Otdr.SignalProcessing
{
   /// <summary>
   /// Describe a logarithmic chromatic dispersion fiber model fitting algorithm.
   /// </summary>
   internal class FiberCDModelLogarithmic : FiberCDModel
   {
      #region Constructors

      public FiberCDModelLogarithmic()
      {
         // Three valid points, matching the three coefficients that the formulas read.
         this.MinValidDataPointsNumber = 3;
         this.kOsFitId = CDEquationFit.Logarithmic;
      }

      #endregion

      #region Properties

      protected override string ModelName
      {
         get { return "Logarithmic"; }
      }

      #endregion

      #region Methods

      public override double[] ComputeChromaticDispersion(double[] wavelengths)
      {
         if (this.FiberParameters.ModelCoefficient == null)
         {
            throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
         }

         double[] chromaticDispersion = new double[wavelengths.Length];
         for (int i = 0; i < wavelengths.Length; i++)
         {
            // The derivative of c2·l·ln(l·1e9) is c2·(1 + ln(l·1e9)); the 1e9 factor only adds a
            // constant inside the log. For example, l·1e9 = 1000 gives ln ≈ 6.908, so D = c1 +
            // 7.908·c2. Zero gives negative infinity and a negative wavelength gives NaN.
            chromaticDispersion[i] = this.FiberParameters.ModelCoefficient[1] +
               this.FiberParameters.ModelCoefficient[2] * (1.0 + Math.Log(wavelengths[i] * 1e9));
         }

         return chromaticDispersion;
      }

      public override double[] ComputeDelay(double[] wavelengths)
      {
         if (this.FiberParameters.ModelCoefficient == null)
         {
            throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
         }

         double[] delays = new double[wavelengths.Length];
         for (int i = 0; i < wavelengths.Length; i++)
         {
            delays[i] = this.FiberParameters.ModelCoefficient[0] +
               this.FiberParameters.ModelCoefficient[1] * wavelengths[i] +
               this.FiberParameters.ModelCoefficient[2] * wavelengths[i] * Math.Log(wavelengths[i] * 1e9);
         }

         return delays;
      }

      public override double[] ComputeDispertionSlope(double[] wavelengths)
      {
         if (this.FiberParameters.ModelCoefficient == null)
         {
            throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
         }

         double[] chromaticDispersionSlope = new double[wavelengths.Length];

         for (int i = 0; i < wavelengths.Length; i++)
         {
            // The derivative of c2·(1 + ln(l·1e9)) is c2/l, so a zero wavelength gives an infinite
            // or NaN slope.
            chromaticDispersionSlope[i] = this.FiberParameters.ModelCoefficient[2] / wavelengths[i];
         }

         return chromaticDispersionSlope;
      }

      protected override double[, ] BuildDesignMatrix()
      {
         // All five fitting overrides throw the same way, so running the design-matrix fit on this
         // model fails as soon as any one of them is called.
         throw new NotSupportedException();
      }

      protected override double[] BuildResultVector()
      {
         throw new NotSupportedException();
      }

      protected override void TransformData()
      {
         throw new NotSupportedException();
      }

      protected override void ExtractParameters()
      {
         throw new NotSupportedException();
      }

      protected override void DenormalizeSolution()
      {
         throw new NotSupportedException();
      }

      #endregion
   }
}
