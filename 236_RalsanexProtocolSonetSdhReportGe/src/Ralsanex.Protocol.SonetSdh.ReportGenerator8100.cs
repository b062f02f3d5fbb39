/*
 * Builds the sections of an 8100 SONET/SDH test report from an XML document. Each section class
 * takes the XmlDocument and an XPath and reads values through query objects. It then fills a
 * Report8100Table whose first row holds translated column headers, sets each data row's State from
 * the query's GetMemberState, and attaches the result with AddComponent. Parent sections (test
 * summary, logger, TU3 low-order path receive) create their child sections from their own XPath
 * property, and the order of the AddComponent calls fixes the order of the parts in the report.
 * All visible text comes from translators obtained through TranslatorManager.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

using Ralsanex.Kernos.Globalization;

using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Design.Xslt;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Table cell whose text is a translated LED state, set either from a three-valued alarm state
	/// or from a boolean presence flag.
	/// </summary>
	public class Report8100TableRowLedItem : Report8100TableRowItem
	{
		public Report8100TableRowLedItem(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState state) : base()
		{
			SetLed(state);
		}

		public Report8100TableRowLedItem(bool state) : base()
		{
			SetLed(state);
		}

		/// <summary>
		/// With no state given, the cell reads as an inactive alarm, the same text SetLed gives for
		/// AlarmStateInactive.
		/// </summary>
		public Report8100TableRowLedItem() : base()
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			Text = applicationTranslator.GetString("Protocol.State.Led.AlarmStateInactive");
		}
		
		/// <summary>
		/// Maps Absent, Inactive and Present to their own translation keys; any other enum value
		/// matches no case and leaves Text as it was before the call.
		/// </summary>
		public void SetLed(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState state)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			switch (state)
			{
				case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState.AlarmStateAbsent :
				{
					Text = applicationTranslator.GetString("Protocol.State.Led.AlarmStateAbsent");
					break;
				}
				case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState.AlarmStateInactive :
				{
					Text = applicationTranslator.GetString("Protocol.State.Led.AlarmStateInactive");
					break;
				}
				case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState.AlarmStatePresent :
				{
					Text = applicationTranslator.GetString("Protocol.State.Led.AlarmStatePresent");
					break;
				}
			}
		}

		/// <summary>
		/// True gives the PresenceActive text and false gives the PresenceInactive text; nothing
		/// else is read.
		/// </summary>
		public void SetLed(bool state)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			if (state)
				Text = applicationTranslator.GetString("Protocol.State.Led.PresenceActive");
			else
				Text = applicationTranslator.GetString("Protocol.State.Led.PresenceInactive");
		}
	}

	/// <summary>
	/// Text component tagged "TITLE"; the parameterless constructor gives it an empty text.
	/// </summary>
	public class Report8100Title : Report8100ComponentText
	{
		public Report8100Title() : base("TITLE", "")
		{
		}
		
		public Report8100Title(string text) : base("TITLE", text)
		{
		}
	}

	
#region Logger
	/// <summary>
	/// Logger section rooted at xPath + "/Logger" with the literal, untranslated title "Logger";
	/// its only content is the events section.
	/// </summary>
	public class ReportSectionTestLogger : Report8100Section
	{
		public ReportSectionTestLogger(XmlDocument inputData, string xPath) : base(inputData, xPath + @"/Logger", "Logger")
		{	
			// The child gets this section's XPath property, not the raw xPath, so its own base
			// path is built on top of the logger path.
			ReportSectionTestLoggerEvents aSectionHistory = new ReportSectionTestLoggerEvents(inputData, XPath);
			AddComponent(aSectionHistory);
		}
	}
	
	/// <summary>
	/// Seven-column event table: identifier, time, source, event, duration, count, rate, with a
	/// header row and one row per log record.
	/// </summary>
	public class ReportSectionTestLoggerEvents : Report8100Section
	{
		/// <summary>
		/// The base receives xPath + "/RecordList", while the queries in the body below are given
		/// the unmodified xPath argument.
		/// </summary>
		public ReportSectionTestLoggerEvents(XmlDocument inputData, string xPath) : base(inputData, xPath + @"/RecordList", TranslatorManager.GetTranslatorManager().PresentationTranslator.GetString("Protocol.Logger.Events"))
		{	
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			
			QueryTestLogger query = new QueryTestLogger(inputData, xPath);
			
			ILogRecordList logRecordList = query.LogRecordList;
			
			int nbHistoryEvents = logRecordList.Count;

			// One extra row is reserved for the header, so three records give a 4 x 7 table; with
			// zero records the table holds only the header row.
			Report8100Table aTable_Events = new Report8100Table(nbHistoryEvents + 1, 7, false, true);
					
			aTable_Events[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Id"));
			aTable_Events[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.DateTime"));
			aTable_Events[0][2] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Source"));
			aTable_Events[0][3] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Event"));
			aTable_Events[0][4] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Duration"));
			aTable_Events[0][5] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Count"));
			aTable_Events[0][6] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Rate"));
			
			// Preferences are read once before the loop and decide, for every row, whether the
			// time column is absolute or relative and how dates are shown.
			QuerySuiPreferences8100 preference = new QuerySuiPreferences8100(inputData);
			TestTimeDisplayType aDisplayMode = preference.TestTimeDisplayMode;
			TimeFormatType aTimeFormat = preference.TimeFormat;
			TimeZoneType aTimezone = preference.Timezone;

			for (int i = 1; i <= nbHistoryEvents; i++)
			{
				// A QueryException on a record keeps whatever cells were already set for that row,
				// skips its remaining cells and its Pending state, and moves on to the next
				// record.
				try
				{
					QueryLogRecord aQuery = (QueryLogRecord)logRecordList[i];

					aTable_Events[i][0] = new Report8100TableRowItem(Convert.ToString(aQuery.Identifier));

					// Absolute shows the record time as a date cell using the preferred time
					// format and time zone; Relative shows the time elapsed since the test
					// started. Any other display mode leaves the time cell unset.
					switch (aDisplayMode)
					{
						case Ralsanex.Protocol.Services.Presentation.TestTimeDisplayType.Absolute:
						{
							aTable_Events[i][1] = new Report8100TableRowDateItem(aQuery.Time, aTimeFormat, aTimezone); 
							break;
						}

						case Ralsanex.Protocol.Services.Presentation.TestTimeDisplayType.Relative :
						{
							// Strips the last path segment to reach the statistics node; for
							// example "/A/B/Logger" becomes "/A/B". If xPath contains no "/",
							// LastIndexOf returns -1 and Substring throws
							// ArgumentOutOfRangeException, which the QueryException handler does
							// not catch.
							string statisticXPath = xPath.Substring(0,xPath.LastIndexOf("/"));
							QueryTestStatistic stat = new QueryTestStatistic(inputData, statisticXPath);

							// Elapsed test time is the record time minus the test start; for
							// example 10:05:30 minus 10:00:00 gives 00:05:30, which is then
							// formatted through DurationFormatInfo.
							TimeSpan testTime = aQuery.Time - stat.StartTime;
							
							aTable_Events[i][1] = new Report8100TableRowItem(string.Format(new DurationFormatInfo(), "{0}", testTime));
							break;
						}
					}

					// Application type is queried again for each record; its inverted
					// isInternationnal flag is passed when building the display path.
					QueryIsInternationnalOrSdh8100 aQueryAppli = new QueryIsInternationnalOrSdh8100(inputData);
					string aSource = aQuery.Source;
					string displaySource = DataPathBuilder.GetDisplayDataPath(aSource, !aQueryAppli.isInternationnal);

					// A display path that still begins with "/" was not converted to a readable
					// label. In that case, sources ending in Rx/Optical or Tx/Optical get
					// translated port names, and any other source is shown as its raw value.
					if (displaySource.StartsWith("/"))
					{
						if (aSource.EndsWith("Rx/Optical"))
						{
							displaySource = applicationTranslator.GetString("Protocol.Logger.RxOptical");
						}
						else if (aSource.EndsWith("Tx/Optical"))
						{
							displaySource = applicationTranslator.GetString("Protocol.Logger.TxOptical");
						}
						else
						{
							displaySource = aSource;
						}
					}

					aTable_Events[i][2] = new Report8100TableRowItem(displaySource);

					aTable_Events[i][3] = new Report8100TableRowItem(aQuery.Field);

					// Alarm records show their duration once the status is Absent and show Pending
					// otherwise, with count and rate left blank. Counter records fill duration,
					// count and rate only when Absent. Instant records leave all three blank. Any
					// other type leaves these cells unset.
					switch(aQuery.Type)
					{
						case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELogRecordType.ELogRecordTypeAlarm:
						{
							if (aQuery.Status == Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState.AlarmStateAbsent)
							{
								aTable_Events[i][4] = new Report8100TableRowItem(string.Format(new DurationFormatInfo(), "{0}", aQuery.Duration));
							}
							else
							{
								aTable_Events[i][4] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Pending"));
							}

							aTable_Events[i][5] = new Report8100TableRowItem(string.Empty);
							aTable_Events[i][6] = new Report8100TableRowItem(string.Empty);
							break;
						}
                    
						case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELogRecordType.ELogRecordTypeCounter:
						{
							if (aQuery.Status == Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EAlarmState.AlarmStateAbsent)
							{
								aTable_Events[i][4] = new Report8100TableRowItem(string.Format(new DurationFormatInfo(), "{0}", aQuery.Duration));
								aTable_Events[i][5] = new Report8100TableRowItem(string.Format(new CountFormatInfo(applicationTranslator), "{0}", aQuery.Count));
								// The rate is formatted with the ExponentialFormatRx format
								// string, not with a custom IFormatProvider like the duration and
								// count cells.
								aTable_Events[i][6] = new Report8100TableRowItem(aQuery.Rate.ToString(Ralsanex.Protocol.Services.Presentation.StringManipulations.ExponentialFormatRx));
							}
							else
							{
								aTable_Events[i][4] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Logger.Pending"));
								aTable_Events[i][5] = new Report8100TableRowItem(string.Empty);
								aTable_Events[i][6] = new Report8100TableRowItem(string.Empty);
							}
							break;
						}
                    
						case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ELogRecordType.ELogRecordTypeInstant:
						{
							aTable_Events[i][4] = new Report8100TableRowItem(string.Empty);
							aTable_Events[i][5] = new Report8100TableRowItem(string.Empty);
							aTable_Events[i][6] = new Report8100TableRowItem(string.Empty);
							break;
						}
					}
                
					// Only rows that were filled without a QueryException reach this line and are
					// marked as pending.
					aTable_Events[i].State = EObjectState.ObjectStatePending;
				}
				catch (QueryException)
				{
				}
			}

			// The table is added even when the record list is empty.
			AddComponent(aTable_Events);
		}
	}

    /// <summary>
    /// Status section built on the unmodified xPath: a 4 x 2 table with Alarm/H headers and a LOC
    /// row.
    /// </summary>
    public class ReportSectionTestLoggerStatistic : Report8100Section
	{
		public ReportSectionTestLoggerStatistic(XmlDocument inputData, string xPath) : base(inputData, xPath, TranslatorManager.GetTranslatorManager().PresentationTranslator.GetString("Protocol.Logger.Status"))
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

			new QueryTestLogger(inputData, xPath);

			Report8100Table aTable = new Report8100Table(4, 2, false, true);
				
			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Alarm"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Statistics.H"));
			
			aTable[1][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.State"));
			aTable[1][0] = new Report8100TableRowItem("LOC");
			// The LED is fixed to false, so this cell always shows the PresenceInactive text,
			// whatever the data contains.
			aTable[1][1] = new Report8100TableRowLedItem(false);

			AddComponent(aTable);
		}
	}
#endregion

#region Test summary
	/// <summary>
	/// Test summary parent section. It builds status, configuration and statistics sections plus a
	/// preferences container, and adds them in that order, which is the order they take in the
	/// report.
	/// </summary>
	public class ReportSectionTestSummary : Report8100Section
	{
		public ReportSectionTestSummary(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = applicationTranslator.GetString("Protocol.Title.TestSummary");
			
			ReportSectionTestSummaryTestStatus aSectionTestStatus = new ReportSectionTestSummaryTestStatus(inputData, XPath);
			
			ReportSectionTestSummaryConfig aSectionConfig = new ReportSectionTestSummaryConfig(inputData, XPath);
			
			ReportSectionTestSummaryStatistic aSectionStatistic = new ReportSectionTestSummaryStatistic(inputData, XPath);
			
			// The container groups the STS-1 stuff-column and background-traffic sections under
			// one translated heading and is added last.
			Report8100SectionContainer aTestPreferenceContainer = new Report8100SectionContainer(sonetSdhTranslator.GetString("SonetSdh.TestPreferences"));
			ReportSectionTestSummaryTestPreferenceConfig aSectionTestPreference = new ReportSectionTestSummaryTestPreferenceConfig(inputData, XPath);
			ReportSectionTestSummaryTestPreferenceInjection aSectionInjectionPreference = new ReportSectionTestSummaryTestPreferenceInjection(inputData, XPath);
			aTestPreferenceContainer.AddReportSection(aSectionTestPreference);
			aTestPreferenceContainer.AddReportSection(aSectionInjectionPreference);
			
			AddComponent(aSectionTestStatus);
			AddComponent(aSectionConfig);
			AddComponent(aSectionStatistic);
			
			AddComponent(aTestPreferenceContainer);
		}
	}
	
	/// <summary>
	/// Configuration table with Item/Value headers and four rows: test name, clock mode, test mode
	/// and description. Each row's state is looked up by the matching member name.
	/// </summary>
	public class ReportSectionTestSummaryConfig : Report8100Section
	{
		public ReportSectionTestSummaryConfig(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = applicationTranslator.GetString("Protocol.Common.Configuration");
			
			QueryTestConfiguration query = new QueryTestConfiguration(inputData, xPath);
			
			Report8100Table aTable = new Report8100Table(5, 2, false, true);
				
			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Item"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Value"));
			
			aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.InputDialog.Title.TestName"));
			aTable[1][1] = new Report8100TableRowItem(query.TestName);
			aTable[1].State = query.GetMemberState("TestName");
			
			// Turns the enum value into translated text by passing its type, its numeric value
			// cast to long, and the key prefix "SonetSdh.ClockSync.ClockMode".
			string value = StringManipulations.GetStringFromEnumValue(query.ClockMode.GetType(), (long)query.ClockMode, sonetSdhTranslator, "SonetSdh.ClockSync.ClockMode");
			aTable[2][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.ClockSync.ClockMode"));
			aTable[2][1] = new Report8100TableRowItem(value);
			aTable[2].State = query.GetMemberState("ClockMode");
			
			value = StringManipulations.GetStringFromEnumValue(query.TestMode.GetType(), (long)query.TestMode, sonetSdhTranslator, "SonetSdh.TestMode");
			aTable[3][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestMode"));
			aTable[3][1] = new Report8100TableRowItem(value);
			aTable[3].State = query.GetMemberState("TestMode");
			
			aTable[4][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.InputDialog.Title.TestDescription"));
			aTable[4][1] = new Report8100TableRowItem(query.TestDescription);
			aTable[4].State = query.GetMemberState("TestDescription");

			AddComponent(aTable);
		}
	}
	
	/// <summary>
	/// Statistics table with Alarm, H and Seconds headers and a single LOC row: its history LED,
	/// its alarmed-second count, and the state stored under "AlarmLoc".
	/// </summary>
	public class ReportSectionTestSummaryStatistic : Report8100Section
	{
		public ReportSectionTestSummaryStatistic(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = applicationTranslator.GetString("Protocol.Common.Statistics");
			
			QueryTestStatistic query = new QueryTestStatistic(inputData, xPath);

			Report8100Table aTable = new Report8100Table(2, 3, false, true);
				
			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Alarm"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Statistics.H"));
			aTable[0][2] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Statistics.Seconds"));
			
			IAlarm alarm = query.GetAlarm(ETestAlarms.TestAlarmLoc);
			aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.OpticalPort.Alarms.Loc"));
			aTable[1][1] = new Report8100TableRowLedItem(alarm.HistoryState);
			aTable[1][2] = new Report8100TableRowItem(Convert.ToString(alarm.AlarmedSeconds));
			aTable[1].State = query.GetMemberState("AlarmLoc");
			
			AddComponent(aTable);
		}
	}
	
	/// <summary>
	/// One-row Item/Value table showing the STS-1 stuff-column status as a check box.
	/// </summary>
	public class ReportSectionTestSummaryTestPreferenceConfig : Report8100Section
	{
		public ReportSectionTestSummaryTestPreferenceConfig(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetSdhTranslator.GetString("SonetSdh.TestPreferences.Sts1StuffColumns");
			
			QueryTestPreferences query = new QueryTestPreferences(inputData, xPath);
			
			Report8100Table aTable = new Report8100Table(2, 2, false, true);
				
			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Item"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Value"));

			aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.BulkFilledOverrideEnable"));
			aTable[1][1] = new Report8100TableRowCheckBoxItem(query.Sts1StuffColumnStatus);
			// The member name looked up here is "Sts1StuffColumnsStatus", which is spelled
			// differently from the query property Sts1StuffColumnStatus.
			aTable[1].State = query.GetMemberState("Sts1StuffColumnsStatus");

			AddComponent(aTable);
		}
	}
	
	/// <summary>
	/// Background-traffic table with rows for the high-order path, the low-order path and PDH. The
	/// literal base title "Background Traffic" is replaced by the translated Title set in the body.
	/// </summary>
	public class ReportSectionTestSummaryTestPreferenceInjection : Report8100Section
	{
		public ReportSectionTestSummaryTestPreferenceInjection(XmlDocument inputData, string xPath) : base(inputData, xPath, "Background Traffic")
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetSdhTranslator.GetString("SonetSdh.TestPreferences.BackgroundTraffic");
			
			QueryTestPreferences query = new QueryTestPreferences(inputData, xPath);
			QueryIsInternationnalOrSdh8100 queryAppli = new QueryIsInternationnalOrSdh8100(inputData);
			
			Report8100Table aTable = new Report8100Table(4, 2, false, true);

			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Item"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Value"));

			string value = StringManipulations.GetStringFromEnumValue(query.SdhHopBackground.GetType(), (long)query.SdhHopBackground, sonetSdhTranslator, "SonetSdh.Background.Sdh");

            // Only the row label depends on the application type: SONET, SDH, or a generic key for
            // any other type. The value text is the same in all three cases.
            if (queryAppli.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SONET)
			{
				aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SONET.SonetSdhHop"));
			}
			else if (queryAppli.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SDH)
			{
				aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SDH.SonetSdhHop"));
			}
			else
			{
				aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SonetSdhHop"));
			}

			aTable[1][1] = new Report8100TableRowItem(value);
			aTable[1].State = query.GetMemberState("SdhHopBackground");

			// The low-order value is translated with the same "SonetSdh.Background.Sdh" prefix as
			// the high-order value; only the PDH row uses the Pdh prefix.
			value = StringManipulations.GetStringFromEnumValue(query.SdhLopBackground.GetType(), (long)query.SdhLopBackground, sonetSdhTranslator, "SonetSdh.Background.Sdh");
            if (queryAppli.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SONET)
            {
                aTable[2][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SONET.SonetSdhLop"));
            }
            else if (queryAppli.ApplicationType == QueryIsInternationnalOrSdh8100.SonetSdhType.SDH)
            {
                aTable[2][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SDH.SonetSdhLop"));
            }
            else
            {
                aTable[2][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.SonetSdhLop"));
            } 
			aTable[2][1] = new Report8100TableRowItem(value);
			aTable[2].State = query.GetMemberState("SdhLopBackground");

			value = StringManipulations.GetStringFromEnumValue(query.PdhBackground.GetType(), (long)query.PdhBackground, sonetSdhTranslator, "SonetSdh.Background.Pdh");
			aTable[3][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestPreferences.DsnPdh"));
			aTable[3][1] = new Report8100TableRowItem(value);
			aTable[3].State = query.GetMemberState("PdhBackground");

			AddComponent(aTable);
		}
	}

	/// <summary>
	/// Two-row table showing the test start time as a date cell, formatted with the preferred time
	/// format and time zone.
	/// </summary>
	public class ReportSectionTestSummaryTestStatus : Report8100Section
	{
		public ReportSectionTestSummaryTestStatus(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetSdhTranslator.GetString("SonetSdh.TestSummary.TestStatus");
			
			QueryTestStatistic query = new QueryTestStatistic(inputData, xPath);
			
			QuerySuiPreferences8100 preference = new QuerySuiPreferences8100(inputData);
			
			Report8100Table aTable = new Report8100Table(2, 2, false, true);

			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Item"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Value"));
			
			aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.TestSummary.StartTime"));
            aTable[1][1] = new Report8100TableRowDateItem(query.StartTime, preference.TimeFormat, preference.Timezone);
			aTable[1].State = query.GetMemberState("StartTime");

			AddComponent(aTable);
		}
	}

#endregion

#region Trace for receive TU3 Low Order Path

	/// <summary>
	/// TU3 low-order path receive parent section. Its title is read from ApplicationTranslator, not
	/// PresentationTranslator, and the key is chosen by IsSdhNode on the raw xPath.
	/// </summary>
	public class ReportSectionTu3LowOrderPathRx : Report8100Section
	{
		public ReportSectionTu3LowOrderPathRx(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            if (DataPathBuilder.IsSdhNode(xPath))
            {
                Title = applicationTranslator.GetString(  "Application8100.Title.SDHNode.Tu3LOPRx"  );
            }
            else
            {
                Title = applicationTranslator.GetString("Application8100.Title.SONETNode.Tu3LOPRx");
            }

			ReportSectionTu3LowOrderPathRxInjection    aSectionInjection    = new ReportSectionTu3LowOrderPathRxInjection(inputData, XPath);
			ReportSectionTu3LowOrderPathRxStatisticAlarms aSectionStatisticErrors = new ReportSectionTu3LowOrderPathRxStatisticAlarms(inputData, XPath);
			ReportSectionTu3LowOrderPathRxStatisticErrors aSectionStatisticAlarms = new ReportSectionTu3LowOrderPathRxStatisticErrors(inputData, XPath);

			// By type, the children are added errors statistics first, then alarms statistics,
			// then the J1 trace section; the variable names do not follow the same pairing.
			AddComponent(aSectionStatisticAlarms);
			AddComponent(aSectionStatisticErrors);
			AddComponent(aSectionInjection);
		}
	}

	/// <summary>
	/// J1 trace table with Item/Value headers and four rows: received message, expected format,
	/// expected message, and the TIM monitoring check box.
	/// </summary>
	public class ReportSectionTu3LowOrderPathRxInjection : Report8100Section
	{
		public ReportSectionTu3LowOrderPathRxInjection(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator applicationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetSdhTranslator.GetString("SonetSdh.Trace.J1Trace");
			
			QueryTu3StatisticRx queryStatistic = new QueryTu3StatisticRx(inputData, xPath);
			QueryTu3InjectionRx queryInjection = new QueryTu3InjectionRx(inputData, xPath);
			
			Report8100Table aTable = new Report8100Table(5, 2, false, true);

			aTable[0][0] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Item"));
			aTable[0][1] = new Report8100TableRowItem(applicationTranslator.GetString("Protocol.Common.Value"));
			
			string receivedMessage = string.Empty;
			// A 16-byte trace gets a leading space and is formatted with Format16, while a 64-byte
			// trace is formatted with Format64 unchanged. Any other format leaves the received
			// message as an empty string.
			switch (queryStatistic.TraceFormat)
			{
				case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat16Byte :
				{
					receivedMessage = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16), "{0}", " " + queryStatistic.Trace);
					break;
				}
				case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat64Byte :
				{
					receivedMessage = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64), "{0}", queryStatistic.Trace);
					break;
				}
			}
			
			aTable[1][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Trace.ReceivedMessage"));
			aTable[1][1] = new Report8100TableRowItem(receivedMessage);
			aTable[1].State = queryStatistic.GetMemberState("Trace");


			string expectedFormat = StringManipulations.GetStringFromEnumValue(queryInjection.ExpectedTraceFormat.GetType(), (long)queryInjection.ExpectedTraceFormat, sonetSdhTranslator, "SonetSdh.Trace.Formats");
			aTable[2][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Trace.ExpectedFormat"));
			aTable[2][1] = new Report8100TableRowItem(expectedFormat);
			aTable[2].State = queryInjection.GetMemberState("ExpectedTraceFormat");

			aTable[3][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString("SonetSdh.Trace.ExpectedMessage"));
			// The expected trace is fetched for the configured format. The row state comes from
			// ExpectedTrace16 for 16-byte traces and from ExpectedTrace64 for every other format.
			aTable[3][1] = new Report8100TableRowItem(queryInjection.GetExpectedTrace(queryInjection.ExpectedTraceFormat));
			if (queryInjection.ExpectedTraceFormat == Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat16Byte) aTable[3].State = queryInjection.GetMemberState("ExpectedTrace16");
			else aTable[3].State = queryInjection.GetMemberState("ExpectedTrace64");

			string key = string.Empty;
			// The label key is chosen by IsSdh on this section's XPath property, unlike the parent
			// title, which calls IsSdhNode on the raw xPath.
			if (DataPathBuilder.IsSdh(XPath)) key = "SonetSdh.Trace.EnableTimv";
			else key = "SonetSdh.Trace.Sonet.EnableTimv";
			aTable[4][0] = new Report8100TableRowItem(sonetSdhTranslator.GetString(key));
			// The check box reflects the TimMonitoringStatus read from the injection query.
			aTable[4][1] = new Report8100TableRowCheckBoxItem(queryInjection.TimMonitoringStatus);
			aTable[4].State = queryInjection.GetMemberState("TimMonitoringStatus");

			AddComponent(aTable);
		}
	}

#endregion
}
