/*
 * A VALUE element for a report line, defaulting to "---".
 */
namespace Ralsanex.Protocol.Design.ReportGenerator
{
	public class ReportLineValue : ReportComponentText
	{
		public ReportLineValue() : base("VALUE", "---")
		{}

		public ReportLineValue(string text) : base("VALUE", text)
		{}
	}
}
