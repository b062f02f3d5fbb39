/*
 * Reads the receive-side statistics of a whole VCG from <xPath>/Statistic in the XML document:
 * integer and string values for differential delay, its reference member and the slowest and
 * fastest members, plus alarm queries chosen by type. Each getter runs its own XPath lookup on
 * every call, so nothing is cached.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryVcgStatisticRx : QueryBaseObject, IVcgStatisticRx
	{
		public const string HopStatistic = "/Statistic";
		
		internal QueryVcgStatisticRx(XmlDocument inputData, string xPath) : 
			base(inputData, xPath + @"/Statistic")
		{
		}
	   
		#region IVcgStatisticRx Members
		public string DiffDelayReferenceMember 
		{
			// Member names are read from the String/Value child, unlike the numeric delay, which
			// is read from Value directly.
			get { return GetSingleXmlValue(XPath + @"/DiffDelayReferenceMember/String/Value"); }
		}
		
		public ComAlarm GetAlarm(EVcgAlarmType alarmType)
		{
			// Stays empty when the alarm type matches none of the cases, so QueryAlarm then gets
			// the base path with no suffix.
			string alarmXmlPath = string.Empty;

			switch (alarmType) 
			{
				case EVcgAlarmType.VcgAlarmTypeLoa:
					alarmXmlPath = "/AlarmLoa";
					break;
				case EVcgAlarmType.VcgAlarmTypeLomSummary:
					alarmXmlPath = "/AlarmLomSummary";
					break;
				case EVcgAlarmType.VcgAlarmTypeOom1Summary:
					alarmXmlPath = "/AlarmOom1Summary";
					break;
				case EVcgAlarmType.VcgAlarmTypeOom2Summary:
					alarmXmlPath = "/AlarmOom2Summary";
					break;
				case EVcgAlarmType.VcgAlarmTypePathAlarmSummary:
					alarmXmlPath = "/AlarmPathSummary";
					break;
				case EVcgAlarmType.VcgAlarmTypeSqmSummary:
					alarmXmlPath = "/AlarmSqmSummary";
					break;
			}

			return new QueryAlarm(InputData, XPath, alarmXmlPath);
		}

		public int MaximumDifferentialDelay 
		{
			get { return GetSingleXmlIntValue(XPath + @"/MaximumDifferentialDelay/Value"); }
		}
		
		public string SlowestDifferentialDelayMember 
		{
			get { return GetSingleXmlValue(XPath + @"/SlowestDifferentialDelayMember/String/Value"); }
		}

		public string FastestDifferentialDelayMember 
		{
			get { return GetSingleXmlValue(XPath + @"/FastestDifferentialDelayMember/String/Value"); }
		}
		#endregion
	}
}
