using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Direction a fiber was tested in, between its locations A and B (FiberInformation). Stored as
	/// its int value, so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum LocationsDirection
	{
		AToB = 0,
		BToA
	}
}
