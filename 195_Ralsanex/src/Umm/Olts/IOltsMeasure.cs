/*
 * Extends a measure with a detector type and an average loss for each wavelength.
 */
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm.Olts
{
	internal interface IOltsMeasure : IMeasure, IOpticalElement
	{
		DetectorType Detector { get; }
		double GetAverageLoss(double pWavelength);
	}
}
