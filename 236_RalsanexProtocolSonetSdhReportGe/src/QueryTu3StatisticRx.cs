/*
 * ITu3StatisticRx reader rooted at the caller's path plus /Statistic; every member is inherited
 * from QueryBasePathStatisticRx, which reads below that node.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTu3StatisticRx:QueryBasePathStatisticRx, ITu3StatisticRx
	{
		#region Constants

		private static string TU3_LOP_STATISTIC_RX = "/Statistic";
		
		#endregion

		internal QueryTu3StatisticRx(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+TU3_LOP_STATISTIC_RX)
		{
		}
	}

}
