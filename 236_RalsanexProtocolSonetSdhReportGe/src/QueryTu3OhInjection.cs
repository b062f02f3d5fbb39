/*
 * ITu3OhInjection reader rooted at the caller's path plus /OhInjection; every member is inherited
 * from QueryBasePathOhInjection, which reads below it.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTu3OhInjection:QueryBasePathOhInjection, ITu3OhInjection
	{
		#region Constants

		private static string TU3_LOP_OH_INJECTION = "/OhInjection";
		
		#endregion

		internal QueryTu3OhInjection(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+TU3_LOP_OH_INJECTION)
		{
		}
	}

}
