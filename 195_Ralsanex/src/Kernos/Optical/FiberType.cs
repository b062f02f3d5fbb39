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
		SmfNew, SmfUnknown, MmfGeneral, Mmg62point5, MmG100, Mmg50 = G651Multimode50um, None = Unknown,
		// The fiber types of the CD plug-in (155): amplified links, and the standard types under its short names.
		Amplified, SL = Amplified, Custom = Unknown, G652 = G652NondispersionShifted, G652NDSF = G652NondispersionShifted,
		G653 = G653DispersionShifted, G653DSF = G653DispersionShifted, G655 = G655NonzeroDispersionShifted,
		G655NZDSF = G655NonzeroDispersionShifted, G656 = G656WidebandNonzeroDispersionShifted, DCF = Compensating, F = Flattened
	}
}
