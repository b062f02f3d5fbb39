using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Kind of fiber a measure or a threshold applies to. Stored as its int value
	/// (FiberInformation, PMThreshold), so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum FiberCode
	{
		Unknown = 0,
		SingleMode = 1,
		MultiMode50 = 2,
		MultiMode62_5 = 3,
		// Fiber kinds by cabling class (OM/OS) and ITU-T sub-category, as the CD/PMD (Seda) model reads them.
		Om1 = 4, Om2 = 5, Om4 = 6, Os1 = 7, Os2 = 8, Nf50 = 9, SMA = 10, SMB = 11,
		G652a = 12, G652b = 13, G652d = 14, G655c = 15, G655d = 16, G655e = 17, G655f = 18, G657a = 19
	}
}
