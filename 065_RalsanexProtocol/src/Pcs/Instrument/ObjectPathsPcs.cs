namespace Ralsanex.Protocol.Pcs.Instrument
{
	/// <summary>
	/// These names are plain identifiers with no separators; they are not combined into any path
	/// here.
	/// </summary>
	public class ObjectPathsPcs
	{
		/// <summary///
		/// 	Pcs configuration PCS path.
		/// </summary///
		public const string PcsConfiguration = "PcsConfiguration";

		/// <summary///
		/// 	Pcs injection path.
		/// </summary///
		public const string PcsInjection = "PcsInjection";

		/// <summary///
		/// 	Pcs statistic path.
		/// </summary///
		public const string PcsStatistic = "PcsStatistic";

		/// <summary///
		/// 	Pcs threshold injection path.
		/// </summary///
		public const string PcsThresholdInjection = "PcsThresholdInjection";

		/// <summary///
		/// 	Pcs threshold statistic path.
		/// </summary///
		public const string PcsThresholdStatistic = "PcsThresholdStatistic";
	}
}
