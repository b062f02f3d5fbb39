using System.Collections.Generic;
using Ralsanex.Kernos;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Measure data.
    /// </summary>
    internal interface IMeasureData : IOpticalElement
    {
        /// <summary>
        /// The wavelength.
        /// </summary>
        double Wavelength { get; }

        /// <summary>
        /// The measurement parent of this element.
        /// </summary>
        IMeasure Measure { get; }

        /// <summary>
        /// Validate data against threshold elements.
        /// </summary>
        /// <param name="pThresholdElements">Thresholds elements to validate against.</param>
        /// <returns>The validation result.</returns>
        MeasureState ValidateThresholds(IList<IThresholdElement> pThresholdElements);
    }
}
