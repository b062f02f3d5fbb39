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
		BToA,
		// The OTDR model's names (216, 219): AB and BA are the two directions, Inverted a loop end read backwards.
		AB = AToB, BA = BToA, Inverted = 2
	}
}
