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
		AB = AToB, BA = BToA, Inverted = 2,
		// The OLM model's names (207): the two directions between the link ends, a loop (A to A), toward or from the
		// instrument, and no direction known or given.
		LocationAToLocationB = AToB, LocationBToLocationA = BToA, A2B = AToB, B2A = BToA, LocationAToLocationA = 3, Unknown = 4,
		Unspecified = 5, FibreToInstrument = 6, InstrumentToFibre = 7,
		// Names the OLM analysis (208) reads and sets: one or both directions of a link.
		BiDirectional = 100, Forward = AToB, Fromzero = AToB, None = Unspecified, OneWay = AToB, OtherEnd = BToA,
		Reverse = BToA, ThisEnd = AToB, Undefined = Unknown,
		// Names the OLM loopback analysis (208) reads and sets: a direction not given, one direction.
		NotDefined = Unspecified, OneDirection = AToB,
		// Names the link view data (169) reads and sets: a direction not given, from A, and a trace read from B (backward).
		NotSpecified = Unspecified, FromAToB = AToB, Backward = BToA, RevertedB = BToA,
		// A loopback measured from fiber A through a connector to fiber B (the OTDR event table, 174).
		FiberA_Connector_FiberB = 9,
		// The name the MXP OTDR export (205) reads.
		BtoA = BToA,
		// The names the export to SOR (176) reads: the two directions of a loopback.
		InputOutput = AToB, OutputInput = BToA,
		// Directions the iOLM plug-in (157) sets for a while when it adds or reverts link elements: any to any (a measure
		// already taken), positions by location, and from the transmitter.
		ANYTOANY = 10, ByLocation = 11, Tx = 12,
	}
}
