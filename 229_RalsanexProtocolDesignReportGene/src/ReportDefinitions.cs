/*
 * Declares one public constant, UNDEFINED, and an empty constructor.
 */
namespace Ralsanex.Protocol.Design.ReportGenerator
{
	public class ReportDefinitions
	{
		// Public attributes
		public const string UNDEFINED = "---";

		public ReportDefinitions()
		{}
	}
}
