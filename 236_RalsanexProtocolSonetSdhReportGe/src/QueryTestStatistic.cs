/*
 * Reads the stored test state, current alarm state, start time and alarm of a test from the
 * Statistic node of a report document. Enum values are fetched with GetSingleXmlEnumValue and
 * cast. The start time is read as an int and converted by Utility.ConvertInt32ToDateTime. Both
 * setters and RunningTimer throw QueryException on every call.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	using Ralsanex.Protocol.SonetSdh.Instrument8100;



	public class QueryTestStatistic : QueryBaseObject, ITestStatistic
	{
		#region Constants

		private static string TEST_STATISTIC = "/Statistic";		
		private static string TEST_ALARM = "/AlarmLoc";
		private static string TEST_STATE = "/TestState";
		private static string START_TIME = "/StartTime";
		private static string ALARM_STATE = "/AlarmState";
		
		#endregion

		internal QueryTestStatistic(System.Xml.XmlDocument inputData, string xPath):base(inputData, xPath+TEST_STATISTIC)
		{
		}

		#region ITestStatistic Members

		public ComAlarm GetAlarm(ETestAlarms alarmType)
		{
			// Only ETestAlarms.TestAlarmLoc selects the /AlarmLoc segment; any other value leaves
			// alarmName at its initial value, and a QueryAlarm is still returned for it.
			string alarmName="";
			switch (alarmType)
			{
				case ETestAlarms.TestAlarmLoc: 
					alarmName=TEST_ALARM;
					break;
			}
			return new QueryAlarm(InputData,XPath,alarmName);

		}

		public ETestState TestState
		{
			get 
			{
				int TestState=GetSingleXmlEnumValue(XPath+TEST_STATE+VALUE,typeof(ETestState));
				return (ETestState)TestState;
			}
			set
			{
				  QueryException ex= new QueryException("QueryTesStatistic","The specify fonction are not supposed to be called  : TestState");
				  throw ex;
			}
		}

		public EAlarmState TestCurrentAlarmState
		{
			get 
			{
				int alarmState=GetSingleXmlEnumValue(XPath+ALARM_STATE+VALUE,typeof(EAlarmState));
				return (EAlarmState)alarmState;
			}
			
			set
			{
				  QueryException ex= new QueryException("QueryTesStatistic","The specify fonction are not supposed to be called  : TestCurrentAlarmState");
				  throw ex;	
			}
		}

		/// <summary>
		/// The object-typed interface members box the typed StartTime and RunningTimer properties,
		/// so both views share one lookup and RunningTimer throws through either.
		/// </summary>
		object ITestStatistic.StartTime
		{
			get
			{
				return StartTime;
			}
		}

		public System.DateTime StartTime
		{
			get
			{
                return Ralsanex.Protocol.SonetSdh.Instrument8100.Utility.ConvertInt32ToDateTime(GetSingleXmlIntValue(XPath + QueryTestStatistic.START_TIME + XmlContstant.VALUE));
			}
		}

		object ITestStatistic.RunningTimer
		{
			get
			{
				return RunningTimer;
			}
		}

		public System.TimeSpan RunningTimer
		{
			get
			{	
				throw new QueryException("get_RunningTimer", "Not implemented in report");
			}
		}
		#endregion
	}
}
