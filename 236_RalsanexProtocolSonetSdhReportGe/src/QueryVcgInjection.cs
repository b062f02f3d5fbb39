/*
 * IVcgInjection for reports: the renumber and apply operations do nothing.
 * GetMembersWithInvalidSequenceIndicators returns a QueryVcgMemberList built on the path obtained
 * by replacing every Injection in XPath with /VcgMemberList; this code applies no sequence
 * indicator test of its own.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryVcgInjection:QueryBaseObject,IVcgInjection
	{
		internal QueryVcgInjection(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath)
		{
		}
		#region IVcgInjection Members
		public void RenumberSequenceIndicator()
		{
			/* No reportt!*/
		}
		public void ApplyNewSequenceIndicator()
		{
		
			/* No reportt!*/
		}
		public ComVcgMemberList GetMembersWithInvalidSequenceIndicators()
		{
			string members = XPath.Replace("Injection","/VcgMemberList");
			return new QueryVcgMemberList(InputData,members);
		}



		#endregion
	}
}
