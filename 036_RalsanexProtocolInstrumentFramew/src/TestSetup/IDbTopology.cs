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
	}

	public enum TransmissionDirection
	{
		Both = 0,
		Rx = 1,
		Tx = 2,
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
