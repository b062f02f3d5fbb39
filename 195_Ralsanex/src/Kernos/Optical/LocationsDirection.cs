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
		[System.Obsolete("tal7")] AB = AToB, [System.Obsolete("tal7")] BA = BToA, Inverted = 2,
		// The OLM model's names (207): the two directions between the link ends, a loop (A to A), toward or from the
		// instrument, and no direction known or given.
		[System.Obsolete("tal7")] LocationAToLocationB = AToB, [System.Obsolete("tal7")] LocationBToLocationA = BToA, [System.Obsolete("tal7")] A2B = AToB, [System.Obsolete("tal7")] B2A = BToA, LocationAToLocationA = 3, Unknown = 4,
		Unspecified = 5, FibreToInstrument = 6, InstrumentToFibre = 7,
		// Names the OLM analysis (208) reads and sets: one or both directions of a link.
		BiDirectional = 100, [System.Obsolete("tal7")] Forward = AToB, [System.Obsolete("tal7")] Fromzero = AToB, [System.Obsolete("tal7")] None = Unspecified, [System.Obsolete("tal7")] OneWay = AToB, [System.Obsolete("tal7")] OtherEnd = BToA,
		[System.Obsolete("tal7")] Reverse = BToA, [System.Obsolete("tal7")] ThisEnd = AToB, [System.Obsolete("tal7")] Undefined = Unknown,
		// Names the OLM loopback analysis (208) reads and sets: a direction not given, one direction.
		[System.Obsolete("tal7")] NotDefined = Unspecified, [System.Obsolete("tal7")] OneDirection = AToB,
		// Names the link view data (169) reads and sets: a direction not given, from A, and a trace read from B (backward).
		[System.Obsolete("tal7")] NotSpecified = Unspecified, [System.Obsolete("tal7")] FromAToB = AToB, [System.Obsolete("tal7")] Backward = BToA, [System.Obsolete("tal7")] RevertedB = BToA,
		// A loopback measured from fiber A through a connector to fiber B (the OTDR event table, 174).
		FiberA_Connector_FiberB = 9,
		// The name the MXP OTDR export (205) reads.
		[System.Obsolete("tal7")] BtoA = BToA,
		// The names the export to SOR (176) reads: the two directions of a loopback.
		[System.Obsolete("tal7")] InputOutput = AToB, [System.Obsolete("tal7")] OutputInput = BToA,
		// Directions the iOLM plug-in (157) sets for a while when it adds or reverts link elements: any to any (a measure
		// already taken), positions by location, and from the transmitter.
		ANYTOANY = 10, ByLocation = 11, Tx = 12,
	}
}
