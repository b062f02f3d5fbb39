namespace Ralsanex.Protocol.Logger.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using Design.Instrument;
    using Design.Presentation;
    using Design.UI;
    using Kernos.Framework.Core;
    using Ralsanex.Protocol.TestCaseHandler.Instrument;
    using Protocol.Instrument.Interop;

    /// <summary>
    /// This is a page model class for Logger.
    /// </summary>
    public class LoggerPageModel : InstrumentPageModel<ILoggerStringLoader, ILoggerInterfaceLoader>
    {
        // The instance number under which the scenario publishers register this page model.
        public enum VoidDataKeys { View = 1 }

        /// <summary>
        /// Represents the maximum records that the model will store from AT-core.
        /// </summary>
        private const int MAX_RECORD_COUNT = 500;

        /// <summary>
        /// The mLogUpdated flag.
        /// </summary>
        private bool m_logUpdated;

        /// <summary>
        /// The mIsAmPmPresent constant.
        /// </summary>
        public bool m_isAmPmPresent;

        /// <summary>
        /// The mRowCount.
        /// </summary>
        private int m_rowCount;

        /// <summary>
        /// The mEventID element.
        /// </summary>
        private readonly Int32ModelElement m_eventID;

        /// <summary>
        /// The mLogFull element.
        /// </summary>
        private readonly ValueModelElement<string> m_logFull;

        /// <summary>
        /// The mEventResultsTable element.
        /// </summary>
        private readonly SortedTableModelElement m_resultsTable;

        /// <summary>
        /// The mEventResults element.
        /// </summary>
        private readonly List<TableRowModelelement> m_rows;

        /// <summary>
        /// The mLogSortType element.
        /// </summary>
        private readonly ValueModelElement<SortType> m_sortType;

        /// <summary>
        /// The mLogTimeType element.
        /// </summary>
        private readonly ValueModelElement<TimeType> m_timeType;

        /// <summary>
        /// The mTestLogger.
        /// </summary>
        private ITestLogger m_testLogger;

        /// <summary>
        /// The mTestStartedTime.
        /// </summary>
        private int m_testStartedTime;

        public IGlobalizationServices Globalization { get; set; }

        public readonly ArrayList m_thresholdCross;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerPageModel"/> class.
        /// </summary>
        /// <param name="exceptionObserver">
        /// The exception observer.
        /// </param>
        /// <param name="pageModelID">
        /// The page model ID.
        /// </param>
        /// <param name="stringLoader">
        /// The string loader.
        /// </param>
        /// <param name="configurationLoader">
        /// The configuration loader.
        /// </param>
        /// <param name="interfaceLoader">
        /// The interface loader.
        /// </param>
        /// <param name="globalizationServices">
        /// The globalization services.
        /// </param>
        public LoggerPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, ILoggerStringLoader stringLoader, IConfigurationLoader<LoggerPageModel, ProtocolInstrument> configurationLoader, ILoggerInterfaceLoader interfaceLoader, IGlobalizationServices globalizationServices)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");

            this.m_resultsTable = new SortedTableModelElement(this.m_cloneAccessKey, 
                new string[] { 
                    "ID", 
                    "Time", 
                    "Event", 
                    "Duration", 
                    "Details",
                    "Field" } );

            this.m_sortType = new ValueModelElement<SortType>(true, this.m_cloneAccessKey);
            this.m_timeType = new ValueModelElement<TimeType>(true, this.m_cloneAccessKey);
            this.m_logFull = new ValueModelElement<string>(true, this.m_cloneAccessKey);
            this.m_eventID = new Int32ModelElement(true, this.m_cloneAccessKey);
            // Capacity matches the record limit; rows are never added past 500.
            this.m_rows = new List<TableRowModelelement>(MAX_RECORD_COUNT);
            this.m_thresholdCross = new ArrayList();


            // Event here is recieved notification
            this.TimerBasedNotification = false;
            this.Globalization = globalizationServices;

            // A null configuration loader is allowed and skips configuration.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the log flag is updated or not.
        /// </summary>
        /// <value>
        /// The is log updated.
        /// </value>
        public bool IsLogUpdated
        {
            get
            {
                return this.m_logUpdated;
            }

            set
            {
                this.m_logUpdated = value;
            }
        }

        /// <summary>
        /// Gets the log tecords count to display
        /// </summary>
        public int LoggerRowCount
        {
            get
            {
                return this.m_rowCount;
            }
        }

        /// <summary>
        /// Gets the sort type unit.
        /// </summary>
        /// <value>
        /// The sort log type element.
        /// </value>
        public IValueModelElement<SortType> SortTypeUnit
        {
            get
            {
                return this.m_sortType;
            }
        }

        /// <summary>
        /// Gets the time type unit.
        /// </summary>
        /// <value>
        /// The time log type element.
        /// </value>
        public IValueModelElement<TimeType> TimeTypeUnit
        {
            get
            {
                return this.m_timeType;
            }
        }

        /// <summary>
        /// Gets the event results element.
        /// </summary>
        /// <value>
        /// The event results element.
        /// </value>
        public ISortedTableModelElement EventResultsTable
        {
            get
            {
                return this.m_resultsTable;
            }
        }

        /// <summary>
        /// Gets the log full.
        /// </summary>
        /// <value>
        /// The log full element.
        /// </value>
        public IValueModelElement<string> LogFull
        {
            get
            {
                return this.m_logFull;
            }
        }

        /// <summary>
        /// Gets the event ID.
        /// </summary>
        /// <value>
        /// The event ID element.
        /// </value>
        public IRangeValueModelElement<string> EventID
        {
            get
            {
                return this.m_eventID;
            }
        }

        /// <summary>
        /// Gets the typed event ID.
        /// </summary>
        /// <value>
        /// The typed event ID element.
        /// </value>
        public IRangeValueModelElement<int> EventIDTyped
        {
            get
            {
                return this.m_eventID;
            }
        }


        /// <summary>
        /// Gets the rows to display.
        /// </summary>
        /// <value>
        /// The rows to display element.
        /// </value>
        public List<TableRowModelelement> EventResults
        {
            get
            {
                return this.m_rows;
            }
        }

        #region IPageModel Members

        /// <summary>
        /// Callback executed when the page model detects a connection to the Instrument.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect();

            // The logger wrapper is registered before its events are subscribed, so the clones
            // read in the handlers come from it.
            this.RegisterWrapperInstance(this.InterfaceLoader.TestLoggerInstance);
            this.m_testLogger = this.InterfaceLoader.TestLoggerInstance;

            // Subscription happens only when the interface loader gave a logger; disconnect checks
            // the same field before unsubscribing.
            if (this.m_testLogger != null)
            {
                ((TestLogger)this.m_testLogger).LogRecordAdded += this.LoggerPageModelLogRecordAdded;
                ((TestLogger)this.m_testLogger).LogRecordUpdated += this.LoggerPageModelLogRecordUpdated;
                ((TestLogger)this.m_testLogger).LogCleared += this.LoggerPageModelLogCleared;
            }
        }

        /// <summary>
        /// Callback executed when the page model detects a disconnection from the Instrument.
        /// </summary>
        protected override void OnDisconnect()
        {
            if (this.m_testLogger != null)
            {
                ((TestLogger)this.m_testLogger).LogRecordAdded -= this.LoggerPageModelLogRecordAdded;
                ((TestLogger)this.m_testLogger).LogRecordUpdated -= this.LoggerPageModelLogRecordUpdated;
                ((TestLogger)this.m_testLogger).LogCleared -= this.LoggerPageModelLogCleared;
            }

         // Handlers are removed before the base disconnect so no record event reaches the model
         // afterwards.
         base.OnDisconnect();
       }

        /// <summary>
        /// Loads the labels of the model elements.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            this.m_sortType.SetLabel(this.StringLoader.SortBy);
            this.m_timeType.SetLabel(this.StringLoader.TimeMode);
            this.m_eventID.SetLabel(this.StringLoader.EventID);
            this.m_logFull.SetLabel(this.StringLoader.LogFull);
        }

        #endregion

        /// <summary>
        /// Loggers the page model log cleared.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LoggerPageModelLogCleared(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loggers the page model log record updated.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LoggerPageModelLogRecordUpdated(object sender, EventArgs e)
        {
            // Read from the clone when there is one, falling back to the live logger.
            ILogRecordList testLogResults = this.GetTestLoggerClone().UpdatedLogRecordList;
            this.GetUpdatedRecords(testLogResults);
            this.m_logUpdated = true;
        }

        /// <summary>
        /// Loggers the page model log record added.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LoggerPageModelLogRecordAdded(object sender, EventArgs e)
        {
            ILogRecordList testLogResults = this.GetTestLoggerClone().RecentLogRecordList;
            this.GetEventResultsTable(testLogResults);
            this.m_logUpdated = true;
        }

        /// <summary>
        /// This method returns the logger clone.
        /// </summary>
        /// <returns>
        /// Test Logger Clone.
        /// </returns>
        private ITestLogger GetTestLoggerClone()
        {
            // Prefers the clone registered for the logger wrapper; with no clone the live logger
            // instance is returned.
            ITestLogger testLogCloneBase = this.GetCloneForWrapper(this.InterfaceLoader.TestLoggerInstance);
            if (testLogCloneBase != null)
            {
                return testLogCloneBase;
            }

            return this.InterfaceLoader.TestLoggerInstance;
        }

        /// <summary>
        /// This method will clear the log from rows and thresholdCross.
        /// </summary>
        private void ClearLog()
        {
            this.m_rows.Clear();
            this.m_rowCount = 0;

            if (this.m_thresholdCross != null)
            {
                this.m_thresholdCross.Clear();
            }
        }

        /// <summary>
        /// This method will update records.
        /// </summary>
        /// <param name="testLogResults">
        /// Instance for test log results.
        /// </param>
        private void GetUpdatedRecords(ILogRecordList testLogResults)
        {
            // Updates rewrite cells of existing rows in place; record identifiers count from 1, so
            // identifier N is row N - 1.
            if (testLogResults.Count > 0)
            {
                var eventName = string.Empty;
                for (int iIterator = 0; iIterator < testLogResults.Count; iIterator++)
                {
                    ILogRecord record = testLogResults[iIterator];

                    // Identifiers above 500 have no row and are skipped; an identifier not yet
                    // added as a row still throws on the index.
                    if (record.Identifier <= MAX_RECORD_COUNT)
                    {
                        int recordIndex = record.Identifier - 1;
                        // Duration rule: remote control has none, service disruption shows only
                        // Pending, other pending alarms show Pending, the rest show the duration.
                        if (record.Type == ELogRecordType.ELogRecordTypeInstant)
                        {
                            this.m_rows[recordIndex]["Duration"] = string.Empty;
                        }
                        else if (this.StringLoader.GetAlarmsAndErrorsItem(record.Field) == this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Sdt"))
                        {
                            if (record.Status == EAlarmState.AlarmStatePresent)
                            {
                                this.m_rows[recordIndex]["Duration"] = this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Pending");
                            }
                            else
                            {
                               this.m_rows[recordIndex]["Duration"] = string.Empty;
                            }
                        }
                        else if (record.Status == EAlarmState.AlarmStatePresent)
                        {
                            this.m_rows[recordIndex]["Duration"] = this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Pending");
                        }
                        else
                        {
                            this.m_rows[recordIndex]["Duration"] = this.ConvertSecondsToString(record.Duration, LoggerPageModel.TimeFormats.HMS);
                        }

                        // Details are overwritten only for detected alarms with text, so an update
                        // with empty details keeps the earlier text.
                        if (record.Details.Length > 0 && record.Status == EAlarmState.AlarmStatePresent)
                        {
                            this.m_rows[recordIndex]["Details"] = record.Details;
                        }

                        // A two-word description is a translated first word followed directly by
                        // the second word untranslated.
                        string[] arrTempAlarms = record.Description.Split(' ');
                        if (arrTempAlarms.Length == 2)
                        {
                            if (record.Description.Length > 0)
                            {
                                eventName = this.StringLoader.GetAlarmsAndErrorsItem(arrTempAlarms[0]) + arrTempAlarms[1];
                            }
                        }
                        else if (record.Type == ELogRecordType.ELogRecordTypeInstant)
                        {
                            eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Field);
                        }
                        else if (record.Description.Length > 0)
                        {
                            eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Description);
                        }

                        // eventName carries over from the previous record when this one yields
                        // none, so a blank update may take the earlier record's event name.
                        if (eventName.Length > 0)
                        {
                            this.m_rows[recordIndex]["Event"] = eventName;
                        }

                        // A record whose field differs from its description is a threshold
                        // crossing, except for start and stop events.
                        if (record.Field != record.Description)
                        {
                            if (eventName != this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StartEvent")
                                && eventName != this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StopEvent"))
                            {
                                if (this.m_thresholdCross.Count > 0)
                                {
                                    for (int iCounter = 0; iCounter < this.m_thresholdCross.Count; iCounter++)
                                    {
                                        // Entries are compared as text; any existing entry for the
                                        // identifier is removed before it is added again, keeping
                                        // one entry per identifier.
                                        if (this.m_thresholdCross[iCounter].ToString() == record.Identifier.ToString())
                                        {
                                            this.m_thresholdCross.Remove(record.Identifier);
                                            break;
                                        }
                                    }
                                }

                                this.m_thresholdCross.Add(record.Identifier);
                            }
                        }

                        // A record whose field equals its description ends the crossing, so its
                        // identifier is dropped from the list.
                        if (this.m_thresholdCross.Count > 0)
                        {
                            for (int iCounter = 0; iCounter < this.m_thresholdCross.Count; iCounter++)
                            {
                                if (this.m_thresholdCross[iCounter].ToString() == record.Identifier.ToString() && record.Field == record.Description)
                                {
                                    this.m_thresholdCross.Remove(record.Identifier);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method will update event results table.
        /// </summary>
        /// <param name="testLogResults">
        /// Instance for test log results.
        /// </param>
        private void GetEventResultsTable(ILogRecordList testLogResults)
        {
            if (testLogResults.Count <= 0)
            {
                return;
            }

            // Only the first record is checked for a start event, which clears the log and sets
            // the time base before any row is built.
            ILogRecord record = testLogResults[0];

            string[] arrTempAlarms = record.Description.Split(' ');
            string eventName;
            if (arrTempAlarms.Length == 2)
            {
                eventName = this.StringLoader.GetAlarmsAndErrorsItem(arrTempAlarms[0]) + arrTempAlarms[1];
            }
            else if (record.Type == ELogRecordType.ELogRecordTypeInstant)
            {
                eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Field);
            }
            else
            {
                eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Description);
            }

            if (eventName == this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StartEvent"))
            {
                this.ClearLog();
                this.m_testStartedTime = ((LogRecord)record).TimeInInt;
            }

            string pattern = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            // Rows stop being added at 500; later records in the list are ignored.
            for (int i = 0; i < testLogResults.Count && this.m_rows.Count < LoggerPageModel.MAX_RECORD_COUNT; i++)
            {
                record = testLogResults[i];
                var temp = new List<string> { Convert.ToString(record.Identifier) };

                var logRecord = (LogRecord)record;
                // Time cell fields: hour divided by 24, local month, local day, local time, test
                // start seconds and record seconds; the summary reads the last two.
                var recordInfo = string.Format("{0} {1} {2} {3} {4} {5}", logRecord.Time.Hour / 24, logRecord.Time.ToLocalTime().Month.ToString("00"), logRecord.Time.ToLocalTime().Day.ToString("00"), logRecord.Time.ToLocalTime().ToString("HH:mm:ss"), this.m_testStartedTime, logRecord.TimeInInt);
                
                if (pattern != null)
                {
                    // A long time pattern starting with lowercase "h" means a 12-hour clock with
                    // an AM/PM marker.
                    this.m_isAmPmPresent = pattern.Substring(0, 1) == "h";
                }

                temp.Add(recordInfo);
                string[] arrTempAlarms1 = record.Description.Split(' ');
                if (arrTempAlarms1.Length == 2)
                {
                    eventName = this.StringLoader.GetAlarmsAndErrorsItem(arrTempAlarms1[0]) + arrTempAlarms1[1];
                }
                else if (record.Type == ELogRecordType.ELogRecordTypeInstant)
                {
                    eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Field);
                }
                else
                {
                    eventName = this.StringLoader.GetAlarmsAndErrorsItem(record.Description);
                }

                temp.Add(eventName);

                string duration;
                if (record.Type == ELogRecordType.ELogRecordTypeInstant)
                {
                    duration = string.Empty;
                }
                else if (this.StringLoader.GetAlarmsAndErrorsItem(record.Field) == this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Sdt"))
                {
                    if (record.Status == EAlarmState.AlarmStatePresent)
                    {
                        duration = this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Pending");
                    }
                    else
                    {
                        duration = string.Empty;
                    }
                }
                else if (record.Status == EAlarmState.AlarmStatePresent)
                {
                    duration = this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Pending");
                }
                else
                {
                    duration = this.ConvertSecondsToString(record.Duration, LoggerPageModel.TimeFormats.HMS);
                }
                
                temp.Add(duration);

                string specificDetails = record.Status == EAlarmState.AlarmStatePresent ? string.Empty : record.Details;
                temp.Add(specificDetails);

                string field = this.StringLoader.GetAlarmsAndErrorsItem(record.Field);
                temp.Add(field);

                // A start event inside the batch also clears earlier rows, so the start row
                // becomes the first row.
                if (eventName == this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StartEvent"))
                {
                    this.m_rows.Clear();
                    if (this.m_thresholdCross != null)
                    {
                        this.m_thresholdCross.Clear();
                    }
                }

                if (record.Field != record.Description 
                    && eventName != this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StartEvent")
                    && eventName != this.StringLoader.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.StopEvent")
                    && this.m_thresholdCross != null)
                {
                    this.m_thresholdCross.Add(record.Identifier);
                }
              
                // Cells follow the column headers order: ID, Time, Event, Duration, Details,
                // Field.
                var xModelelement = new TableRowModelelement(this.m_resultsTable.ColumnHeaders, temp);
                this.m_rows.Add(xModelelement);
             }

            this.m_rowCount = m_rows.Count;
        }
        
        /// <summary>
        /// This method will processes the records which are present in logger buffer.
        /// </summary>
        public void GetOlderRecords()
        {
            int nCount = this.GetTestLoggerClone().Count;
            if (nCount > 0)
            {
                ILogRecordList testLogResults = this.GetTestLoggerClone().RecentLogRecordList;
                ILogRecordList updatedTestResults = this.GetTestLoggerClone().UpdatedLogRecordList;

                this.GetEventResultsTable(testLogResults);
                this.GetUpdatedRecords(updatedTestResults);
            }
            else
            {
                this.ClearLog();
            }

            this.m_logUpdated = true;
        }

        /// <summary>
        /// Converts seconds to string with a given format.
        /// </summary>
        /// <param name="secondsToConvert">
        /// The seconds.
        /// </param>
        /// <param name="timeformat">
        /// The time format.
        /// </param>
        /// <returns>
        /// Custom Format String.
        /// </returns>
        private string ConvertSecondsToString(double secondsToConvert, TimeFormats timeformat)
        {
            // Seconds are rounded to whole seconds before the span is built, e.g. 90061.6 becomes
            // 90062 seconds.
            TimeSpan timetotal = new TimeSpan(Convert.ToInt64(secondsToConvert) * TimeSpan.TicksPerSecond);
            switch (timeformat)
            {
                case TimeFormats.DHMS:
                    return string.Format("{0}d {1:00}:{2:00}:{3:00}", timetotal.Days, timetotal.Hours, timetotal.Minutes, timetotal.Seconds);
                case TimeFormats.HMS:
                    // Up to exactly 24 hours shows hours, minutes and seconds; longer spans drop
                    // seconds, e.g. 90062 seconds gives "1d 01:01".
                    if (timetotal.TotalMinutes <= 24 * 60)
                    {
                        return string.Format("{0:00}:{1:00}:{2:00}", (int)timetotal.TotalHours, timetotal.Minutes, timetotal.Seconds);
                    }
                    else
                    {
                        return string.Format("{0}d {1:00}:{2:00}", timetotal.Days, timetotal.Hours, timetotal.Minutes);
                    }

                case TimeFormats.MS:
                    // The MS format drops hours, so 3725 seconds gives "02:05".
                    return string.Format("{0:00}:{1:00}", timetotal.Minutes, timetotal.Seconds);

                default:
                    return string.Empty;
            }
        }

        #region enums Type

        /// <summary>
        ///  Enum for Sorting Log Mode.
        /// </summary>
        public enum SortType
        {
            /// <summary>
            /// The Logger Type Sorting Id Time.
            /// </summary>
            SortTypeIdTime,

            /// <summary>
            /// The Logger Type Sort Event.
            /// </summary>
            SortTypeEvent
        }

        /// <summary>
        /// Enum for Time Mode.
        /// </summary>
        public enum TimeType
        {
            /// <summary>
            /// The Logger Type Time Relative.
            /// </summary>
            TimeTypeRelative,

            /// <summary>
            /// The Logger Type Time Absolute.
            /// </summary>
            TimeTypeAbsolute
        }

        /// <summary>
        /// The time formats.
        /// </summary>
        public enum TimeFormats
        {
            /// <summary>
            /// In Days, Hours and Minutes and Seconds format.
            /// </summary>
            DHMS,

            /// <summary>
            /// In Hours and Minutes and Seconds format.
            /// </summary>
            HMS,

            /// <summary>
            /// In Minutes and Seconds format.
            /// </summary>
            MS
        }

        #endregion
    }
}
