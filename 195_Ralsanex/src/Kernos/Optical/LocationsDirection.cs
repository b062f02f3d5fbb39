using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Direction a fiber was tested in, between its locations A and B (FiberInformation). Stored as
	/// its int value, so members keep their numbers: 0 is no direction given, A to B 1, B to A 2, as 002's and 180's
	/// enums and 169's ElementsMatchingMechanism read them.
	/// </summary>
	[ComVisible (true)]
	public enum LocationsDirection
	{
		Unspecified = 0,
		AToB,
		BToA,
		// The OTDR model (216, 219): Inverted is a loop end read backwards.
		Inverted = 5,
		// The OLM model's names (207): a loop (A to A), toward or from the instrument, and no direction
		// known.
		LocationAToLocationA = 3, Unknown = 4,
		FibreToInstrument = 6, InstrumentToFibre = 7,
		// Names the OLM analysis (208) reads and sets: both directions of a link.
		BiDirectional = 100,
		// A loopback measured from fiber A through a connector to fiber B (the OTDR event table, 174).
		FiberA_Connector_FiberB = 9,
		// Directions the iOLM plug-in (157) sets for a while when it adds or reverts link elements: any to any (a measure
		// already taken), positions by location, and from the transmitter.
		ANYTOANY = 10, ByLocation = 11, Tx = 12,
	}
}
