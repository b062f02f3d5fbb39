/*
 * Builds the logger section of a report, either as report tables or as one block of space-padded
 * plain text, chosen by the report file type given to the constructor. The constructor sets the
 * title, fetches the logger page model and the time-mode setting, then runs one of the two
 * builders. Both builders call GetOlderRecords before reading the model's event rows. Each writes
 * a log-full line, then one line per event, rewriting the time field by the time mode and swapping
 * Pass and Fail details for the model's display strings. The text builder lays out its columns
 * with addTabInString, which pads each value to a fixed width.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Logger.Presentation;
using Ralsanex.Protocol.Logger.Report;

namespace Ralsanex.Protocol.Logger.Report
{
	/// <summary>
	/// LoggerInformationReportSection class
	/// </summary>
	public sealed class LoggerInformationReportSection : ReportSection
	{
		/// <summary>
		/// Text lines end with CR LF on every platform.
		/// </summary>
		private const string NEW_LINE = "\r\n";
		/// <summary>
		/// Column widths in characters for the text layout: ID (also used for the log-full label),
		/// time and duration, event and details. Values longer than a width are appended whole, so
		/// the columns after them shift right.
		/// </summary>
		private const short ID_COL_LENGHT = 5;
		private const short TIME_DURATION_LEN = 19;
        private const short EVENT_DETAILS_LEN = 18;
		
		private readonly LoggerPageModel m_loggerPageModel;
		/// <summary>
		/// Read for every row by both builders and set by checkFeatureAndSuiSettings, so that call
		/// must come before either builder runs.
		/// </summary>
		private SuiSetting<int> m_loggerTimeMode; //LoggerTimeMode		
		private readonly EReportFileType m_reportFileType; 

		/// <summary>
		/// LoggerInformationReportSection constructor
		/// </summary>
		/// <param name="provider">Provides the PageModels</param>
		/// <param name="servicesProvider">Provides the Services</param>
		/// <param name="reportFileType">denotes the Report File Type</param>
		public LoggerInformationReportSection(IPageModelProvider provider,
			ICommonServicesProvider servicesProvider, EReportFileType reportFileType)
			: base(provider, servicesProvider)
		{
			this.Title = Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Title.Logger");			
			
			PageModelID loggerPageModelId = new PageModelID(typeof(LoggerPageModel), 1);
			// The page model supplies the event rows, the AM/PM flag and the Pass/Fail display
			// strings used below.
			m_loggerPageModel = (LoggerPageModel)PageModelProvider.GetPageModel(loggerPageModelId);
			
			// Must run before the builders below, which read m_loggerTimeMode.Value.
			checkFeatureAndSuiSettings();
			//Get the value specified for the Attribute Format
			m_reportFileType  = reportFileType;
			//If the Report File Type is XML, use this block
			if (m_reportFileType == EReportFileType.PDF)
			{
				// Only PDF produces tables. Every other file type takes the text path.
				AddLoggerInformation();
			}
			//If the Format Attribute is text
			else
			{
				AddTextLoggerInformation();
			}
		}
		/**
		 * Checks the necessary SUI setting values earlier to
		 * the logic based on which performs the logic of TimeMode retrieval 
		 */
		private void checkFeatureAndSuiSettings()
		{			
			// The direct cast throws InvalidCastException if the stored setting is not a
			// SuiSetting<int>.
			m_loggerTimeMode = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("LoggerTime_Mode");				
		}
		
		#region Add XML Data
		private void AddLoggerInformation()
		{
			// Components are collected in this nested section and attached at the end. An
			// exception part-way adds nothing and leaves the constructor, because this path has no
			// try block.
			ReportSection reportSection = new ReportSection(Services);

			//Set up earlier to the retrieval of information (Refer CTRF-688)
			m_loggerPageModel.GetOlderRecords();
			// Read only after GetOlderRecords has run.
			List<TableRowModelelement> testResults = m_loggerPageModel.EventResults;

			//Code inserted to display the 'Log Full' Information	
			ReportTable logFullTable = new ReportTable(Services, 1, 2, false, false);
			//Add the header and content criteria
			logFullTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.LogFull") + ":");
			logFullTable[0].State = EObjectState.ObjectStateEditable;
			// Yes only when exactly 500 rows are returned. Any other count, including more than
			// 500, gives No.
			logFullTable[0][1] = testResults.Count == 500 ? 
				new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Yes")) :
				new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "No"));
			logFullTable[0].State = EObjectState.ObjectStateEditable;
			reportSection.AddComponent(logFullTable);

			//Logger Log Information part	
			int numberOfRows = testResults.Count + 1;
			// Row 0 holds the headers, so event x is written to row x + 1, which gives Count + 1
			// rows in all.
			ReportTable recordsTable = new ReportTable(Services, numberOfRows, 6, true, false);
			recordsTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.EventID"));
			recordsTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Time") + "          ");
			recordsTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.LoggerSortMode.LoggerSortModeEvent") + " ");
			recordsTable[0][3] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Duration") + "       ");
			recordsTable[0][4] = new ReportTableRowItem(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Details"));
			recordsTable[0].State = EObjectState.ObjectStateEditable;

			for (int x = 0; x < (numberOfRows - 1); x++)
			{
				TableRowModelelement row = testResults[x];
				recordsTable[x + 1][0] = new ReportTableRowItem(row["ID"]);
				// The time is split on single spaces and fields 1 to 5 are read by index, so two
				// spaces in a row shift the fields. A value with too few fields throws
				// IndexOutOfRangeException.
				string time = row["Time"];

				// CTRF 1030 Fix - Remove blank spaces
				string[] arrTime = time.Split(' ');
				if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeRelative)
				{
					DateTime startTime = Utility.ConvertInt32ToDateTime(0);
					// The difference of fields 5 and 4 is converted and measured from the
					// conversion of 0. A span of 1 day 2 h 3 min 4 s prints as "1d 02:03:04".
					DateTime durationTime = Utility.ConvertInt32ToDateTime(Convert.ToInt32(arrTime[5]) - Convert.ToInt32(arrTime[4]));
					TimeSpan durationSpan = durationTime.Subtract(startTime);
					string durationString = string.Format("{0}d {1}:{2}:{3}", durationSpan.Days.ToString("0"), durationSpan.Hours.ToString("00"), durationSpan.Minutes.ToString("00"), durationSpan.Seconds.ToString("00"));
					time = durationString;
				}
				else if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && !(m_loggerPageModel.m_isAmPmPresent))
				{
					// Fields "03", "15" and "14:05:09" become "03/15 14:05:09".
					time = arrTime[1] + "/" + arrTime[2] + " " + arrTime[3];
				}
				else if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && m_loggerPageModel.m_isAmPmPresent )
				{
					// The first two characters of field 3 are the hour, and the rest (from index
					// 2) is appended unchanged. For "14:05:09" the hour is 14, which becomes 2,
					// giving "2:05:09 PM".
					int hours = Convert.ToInt16(arrTime[3].Substring(0, 2));
					if (hours >= 12)
					{
						hours -= 12;
						// Hour 12 drops to 0 here and is shown as 12, so noon prints as "12:...
						// PM".
						if (hours == 0)
						{
							hours = 12;
						}
						time = string.Format("{0}/{1} {2}{3} PM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
					else if (hours == 0)
					{
						// Hour 00 prints as 12 AM.
						hours = 12;
						time = string.Format("{0}/{1} {2}{3} AM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
					else
					{
						// The hour is printed without zero padding, so "09:05:09" becomes "9:05:09
						// AM".
						time = string.Format("{0}/{1} {2}{3} AM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
				}

				string eventDetails;
				// The match is exact and case-sensitive. Only "Pass" and "Fail" are replaced, and
				// other details pass through as they are.
				if (row["Details"].Equals("Pass")) // ctrf-951: for passed result display the text as state in UI
				{
					eventDetails = m_loggerPageModel.StringLoader.PassResult;
				}
				else if (row["Details"].Equals("Fail")) // ctrf-958: for failed result display the text as state in UI
				{
					eventDetails = m_loggerPageModel.StringLoader.FailResult;
				}
				else
				{
					eventDetails = row["Details"];
				}

				recordsTable[x + 1][1] = new ReportTableRowItem(time);
                recordsTable[x + 1][2] = new ReportTableRowItem(row["Event"]);
				// Duration is copied as it is, so an empty value stays empty here, unlike the text
				// path, which prints "-".
				recordsTable[x + 1][3] = new ReportTableRowItem(row["Duration"]);
				recordsTable[x + 1][4] = new ReportTableRowItem(eventDetails);
				recordsTable[x + 1].State = EObjectState.ObjectStateEditable;
			}
			reportSection.AddComponent(recordsTable);
			AddComponent(reportSection);
		}
		#endregion

		#region Add Text Data
		///<summary>Design Report</summary>
		public void AddTextLoggerInformation()
		{
			// allRowList gathers the whole section. stringBuilder holds one line at a time and is
			// reused.
			StringBuilder allRowList = new StringBuilder();
			StringBuilder stringBuilder = new StringBuilder();

			// Any exception inside this block is swallowed. Because the AddComponent call at the
			// end is then skipped, the section gets no text at all, not partial text.
			try{

			//Set up earlier to the retrieval of information (Refer CTRF-688)
			m_loggerPageModel.GetOlderRecords();
			List<TableRowModelelement> testResults = m_loggerPageModel.EventResults;
			
			//Code inserted to display the 'Log Full' Information	

			//Add the header and content criteria
			addTabInString(Services.Globalization.GetString(LanguageStream.ID, "Stream.LogFull") + ":", stringBuilder, ID_COL_LENGHT);		
			if(testResults.Count == 500)
			{
				addTabInString(Services.Globalization.GetString(LanguageDesign.ID, "Yes"), stringBuilder, TIME_DURATION_LEN);
			}
			else
			{
				addTabInString(Services.Globalization.GetString(LanguageDesign.ID, "No"), stringBuilder, TIME_DURATION_LEN);
			}
			// The log-full line stays in stringBuilder, so the append below writes it together
			// with the header row.
			stringBuilder.Append(NEW_LINE);

			//Logger Log Information part
			addTabInString(Services.Globalization.GetString(LanguageStream.ID, "Stream.EventID"), stringBuilder, ID_COL_LENGHT);
			addTabInString(Services.Globalization.GetString(LanguageStream.ID, "Stream.Time"), stringBuilder, TIME_DURATION_LEN);
			addTabInString(Services.Globalization.GetString(LanguageStream.ID, "Stream.LoggerSortMode.LoggerSortModeEvent"), stringBuilder, EVENT_DETAILS_LEN );
            addTabInString(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Duration"), stringBuilder, TIME_DURATION_LEN);
			addTabInString(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Details"), stringBuilder, EVENT_DETAILS_LEN);
		
			allRowList.Append(stringBuilder.ToString());
			allRowList.Append(NEW_LINE);


			//Loops all the rows to be printed
			foreach (TableRowModelelement row in testResults)
			{
				// Clearing the builder before each row keeps the earlier lines from being appended
				// again.
				stringBuilder.Remove(0, stringBuilder.Length);
				string time = row["Time"];

				// CTRF 1030 Fix - Remove blank spaces
				string[] arrTime = row["Time"].Split(' '); 
				
				// If the mode is neither relative nor absolute, no branch matches and the raw time
				// string is printed.
				if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeRelative)
				{
					DateTime startTime = Utility.ConvertInt32ToDateTime(0);
					DateTime durationTime = Utility.ConvertInt32ToDateTime(Convert.ToInt32(arrTime[5]) - Convert.ToInt32(arrTime[4]));
					TimeSpan durationSpan = durationTime.Subtract(startTime);
					string durationString = string.Format("{0}d {1}:{2}:{3}", durationSpan.Days.ToString("0"), durationSpan.Hours.ToString("00"), durationSpan.Minutes.ToString("00"), durationSpan.Seconds.ToString("00"));
					time = durationString;
				}
				else if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && !(m_loggerPageModel.m_isAmPmPresent))
				{
					time = arrTime[1] + "/" + arrTime[2] + " " + arrTime[3];
				}
				else if (m_loggerTimeMode.Value == (int)Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.LoggerTimeMode.LoggerTimeModeAbsolute && m_loggerPageModel.m_isAmPmPresent )
				{
					int hours = Convert.ToInt16(arrTime[3].Substring(0, 2));
					if (hours >= 12)
					{
						hours -= 12;
						if (hours == 0)
						{
							hours = 12;
						}
						time = string.Format("{0}/{1} {2}{3} PM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
					else if (hours == 0)
					{
						hours = 12;
						time = string.Format("{0}/{1} {2}{3} AM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
					else
					{
						time = string.Format("{0}/{1} {2}{3} AM", arrTime[1], arrTime[2], hours, arrTime[3].Substring(2, (arrTime[3].Length) - 2));
					}
				}
		
                addTabInString(row["ID"], stringBuilder, ID_COL_LENGHT);
				addTabInString(time, stringBuilder, TIME_DURATION_LEN);                
				addTabInString(row["Event"], stringBuilder, EVENT_DETAILS_LEN);
				// An empty or null duration prints as "-" padded to the column width, which keeps
				// the details column aligned.
				if (string.IsNullOrEmpty(row["Duration"]))
				{
				  addTabInString("-", stringBuilder, TIME_DURATION_LEN);	
				}
				else{
				 addTabInString(row["Duration"], stringBuilder, TIME_DURATION_LEN);
				}

				string eventDetails;
				if (row["Details"].Equals("Pass")) // ctrf-951: for passed result display the text as state in UI
				{
					eventDetails = m_loggerPageModel.StringLoader.PassResult;
				}
				else if (row["Details"].Equals("Fail")) // ctrf-958: for failed result display the text as state in UI
				{
					eventDetails = m_loggerPageModel.StringLoader.FailResult;
				}
				else
				{
					eventDetails = row["Details"];
				}
				addTabInString(eventDetails, stringBuilder, EVENT_DETAILS_LEN);
				allRowList.Append(stringBuilder.ToString());
				allRowList.Append(NEW_LINE);
			}

			// All lines go into a single ReportLine component.
			AddComponent(new ReportLine(allRowList.ToString(), string.Empty, false, Services));
			} catch(Exception){ /* INDTENTIONAL -- Exception may occur if LoggerInformation Not Present 
		   														so suppress the exception, let others be logged */}
		}

		
		/// <summary>
		/// Appends p and then pads it with spaces up to maxLength. For example, "ID" at width 5
		/// becomes "ID" plus three spaces. A null or empty p becomes maxLength spaces. A value at
		/// or beyond maxLength is appended in full with no padding and no truncation.
		/// </summary>
		private static void addTabInString(string p, StringBuilder stringBuilder, short maxLength)
		{
			if (string.IsNullOrEmpty(p))
			{
				stringBuilder.Append(Convert.ToChar(' '), maxLength);
				return;
			}
			stringBuilder.Append(p);
			int specialCharLength = maxLength - p.Length;
			if (specialCharLength > 0)
			{
				stringBuilder.Append(Convert.ToChar(' '), specialCharLength);
			}
		}
		#endregion
	}
}
