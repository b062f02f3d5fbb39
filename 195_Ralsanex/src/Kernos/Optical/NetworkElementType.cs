using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Kind of network element a test location is (LocationInformation). Stored as its int value,
	/// so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum NetworkElementType
	{
		Unknown = 0,
		Telecom,
		CATV
	}
}
