/*
 * Reads three stored Rx Vcg settings from the Injection node under the caller's path.
 * ManualDiffDelayReferenceMember comes from its String/Value child, LoaThreshold is read as an int
 * and AutomaticDiffDelayReferenceMemberStatus as a bool. Every setter, and three of the four
 * sequence indicator methods, throw QueryException.
 * SynchronizeExpectedWithAcceptedSequenceIndicators returns without effect, so it is the one such
 * call that completes without an exception.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


	public class QueryVcgInjectionRx:QueryBaseObject,IVcgInjectionRx
	{
		internal QueryVcgInjectionRx(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+"/Injection")
		{
		}

		#region IVcgInjectionRx Members
		public ComVcgMemberList GetMembersWithInvalidExpectedSequenceIndicators()
		{
			// The source label given here is the file name rather than a member name, so every
			// exception thrown by this class carries the same label.
			throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
		}
		public void ApplyNewExpectedSequenceIndicator()
		{
			throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
		}
		public void RenumberExpectedSequenceIndicator()
		{
			throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
		}
		public void SynchronizeExpectedWithAcceptedSequenceIndicators()
		{
			/* No report!*/
		}
		public string	ManualDiffDelayReferenceMember
		{
			get 
			{
				return GetSingleXmlValue(XPath+"/ManualDiffDelayReferenceMember/String/Value");
			}
			set 
			{
				throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
			}
		}
		public int LoaThreshold
		{
			get 
			{
				return GetSingleXmlIntValue(XPath+"/LoaThreshold/Value");
			}
			set 
			{
				throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
			}
		}
		public bool	AutomaticDiffDelayReferenceMemberStatus
		{
			get 
			{
				return GetSingleXmlBoolValue(XPath+"/AutomaticDiffDelayReferenceMemberStatus/Value");
			}
			set 
			{
				throw new QueryException("QueryVcgInjectionRx.cs","This method can not be called from the context of the Report");
			}
		}
		#endregion

	}
}
