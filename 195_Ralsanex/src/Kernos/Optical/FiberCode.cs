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
		MultiMode62_5 = 3
	}
}
