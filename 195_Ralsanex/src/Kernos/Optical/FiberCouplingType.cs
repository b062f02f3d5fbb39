using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// How the fiber under a PMD test is coupled. Stored as its int value (PmdMeasure) and by name (the
	/// CD/PMD application model's setup, 096), so members keep their numbers and names.
	/// </summary>
	[ComVisible (true)]
	public enum FiberCouplingType
	{
		Unknown = 0,
		/// <summary>Random mode coupling, as in a telecom fiber: the PMD grows with the root of the length.</summary>
		Telecom,
		/// <summary>A polarization maintaining fiber: the PMD grows linearly with the length.</summary>
		PolarizationMaintaining,
		// The fibers the PMD plug-in (156) tells apart besides: spun fibers, links with splices and low PMD fibers.
		SpunFiber, SPLICE, LowPmd
	}
}
