using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Point of a network element the test was connected at (LocationInformation). Stored as its
	/// int value, so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum ConnectionPoint
	{
		Unknown = 0,
		HeadEnd,
		EndOfLine
	}
}
