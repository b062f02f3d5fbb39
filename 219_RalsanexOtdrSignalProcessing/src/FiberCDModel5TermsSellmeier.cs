/*
 * Fits and evaluates a five-coefficient fiber delay model tau(l) = A + B·l² + C/l² + D·l⁴ + E/l⁴,
 * reading A to E from FiberParameters.ModelCoefficient at the index constants. TransformData
 * rescales the measurements so that the polynomial fit configured by base(4) can solve for all
 * five coefficients. This class does not override ExtractParameters and leaves that step to its
 * base. ComputeDelay, ComputeChromaticDispersion and ComputeDispertionSlope give the delay and its
 * first and second derivatives, and each throws when ModelCoefficient is null.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Fitting;

namespace Ralsanex.Otdr.SignalProcessing
{
   /// <summary>
   /// Describe a 5 terms Sellmeier chromatic dispersion fiber model fitting algorithm.
   /// </summary>
   internal class FiberCDModel5TermsSellmeier : FiberCDModelPolynomial
   {
      /// <summary>
      /// With x = l², l⁴·tau = E + C·x + A·x² + B·x³ + D·x⁴, so powers 0 to 4 of x map to E, C, A,
      /// B and D. These constants encode that order and must change together with TransformData.
      /// </summary>
      private const int aIndex = 2;
      private const int bIndex = 3;
      private const int cIndex = 1;
      private const int dIndex = 4;
      private const int eIndex = 0;

      #region Constructors

      public FiberCDModel5TermsSellmeier()
         : base(4)
      {
         this.kOsFitId = CDEquationFit.FiveTermsSellmeier;
      }

      #endregion

      #region Properties

      protected override string ModelName
      {
         get { return "5 terms Sellmeier"; }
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
            // Term-by-term derivative of the delay: 2B·l − 2C·l⁻³ + 4D·l³ − 4E·l⁻⁵. At l = 1 this
            // reduces to 2B − 2C + 4D − 4E.
            chromaticDispersion[i] = 2.0 * this.FiberParameters.ModelCoefficient[bIndex] * wavelengths[i] -
               2.0 * this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -3.0) +
               4.0 * this.FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[i], 3.0) -
               4.0 * this.FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[i], -5.0);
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
            // At l = 1 every power term equals 1, so the delay is simply A + B + C + D + E, which
            // gives a quick check on the coefficient ordering.
            delays[i] = this.FiberParameters.ModelCoefficient[aIndex] + this.FiberParameters.ModelCoefficient[bIndex] * wavelengths[i] * wavelengths[i] +
               this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -2.0) +
               this.FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[i], 4.0) +
               this.FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[i], -4.0);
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
            // Derivative of the dispersion: 2B + 6C·l⁻⁴ + 12D·l² + 20E·l⁻⁶, which becomes 2B + 6C
            // + 12D + 20E at l = 1.
            chromaticDispersionSlope[i] = 2.0 * this.FiberParameters.ModelCoefficient[bIndex] +
               6.0 * this.FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -4.0) +
               12.0 * this.FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[i], 2.0) +
               20.0 * this.FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[i], -6.0);
         }

         return chromaticDispersionSlope;
      }

      protected override void TransformData()
      {
         this.XData = new double[this.Wavelength.Length];
         this.YData = new double[this.Delay.Length];

         // The least squares fitting algorithm will compute,
         // a(0) and a(1), a(2), a(3), a(4) that minimise
         // the differencies between the delay and the function
         // a(2) + a(3)*l^2 + a(1)/l^2 + a(4)*l^4 + a(0)*l^-4

         for (int i = 0; i < this.Wavelength.Length; i++)
         {
            this.XData[i] = this.Wavelength[i] * this.Wavelength[i];
            // Multiplying by l⁴ = x² clears both negative powers; for l = 2, x = 4 and Y =
            // 16·delay. Because the loop runs over Wavelength.Length, Delay must have at least
            // that many entries.
            this.YData[i] = this.XData[i] * this.XData[i] * this.Delay[i];
         }
      }

      #endregion
   }
}
