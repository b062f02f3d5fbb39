using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Orientation of the tested link (PathInformation). Stored as its int value, so members keep
	/// their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum LinkOrientation
	{
		Unknown = 0,
		Upstream,
		Downstream
	}
}
