/*
 * Fits and evaluates a three-coefficient fiber delay model tau(l) = A + B·l² + C/l², with A, B and
 * C held in FiberParameters.ModelCoefficient at aIndex, bIndex and cIndex. TransformData rewrites
 * the measured wavelengths and delays so that the polynomial fit set up by base(2) can solve for
 * the coefficients. ExtractParameters then derives the zero-dispersion wavelength and slope from
 * those coefficients. The three Compute methods evaluate the delay and its first and second
 * derivatives at any wavelengths, and each throws when ModelCoefficient has not been set.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Fitting;

namespace Ralsanex.Otdr.SignalProcessing
{
   /// <summary>
   /// Describe a 3 terms Sellmeier chromatic dispersion fiber model fitting algorithm.
   /// </summary>
   internal class FiberCDModel3TermsSellmeier : FiberCDModelPolynomial
   {
      /// <summary>
      /// With x = l², l²·tau = C + A·x + B·x², so the coefficient of x^0 is C (index 0), of x^1 is
      /// A (index 1) and of x^2 is B (index 2); these constants must change together with
      /// TransformData.
      /// </summary>
      private const int aIndex = 1;
      private const int bIndex = 2;
      private const int cIndex = 0;

      #region Constructors

      public FiberCDModel3TermsSellmeier()
         : base(2)
      {
         this.kOsFitId = CDEquationFit.ThreeTermsSellmeier;
      }

      #endregion

      #region Properties

      protected override string ModelName
      {
         get { return "3 terms Sellmeier"; }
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
            // First derivative of the delay: d/dl(B·l² + C·l⁻²) = 2B·l − 2C·l⁻³. For B = 1, C = 16
            // and l = 2 this gives 4 − 4 = 0, which is the zero-dispersion point.
            chromaticDispersion[i] = 2.0 * this.FiberParameters.ModelCoefficient[bIndex] * wavelengths[i] -
               2.0 * this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -3.0);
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
            delays[i] = this.FiberParameters.ModelCoefficient[aIndex] + this.FiberParameters.ModelCoefficient[bIndex] * wavelengths[i] * wavelengths[i] +
               this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -2.0);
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
            // Second derivative of the delay: 2B + 6C·l⁻⁴. With B = 1, C = 16 and l = 2 it gives 2
            // + 6 = 8, which matches 8B at the zero-dispersion wavelength.
            chromaticDispersionSlope[i] = 2.0 * this.FiberParameters.ModelCoefficient[bIndex] +
               6.0 * this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -4.0);
         }

         return chromaticDispersionSlope;
      }

      protected override void TransformData()
      {
         this.XData = new double[this.Wavelength.Length];
         this.YData = new double[this.Delay.Length];

         // The least squares fitting algorithm will compute,
         // a(0) and a(1), a(2) that minimise
         // the differencies between the delay and the function
         // a(1) + a(2)*l^2 + a(0)/l^2

         for (int i = 0; i < this.Wavelength.Length; i++)
         {
            // Multiplying the delay by l² clears the 1/l² term and turns the model into a
            // quadratic in x = l². Wavelength and Delay are read at the same index, so Delay needs
            // at least Wavelength.Length entries.
            this.XData[i] = this.Wavelength[i] * this.Wavelength[i];
            this.YData[i] = this.XData[i] * this.Delay[i];
         }
      }

      protected override void ExtractParameters()
      {
         if (this.FiberParameters.ModelCoefficient == null)
         {
            throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
         }

         // The chromatic dispersion spectrum is D = 2*A*l - 2*B*l^-3
         // where A = a(2) and B = a(0)
         // D(l0) = 0 gives l0 = [B/A]^(1/4)
         // d(D)/d(l)(l0) = 2*A + 6*B/l0^4 = 8*A
         this.FiberParameters.SlopeZero = 8.0 * this.FiberParameters.ModelCoefficient[bIndex];
         // A real result needs C/B ≥ 0, because Math.Pow returns NaN for a negative base and B = 0
         // makes the ratio infinite or NaN. For example, C = 16 and B = 1 give 16^0.25 = 2, with
         // SlopeZero = 8.
         this.FiberParameters.LambdaZero = Math.Pow(this.FiberParameters.ModelCoefficient[cIndex] / this.FiberParameters.ModelCoefficient[bIndex], 0.25);
      }

      #endregion
   }
}
