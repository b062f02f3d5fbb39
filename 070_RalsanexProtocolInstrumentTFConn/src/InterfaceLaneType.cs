namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Defines Enum of the type of interface lane.
	/// </summary>
	public enum InterfaceLaneType
	{
		/// <summary>
		/// PCS Lane 
		/// </summary>
		PcsLane = 0,
		
		/// <summary>
		/// AUI Lane Mapping
		/// </summary>
		AuiLaneMapping,
		
		/// <summary>
		/// OTL Lane
		/// </summary>
		OtlLane
	}
}
