using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; added by ReportSectionTu3LowOrderPathRx. The TU-3 path statistic lies under the same
	/// "/Statistic" node and base path query as the high order path's (QueryTu3StatisticRx and QueryHopStatisticRx
	/// both derive QueryBasePathStatisticRx), so the section is the high order path's.
	/// </summary>
	public class ReportSectionTu3LowOrderPathRxStatisticAlarms : ReportSectionHighOrderPathRxStatisticAlarms
	{
		public ReportSectionTu3LowOrderPathRxStatisticAlarms(XmlDocument inputData, string xPath)
			: base(inputData, xPath)
		{
		}
	}
}
