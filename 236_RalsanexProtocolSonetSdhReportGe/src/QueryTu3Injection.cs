/*
 * ITu3Injection reader whose path is the caller's path plus /Injection; every member comes from
 * QueryBasePathInjection, which reads below that node.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTu3Injection:QueryBasePathInjection, ITu3Injection
	{
		#region Constants

		private static string TU3_LOP_INJECTION = "/Injection";
		
		#endregion

		internal QueryTu3Injection(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+TU3_LOP_INJECTION)
		{
		}

	}

}
