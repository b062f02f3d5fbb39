namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; the names the 8100 report components write into the output document (read by
	/// Report8100Component.CreateState), the same attribute name as 229's ReportComponent writes.
	/// </summary>
	public class Report8100CommonConstants
	{
		public const string STATE_NODE_STRING = "STATE";
	}
}
