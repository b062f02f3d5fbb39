/*
 * Derives a report generator from ReportGenerator, passing all four constructor arguments to the
 * base and overriding GenerateData with an empty body, so it adds no data.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;


namespace Ralsanex.Protocol.SmartLoopback.Report
{
	public class SmartLoopbackReport : ReportGenerator
	{
		public SmartLoopbackReport (IPageModelProvider reportProvider, ICommonServicesProvider servicesProvider, string reportShortName, string reportFullName)
			: base (reportProvider, servicesProvider, reportShortName, reportFullName)
		{
		}

		protected override void GenerateData()
		{
		}
	}
}
