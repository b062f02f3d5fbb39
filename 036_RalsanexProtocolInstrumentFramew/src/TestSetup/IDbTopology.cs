using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
	/// <summary>
	/// Numeric values are explicit, so keep them unchanged when adding members if stored settings
	/// hold these numbers.
	/// </summary>
	public enum Topology
	{
		SinglePort = 0,
		DualPort = 1,
		SingleThrough = 2,
		DualThrough = 3,
        DualRx = 4,
		Decouple = 5,

		/// <summary>
		/// Optical topologies of the test setup, each set on the instrument as its topology
		/// configuration.
		/// </summary>
		Direct = 6,
		FixedAttenuator = 7,
		ActiveOe = 8,
		DynamicAttenuator = 9,
		OeInlineFatAttenuator = 10,
		OeSkewReferenceControl = 11,
	}

	public enum TransmissionDirection
	{
		Both = 0,
		Rx = 1,
		Tx = 2,

		/// <summary>
		/// Directions of the framework's own test applications, which belong to no container:
		/// the test case handler's input and the module inventory's internal one.
		/// </summary>
		Input = 3,
		Internal = 4,

		/// <summary>
		/// No direction: a structure candidate side that shows nothing (052's scenario manager publishers reset
		/// both sides to it before each publication).
		/// </summary>
		None = 5,
	}

	public interface ITransmissionDirection
	{
		TransmissionDirection Direction
		{ get;}
	}

	public interface ITFSetupIDBrowser : IBrowser
	{
		Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID SetupID
		{get;}
	}
	public interface ITATopology
	{
		IDbObjectID TopologyID
		{ get;}
	}

	public interface IDbTopology : IDbObject
	{
		IDbData<CopyDirection> DirectionSelection
		{ get;}

		IDbDataValidList<Topology> Topology
		{ get;}

		/// <summary>
		/// Maps each topology to the transmission directions it permits; Both means Rx and Tx are
		/// both allowed for that layout.
		/// </summary>
		IDictionary<Topology, TransmissionDirection> AllowedDirections
		{ get ;}
	}

	/// <summary>
	/// Write-only counterpart of IDbTopology for selecting a direction and topology from a control.
	/// </summary>
	public interface IDbTopologyCtrl
	{
		CopyDirection DirectionSelection
		{set;}

		Topology TopologySelection
		{set;}
	}
}
