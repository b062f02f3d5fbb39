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
		// The OTDR model (216, 219): Inverted is a loop end read backwards.
		Inverted = 2,
		// The OLM model's names (207): a loop (A to A), toward or from the instrument, and no direction
		// known or given.
		LocationAToLocationA = 3, Unknown = 4,
		Unspecified = 5, FibreToInstrument = 6, InstrumentToFibre = 7,
		// Names the OLM analysis (208) reads and sets: both directions of a link.
		BiDirectional = 100,
		// A loopback measured from fiber A through a connector to fiber B (the OTDR event table, 174).
		FiberA_Connector_FiberB = 9,
		// Directions the iOLM plug-in (157) sets for a while when it adds or reverts link elements: any to any (a measure
		// already taken), positions by location, and from the transmitter.
		ANYTOANY = 10, ByLocation = 11, Tx = 12,
	}
}
