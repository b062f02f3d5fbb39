namespace Ralsanex.Protocol.CableTest.Instrument
{
	/// <summary>
	/// These strings are member IDs; several differ from their constant names, for example
	/// ThresholdLength maps to "LengthThreshold" and ThresholdSkewDelay to "SkewDelayThreshold".
	/// </summary>
	public class MemberIdsCableTest
	{
		// Begin C#.NET Member
		/// <summary///
		/// 	Wiring standard type ID.
		/// </summary///
		public const string WiringStandardType = "WiringStandard";

		/// <summary///
		/// 	Wire map value ID.
		/// </summary///
		public const string WireMapValue = "WireMapValue";

		/// <summary///
		/// 	Propagation delay ID.
		/// </summary///
		public const string PropagationDelay = "PropagationDelay";

		/// <summary///
		/// 	Length ID.
		/// </summary///
		public const string Length = "Length";

		/// <summary///
		/// 	Distance to fault ID.
		/// </summary///
		public const string DistanceToFault = "DistanceToFault";

		/// <summary///
		/// 	Worst wire map pair ID.
		/// </summary///
		public const string WorstWireMapPair = "WorstWireMapPair";

		/// <summary///
		/// 	Worst prop delay pair ID.
		/// </summary///
		public const string WorstPropDelayPair = "WorstPropDelayPair";

		/// <summary///
		/// 	Worst length pair ID.
		/// </summary///
		public const string WorstLengthPair = "WorstLengthPair";

		/// <summary///
		/// 	Skew delay ID.
		/// </summary///
		public const string SkewDelay = "SkewDelay";

		/// <summary///
		/// 	Skew delay pair ID.
		/// </summary///
		public const string SkewDelayPair = "SkewDelayPair";

		/// <summary///
		/// 	Skew delay verdict ID.
		/// </summary///
		public const string SkewDelayVerdict = "SkewDelayVerdict";

		/// <summary///
		/// 	Wire map value threshold ID.
		/// </summary///
		public const string WireMapValueThreshold = "WireMapValueThreshold";

		/// <summary///
		/// 	Propagation delay threshold ID.
		/// </summary///
		public const string PropagationDelayThreshold = "PropagationDelayThreshold";

		/// <summary///
		/// 	Length threshold ID.
		/// </summary///
		public const string ThresholdLength = "LengthThreshold";

		/// <summary///
		/// 	Skew delay threshold ID.
		/// </summary///
		public const string ThresholdSkewDelay = "SkewDelayThreshold";
		// End C#.NET Member
	}
}
