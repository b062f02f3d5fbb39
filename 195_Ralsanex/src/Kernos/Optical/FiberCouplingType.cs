using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// How the fiber under a PMD test is coupled. Stored as its int value (PmdMeasure), so members
	/// keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum FiberCouplingType
	{
		Unknown = 0,
		Random,
		Polarization,
		// The names the PMD-B converter (190) and signal processing (191) use: a fiber to chip (single) coupling is a
		// random one, whose PMD grows with the square root of the length; fiber to fiber is the other.
		FiberToChip = Random, Single = Random, FiberToFiber = Polarization,
		// The fiber usages of the CD/PMD application model (096): a telecom fiber couples at random (ps per root km), a
		// polarization maintaining one, measured by interferometry, linearly (ps per km).
		Telecom = Random, PolarizationMaintaining = Polarization, Interferometric = Polarization,
		// The fibers the PMD plug-in (156) tells apart: standard and non-zero dispersion single mode fibers couple at
		// random, a polarization maintaining fiber does not; spun fibers, links with splices and low PMD fibers are
		// kinds of their own.
		ssmf = Random, nzdf = Random, PmFiber = Polarization, SpunFiber, SPLICE, LowPmd
	}
}
