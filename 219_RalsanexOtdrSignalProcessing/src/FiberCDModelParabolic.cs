using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Fitting;

namespace Ralsanex.Otdr.SignalProcessing
{
   /// <summary>
   /// Describe a parabolic chromatic dispersion fiber model fitting algorithm.
   /// </summary>
   internal class FiberCDModelParabolic : FiberCDModelPolynomial
   {
      #region Constructors

      public FiberCDModelParabolic()
         : base(2)
      {
      }

      #endregion

      #region Properties

      protected override string ModelName
      {
         get { return "Parabolic"; }
      }

      #endregion

      #region Methods

      /// <summary>
      /// This reads ModelCoefficient without a null check, unlike the other models. A zero b2 gives
      /// an infinite or NaN LambdaZero.
      /// </summary>
      protected override void ExtractParameters()
      {
         // The chromatic dispersion spectrum is D = b1 + 2*b2*l
         // D(l0) = 0 gives l0 = -b1/(2*b2), and d(D)/dl = 2*b2
         this.FiberParameters.LambdaZero = -this.FiberParameters.ModelCoefficient[1] /
            (2.0 * this.FiberParameters.ModelCoefficient[2]);
         this.FiberParameters.SlopeZero = 2.0 * this.FiberParameters.ModelCoefficient[2];
      }

      #endregion
   }
}
