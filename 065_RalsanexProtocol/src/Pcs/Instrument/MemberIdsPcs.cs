namespace Ralsanex.Protocol.Pcs.Instrument
{
	/// <summary>
	/// Summary description for PCS statistic object member IDs.
	/// </summary>
	public class MemberIdsPcs
	{
		/// <summary>
		/// A Boolean Value, TRUE when the Sync state was detected for period in which results have been requested.
		/// </summary>
		public const string SyncModeStatus = "SyncModeStatus";
		/// <summary>
		/// Link Down state; status set if link was down for entire period in which results were requested.
		/// (Exclusive with LinkStatus)
		/// </summary>
		public const string LinkStatus = "LinkStatus";
		/// <summary>
		/// A Boolean Value, TRUE when there is no link between the Injector and the Client.
		/// </summary>
		public const string LinkDown = "LinkDown";
		/// <summary>
		/// The Number of Local Fault Ordered Sets received during a bit interval, divide by 8 to get the number of symbols.
		/// </summary>
		public const string LocalFault = "LocalFault";
		/// <summary>
		/// The Number of Remote Fault Ordered Sets received by the injector.
		/// </summary>
		public const string RemoteFault = "RemoteFault";
		/// <summary>
		/// The Number of Sync errors detected during the test.
		/// </summary>
		public const string Block = "Block";
		/// <summary>
		/// Cumulative total of all PCS errors
		/// </summary>
		public const string TotalErrors = "TotalErrors";
		/// <summary>
		/// The Number of Symbol errors detected during the testing.
		/// </summary>
		public const string Symbol = "Symbol";
		/// <summary>
		/// The Number of Idle Ordered Sets are recorded by the Injector.
		/// </summary>
		public const string Idle = "Idle";
		/// <summary>
		/// The Number of False Carrier Events are recorded by the Injector.
		/// </summary>
		public const string FalseCarrier = "FalseCarrier";
	}
}
