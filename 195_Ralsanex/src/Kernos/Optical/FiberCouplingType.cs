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
		Polarization
	}
}
