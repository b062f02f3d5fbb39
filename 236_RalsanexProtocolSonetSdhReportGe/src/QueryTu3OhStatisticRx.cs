/*
 * ITu3OhStatisticRx reader rooted at the caller's path plus /OhStatistic; all its members come
 * from QueryBasePathOhStatisticRx, which reads below it.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTu3OhStatisticRx:QueryBasePathOhStatisticRx, ITu3OhStatisticRx
	{
		#region Constants

		private static string TU3_LOP_OH_STATISTIC_RX = "/OhStatistic";
		
		#endregion

		internal QueryTu3OhStatisticRx(System.Xml.XmlDocument inputData,string xPath):base(inputData, xPath+TU3_LOP_OH_STATISTIC_RX)
		{
		}
	}

}
