/*
 * Reads the receive-side statistics of one VCG member from the XML node formed by appending
 * VcatStatistic directly to the given path, returning alarm queries by type and two integer
 * values.
 */
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Text;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryVcgMemberStatisticRx : QueryBaseObject, IVcgMemberStatisticRx
	{
		internal QueryVcgMemberStatisticRx(XmlDocument inputData, string xPath) : 
			base(inputData, xPath + "VcatStatistic")
		{
		}
	   
		#region IVcgMemberStatisticRx Members
		public ComAlarm GetAlarm(EVcgMemberAlarmType alarmType)
		{
			// The path starts with a slash and gets the alarm element name appended; an alarm type
			// not listed below leaves it as just '/'.
			StringBuilder alarmPath = new StringBuilder("/");
			switch (alarmType) 
			{
				case EVcgMemberAlarmType.VcgMemberAlarmTypeLom:
					alarmPath.Append("AlarmLom");
					break;
				case EVcgMemberAlarmType.VcgMemberAlarmTypeOom1:
					alarmPath.Append("AlarmOom1");
					break;
				case EVcgMemberAlarmType.VcgMemberAlarmTypeOom2:
					alarmPath.Append("AlarmOom2");
					break;
				case EVcgMemberAlarmType.VcgMemberAlarmTypeSqm:
					alarmPath.Append("AlarmSqm");
					break;
				case EVcgMemberAlarmType.VcgMemberAlarmTypePathAlarmSummary:
					alarmPath.Append("AlarmPathSummary");
					break;
			}

			return new QueryAlarm(InputData, XPath, alarmPath.ToString());
		}

		/// <summary>
		/// Both integer values are read from the Value child of their element, with a new XPath
		/// lookup on each get.
		/// </summary>
		public int AcceptedSequenceIndicator 
		{
			get { return this.GetSingleXmlIntValue(XPath + @"/AcceptedSequenceIndicator/Value"); }
		}
        		
		public int DifferentialDelay 
		{
			get { return GetSingleXmlIntValue(XPath + @"/DifferentialDelay/Value"); }
		}

		#endregion
	}
}
