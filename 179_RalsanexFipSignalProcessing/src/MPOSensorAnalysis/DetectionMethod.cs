/*
 * Lists detection methods with explicit values: -1 marks an undefined method, and 1 to 6 the
 * others.
 */
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
	public enum DetectionMethod
	{
		DMUndefined = -1,
		DMLowGradientInsideFiber = 1,
		DMBlackBorderAroundFiber = 2,
		DMDirectionalEdge = 3,
		DMIlluminatedCore = 4,
		DMDirtyFiber = 5,
		GaussianFilter = 6
	}
}
