namespace Ralsanex.Protocol.Logger.Presentation
{
    using Design.Presentation;

    /// <summary>
    /// This class is used to load the string for logger.
    /// </summary>
    public class LoggerStringLoader : StringLoader, ILoggerStringLoader 
    {
        /// <summary>
        /// Initializes a new instance of the LoggerStringLoader class.
        /// </summary>
        /// <param name="globalizationServices">
        /// The globalization services.
        /// </param>
        public LoggerStringLoader(IGlobalizationServices globalizationServices) : base(globalizationServices)
        {
        }

        /// <summary>
        /// This method is used to convert the string.
        /// </summary>
        /// <param name="alarmsAndErrorsItems">
        /// The alarms and errors items.
        /// </param>
        /// <returns>
        /// Converted alarms and errors string.
        /// </returns>
        public string GetAlarmsAndErrorsItem(string alarmsAndErrorsItems)
        {
            // Field and description codes are looked up as "AlarmsAndErrors.Ethernet." plus the
            // code, so the event names compared elsewhere must be translated through this same
            // table.
            return this.GetString(LanguageAlarmsAndErrors_Ethernet.ID, string.Format("AlarmsAndErrors.Ethernet.{0}", alarmsAndErrorsItems));
        }

        /// <summary>
        /// This method is used to convert the string.
        /// </summary>
        /// <param name="mode">
        /// The sort mode.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetModeItem(string mode)
        {
            // The sort mode key is "Stream.LoggerSortMode." plus the mode name.
            return this.GetString(LanguageStream.ID, string.Format("Stream.LoggerSortMode.{0}", mode));
        }

        /// <summary>
        /// This method is used to convert the string.
        /// </summary>
        /// <param name="timemode">
        /// The timemode.
        /// </param>
        /// <returns>
        /// Converted log string value.
        /// </returns>
        public string GetTimeModeItem(string timemode)
        {
            // The time mode key is "Stream.LoggerTimeMode." plus the mode name.
            return this.GetString(LanguageStream.ID, string.Format("Stream.LoggerTimeMode.{0}", timemode));
        }

        /// <summary>
        /// Gets the sort on string.
        /// </summary>
        /// <value>
        /// The sort on.
        /// </value>
        public string SortBy
        {
            get
            {
                return this.GetString(LanguageStream.ID, "Stream.SortBy");
            }
        }

        /// <summary>
        /// Gets the log mode string.
        /// </summary>
        /// <value>
        /// The log mode.
        /// </value>
        public string TimeMode
        {
            get
            {
                return this.GetString(LanguageStream.ID, "Stream.TimeMode");
            }
        }

        /// <summary>
        /// Gets the log full string.
        /// </summary>
        /// <value>
        /// The log full.
        /// </value>
        public string LogFull
        {
            get
            {
                return this.GetString(LanguageStream.ID, "Stream.LogFull");
            }
        }

        /// <summary>
        /// Gets the event ID string.
        /// </summary>
        /// <value>
        /// The event ID.
        /// </value>
        public string EventID
        {
            get
            {
                return this.GetString(LanguageStream.ID, "Stream.EventID");
            }
        }

        /// <summary>
        /// Gets the time string.
        /// </summary>
        /// <value>
        /// The time.
        /// </value>
        public string Time
        {
            get
            {
                return this.GetString(LanguageStream.ID, "Stream.Time");
            }
        }

        /// <summary>
        /// Gets the event string.
        /// </summary>
        /// <value>
        /// The event.
        /// </value>
        public string Event
        {
            get
            {
                // Uses the same sort mode key that the summary section uses for the Event column
                // name, so the header and the row key match.
                return this.GetString(LanguageStream.ID, "Stream.LoggerSortMode.LoggerSortModeEvent");
            }
        }

        /// <summary>
        /// Gets the strDetails string.
        /// </summary>
        /// <value>
        /// The strDetails.
        /// </value>
        public string Details
        {
            get
            {
                // The summary reads the Details column through this same key.
                return this.GetString(LanguageDesign.ID, "Design.Common.Details");
            }
        }

        /// <summary>
        /// Gets the event name string.
        /// </summary>
        /// <value>
        /// The event name.
        /// </value>
        public string EventName
        {
            get
            {
                // Event name is a separate key from Event, which is read from the sort mode table.
                return this.GetString(LanguageStream.ID, "Stream.Event");
            }
        }

        /// <summary>
        /// Gets the pass result string.
        /// </summary>
        /// <value>
        /// The pass result.
        /// </value>
        public string PassResult
        {
            get
            {
                return this.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Pass");
            }
        }

        /// <summary>
        /// Gets the fail result string.
        /// </summary>
        /// <value>
        /// The fail result.
        /// </value>
        public string FailResult
        {
            get
            {
                return this.GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Fail");
            }
        }
    }
}
