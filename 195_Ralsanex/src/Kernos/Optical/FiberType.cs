using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// The fiber under a CD/PMD test, by ITU-T recommendation. Stored as its int value
	/// (Configuration5700) and by name (SetupFiber), so members keep their numbers and names.
	/// </summary>
	[ComVisible (true)]
	public enum FiberType
	{
		Unknown = 0,
		G651Multimode50um,
		G652NondispersionShifted,
		G653DispersionShifted,
		G654LossMinimized1550nm,
		G655NonzeroDispersionShifted,
		G655NonzeroDispersionShiftedMinus,
		G655NonzeroDispersionShiftedPlus,
		G656WidebandNonzeroDispersionShifted,
		Compensating,
		Flattened,
		Mixed,
		// The fiber types of the CD 5800 acquisitions (190): single mode (new or of unknown kind) and multimode fibers.
		SmfNew, SmfUnknown, MmfGeneral, Mmg62point5, MmG100,
		// The fiber type of the CD plug-in (155) for amplified links.
		Amplified
	}
}
