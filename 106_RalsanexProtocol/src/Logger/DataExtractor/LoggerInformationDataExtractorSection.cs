/*
 * Fills the test summary with one "details" group per logger record, using the logger page model
 * that the page model provider holds as instance 1. The constructor fetches that model and, only
 * under an English UI culture, calls AddTextLoggerInformation. For each record, that method
 * refreshes the rows, computes the elapsed test time from the Time column, clones a group and
 * writes id, time, event, duration and details nodes through the shared TestSummaryHelper
 * instance.
 */
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Logger.DataExtractor
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Design.Presentation;

    using Logger.Presentation;

    /// <summary>
    /// This class constructs a logger information section in the test summary.
    /// </summary>
    public class LoggerInformationDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// Instance for logger page model.
        /// </summary>
        private readonly LoggerPageModel m_loggerPageModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerInformationDataExtractorSection"/> class.
        /// </summary>
        /// <param name="provider">
        /// Instance for Page Model Provider.
        /// </param>
        /// <param name="servicesProvider">
        /// Instance for Common Services Provider.
        /// </param>
        public LoggerInformationDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            var loggerModelId = new PageModelID(typeof(LoggerPageModel), 1);
            this.m_loggerPageModel = (LoggerPageModel) this.PageModelProvider.GetPageModel(loggerModelId);
            // The parent culture name is preferred so that, for example, both "en-US" and "en-GB"
            // reduce to "en"; a neutral or invariant culture with an empty parent falls back to
            // its own name.
            var culture = string.IsNullOrEmpty(Thread.CurrentThread.CurrentUICulture.Parent.Name) ? Thread.CurrentThread.CurrentUICulture.Name.ToLower() : Thread.CurrentThread.CurrentUICulture.Parent.Name.ToLower();
            if (culture.StartsWith("en"))
            {
                this.AddTextLoggerInformation();
            }

        }

        /// <summary>
        /// Add the text to the dictionary.
        /// </summary>
        public void AddTextLoggerInformation()
        {
            // Any exception ends the loop silently, so the groups already written for earlier
            // records stay in the summary and the "event" group is not removed.
            try
            {
                // Rebuilds EventResults from the logger's recent and updated record lists before
                // they are read.
                this.m_loggerPageModel.GetOlderRecords();
                List<TableRowModelelement> eventResults = this.m_loggerPageModel.EventResults;
                foreach (TableRowModelelement record in eventResults)
                {
                    // The page model writes Time as six space-separated parts; index 4 is the test
                    // start time and index 5 is this record's time, both integers.
                    string[] timeValues = record["Time"].Split(' ');
                    DateTime dt = Utility.ConvertInt32ToDateTime(0);
                    // Converting the difference and subtracting the conversion of 0 turns it into
                    // a span from the same base, so a start of 100 and a record time of 3761 yield
                    // a span built from 3661.
                    DateTime et = Utility.ConvertInt32ToDateTime(Convert.ToInt32(timeValues[5]) - Convert.ToInt32(timeValues[4]));
                    TimeSpan tt = et.Subtract(dt);
                    // Days are unpadded and the rest is two digits, for example "0d 01:01:01".
                    string strTime = string.Format("{0}d {1}:{2}:{3}", tt.Days.ToString("0"), tt.Hours.ToString("00"), tt.Minutes.ToString("00"), tt.Seconds.ToString("00"));

                    // A fresh "details" group is cloned before its nodes are set, so each record
                    // gets its own group.
                    TestSummaryHelper.GetInstance().CloneGroup("details", true);

                    string idNumber = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("id", record["ID"]);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("id", idNumber, false, true);

                    string secondsToString = GetSecondsForDateString(strTime);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("timeSeconds", secondsToString, false, true);

                    string evenValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("event", record[this.Services.Globalization.GetString(LanguageStream.ID, "Stream.LoggerSortMode.LoggerSortModeEvent")]);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("event", evenValue, false, true);

                    // When a record has no duration, the duration node is removed from the new
                    // group instead of being written empty.
                    if (string.IsNullOrEmpty(record[this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Duration")]))
                    {
                        TestSummaryHelper.GetInstance().RemoveNode("logdurationSeconds", true);
                    }
                    else
                    {
                        string durationValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("logdurationSeconds", GetSecondsForDateString(record[this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Duration")]));
                        TestSummaryHelper.GetInstance().SetTestSummaryNode("logdurationSeconds", durationValue, false, true);
                    }

                    string detailsValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("details", record[this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Details")]);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("details", detailsValue, false, true);
                }
                // Runs once, after every record has been written.
                TestSummaryHelper.GetInstance().RemoveGroup("event");
            }
            catch (Exception)
            { }
        }
    }
}
