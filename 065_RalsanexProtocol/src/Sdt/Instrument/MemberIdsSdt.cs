namespace Ralsanex.Protocol.Sdt.Instrument
{
	/// <summary>Contain member ids for the IInstrument system used by the SdtTest application.</summary>
	public class MemberIdsSdt
	{
		/// <summary>Membed Id for MeasurementStatus</summary>
		public const string MeasurementStatus = "MeasurementStatus";
		/// <summary>Membed Id for TestPeriod</summary>
		public const string TestPeriod = "TestPeriod";
		/// <summary>Membed Id for NoDefectTime</summary>
		public const string NoDefectTime = "NoDefectTime";
		/// <summary>Membed Id for Layer</summary>
		public const string Layer = "Layer";
		/// <summary>Membed Id for Trigger</summary>
		public const string Trigger = "Trigger";
		/// <summary>Membed Id for ServiceDisruption</summary>
		public const string ServiceDisruption = "ServiceDisruption";
		/// <summary>Membed Id for ShortestTime</summary>
		public const string ShortestTime = "ShortestTime";
		/// <summary>Membed Id for LongestTime</summary>
		public const string LongestTime = "LongestTime";
		/// <summary>Membed Id for LastTime</summary>
		public const string LastTime = "LastTime";
		/// <summary>Membed Id for AverageTime</summary>
		public const string AverageTime = "AverageTime";
		/// <summary>Membed Id for TotalTime</summary>
		public const string TotalTime = "TotalTime";
		/// <summary>Membed Id for TotalCount</summary>
		public const string TotalCount = "TotalCount";
		/// <summary>Membed Id for NoTrafficTime</summary>
		public const string NoTrafficTime = "NoTrafficTime";
		/// <summary>Membed Id for MeasurementMode</summary>
		public const string MeasurementMode = "MeasurementMode";
		/// <summary>Membed Id for ActiveDataPath</summary>
		public const string ActiveDataPath = "ActiveDataPath";
		/// <summary>Membed Id for SdtThreshold</summary>
		public const string SdtThreshold = "SdtThreshold";
	}
}
