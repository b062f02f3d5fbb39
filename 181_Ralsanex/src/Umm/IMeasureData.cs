using Ralsanex.Kernos;
using System.Collections.Generic;

namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines measure data.
   /// </summary>
   public interface IMeasureData : IOpticalElement
   {
      /// <summary>
      /// Gets the measurement wavelength.
      /// </summary>
      double Wavelength { get; }

      /// <summary>
      /// Gets the measure.
      /// </summary>
      IMeasure Measure { get; }

      /// <summary>
      /// Validates the thresholds.
      /// </summary>
      /// <param name="pThresholdElements">The threshold elements.</param>
      /// <returns></returns>
      MeasureState ValidateThresholds(IList<IThresholdElement> pThresholdElements);
   }
}
