namespace Ralsanex.Protocol.ExpertMode.Instrument
{
	/// <summary>
	/// Member id collection repository for expert mode instrument.
	/// </summary>
	public class MemberIdsExpertMode
	{
		/// <summary>
		/// Memberid for CriteriaStatus object.
		/// </summary>
		public const string CriteriaStatus = "CriteriaStatus";

		/// <summary>
		/// Member id for Analyzer status object.
		/// </summary>
		public const string AnalyzerStatus = "AnalyzerStatus";

		/// <summary>
		/// Member id for CriteriaStatusList object.
		/// </summary>
		public const string CriteriaStatusList = "CriteriaStatusList";

		/// <summary>
		/// Memberid for GlobalVerdict object.
		/// </summary>
		public const string GlobalVerdict = "GlobalVerdict";

		/// <summary>
		/// Memberid for Port object.
		/// </summary>
		public const string Port = "Port";
		
		/// <summary>
		/// Memberid for Ethernet object.
		/// </summary>
		public const string Ethernet = "Ethernet";

		/// <summary>
		/// Memberid for Pattern object.
		/// </summary>
		public const string Pattern = "Pattern";
		
		/// <summary>
		/// Memberid for Throughput object.
		/// </summary>
		public const string Throughput = "Throughput";
				
		/// <summary>
		/// Memberid for BackToBack object.
		/// </summary>
		public const string BackToBack = "Back-to-Back";

		/// <summary>
		/// Memberid for FrameLoss object.
		/// </summary>
		public const string FrameLoss = "FrameLoss";

		/// <summary>
		/// Memberid for Latency object.
		/// </summary>
		public const string Latency = "Latency";

		/// <summary>
		/// The string values carry an "FA-" prefix that the C# identifiers cannot contain, so the
		/// identifiers use an underscore instead.
		/// </summary>
		public const string FA_Throughput	=	"FA-Throughput";
		public const string FA_FrameLoss	=	"FA-FrameLoss";
		public const string FA_Latency		=	"FA-Latency";
	
        public const string CableTest       =   "CableTest";

		/// <summary>
		/// Memberid for Jitter object.
		/// </summary>
		public const string Jitter = "Jitter";

		/// <summary>
		/// Memberid for OutOfSequence object.
		/// </summary>
		public const string OutOfSequence = "OutOfSequence";

		/// <summary>
		/// Memberid for SDT object.
		/// </summary>
		public const string Sdt = "SDT";

		/// <summary>
		/// Groups of member ids making up each criteria list; these arrays are readonly, but their
		/// elements can still be reassigned.
		/// </summary>
		public static readonly string[] CriteriaListRFC = { BackToBack, FrameLoss, Latency, Throughput };
		public static readonly string[] CriteriaListBERT = { Ethernet, Pattern, Port};
	}
}
