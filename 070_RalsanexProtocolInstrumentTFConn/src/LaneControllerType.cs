namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Defines Enum of the type of lane controller.
	/// </summary>
	public enum LaneControllerType
	{
		/// <summary>
		/// PCS Lane Controller
		/// </summary>
		PcsLaneController = 0,

		/// <summary>
		/// AUI Lane Mapping Controller
		/// </summary>
		AuiLaneMappingController,

		/// <summary>
		/// OTL Lane Controller
		/// </summary>
		OtlLaneController
	}
}
