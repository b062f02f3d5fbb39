/*
 * ITu3InjectionRx reader rooted at the caller's path plus /Injection; all members are inherited
 * from QueryBasePathInjectionRx.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTu3InjectionRx:QueryBasePathInjectionRx, ITu3InjectionRx
	{
		#region Constants

		private static string TU3_LOP_INJECTION_RX = "/Injection";
		
		#endregion

		internal QueryTu3InjectionRx(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+TU3_LOP_INJECTION_RX)
		{
		}
	}

}
