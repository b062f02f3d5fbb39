/*
 * Keeps a client-side sorted table of logger entries, keyed by identifier and display name, and
 * publishes a client-chosen index window of it to a range controller. OnApplicationConnectModels
 * subscribes handlers for the settings, the full logger and the logger deltas. The full-logger
 * handler keeps that snapshot once and drops its own subscription. OnAllModelsDeliveredOnce builds
 * the table with the comparer for the current sorting mode, fills it from the snapshot and marks
 * the controller initialized. Only after that are deltas applied, and Range calls are accepted
 * only after it as well. Entries that change inside the min..max window set a dirty flag, which
 * makes ApplyDelta republish the window. Settings changes either shift every stored time by the
 * test start time or re-sort the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Represents the overall database logger model
    /// </summary>
    internal sealed class DbLoggerCtrl :
        DbModelObjectController<IDbLoggerCtrlDependenciesProvider, IDbLogger, DbLogger>, IDbLoggerCtrl
    {
        /// <summary>
        /// Produces the display names of alarm, counter and rate-threshold entries, and each name
        /// also becomes part of the entry's LoggerKey.
        /// </summary>
        private IDbApplicationGlobalizationProcessor m_dbApplicationGlobalizationProcessor;

        /// <summary>
        /// Full logger snapshot. It is null until OnDbTestLoggerHandler receives it and again after
        /// SetDefaultValues, and a second delivery while it is set throws.
        /// </summary>
        private ITestLogger m_initialLogger;
        private IDbLoggerRangeCtrl m_dbLoggerRangeCtrl;
        private IDbLoggerStatisticCtrl m_dbLoggerStatisticCtrl;

        /// <summary>
        /// Lets OnDbTestLoggerHandler remove the full-logger subscription after the first delivery.
        /// </summary>
        private IModelID m_dbTestLoggerID;

        /// <summary>
        /// Chooses the comparer of LoggerItems: Event sorts by name, any other mode sorts by ID.
        /// </summary>
        private SortingMode m_currentSortingMode;
        /// <summary>
        /// In Relative mode every stored Time has m_startTime subtracted from it.
        /// </summary>
        private TimeMode m_currentTimeMode;

        /// <summary>
        /// The window is an inclusive index range into LoggerItems. A value of -1 means no window,
        /// and SendRangeNotification then publishes an empty list.
        /// </summary>
        private int m_minRange;
        private int m_maxRange;
        /// <summary>
        /// Set when an added or replaced entry lands inside the window. ApplyDelta republishes and
        /// SendRangeNotification resets it.
        /// </summary>
        bool m_isRangeDirty;

        /// <summary>
        /// Time of the most recent TestStarted entry, used as the zero point for Relative mode.
        /// </summary>
        private int m_startTime;

        /// <summary>
        /// False until the snapshot has been loaded. It gates Range, delta handling and dirty
        /// marking.
        /// </summary>
        private bool m_isInitialized;

        private readonly ValueTranslatorLogEventContainer m_valueTranslatorLogEventContainer;

        /// <param name="modelDistributionManager">The client Model Distribution Manager</param>
        /// <param name="modelID">The model ID</param>
        /// <param name="binaryFormatter">The binary formatter</param>
        /// <param name="persistencyDescription">The persistency descriptor</param>
        /// <param name="clientDbManager">The client Model Distribution Manager.</param>
        public DbLoggerCtrl(
            IModelDistributionManagerFactory modelDistributionManager,
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<DbLogger> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
            : base(
                modelDistributionManager,
                modelID,
                binaryFormatter,
                persistencyDescription,
                clientDbManager)
        {
            m_valueTranslatorLogEventContainer = new ValueTranslatorLogEventContainer();
        }

        /// <summary>
        /// Specify the range of Logger data to be collected in the model
        /// </summary>
        /// <param name="min">Minimum index</param>
        /// <param name="max">Maximum index</param>
        public void Range(int min, int max)
        {
            // A window reaching past the last entry is ignored without error. With 10 items,
            // Range(0, 9) is accepted and Range(0, 10) does nothing.
            if (max < LoggerItems.Count)
            {
                // Asking for the same window again sends no notification.
                if (m_minRange != min || m_maxRange != max)
                {
                    Guard.ThrowIfTrue(
                        min > max,
                        new ApplicationException(
                            "minimum value: " + min + " is greater then the maximum value: " + max + "."));

                    Guard.ThrowIfFalse(
                        m_isInitialized,
                        new ApplicationException(
                            "The model isnt yet initialized. Must wait untill it's synchronized with the instrument models."));

                    m_minRange = min;
                    m_maxRange = max;

                    SendRangeNotification();
                }
            }
        }

        /// <summary>
        /// Hook verifying validity of connecting a specific model and executing all necessary checks
        /// </summary>
        /// <param name="modelProvider">The model ID container</param>
        protected override void OnApplicationConnectModels(IDbLoggerCtrlDependenciesProvider modelProvider)
        {
            m_dbLoggerRangeCtrl = modelProvider.LoggerRangeOperation;
            m_dbLoggerStatisticCtrl = modelProvider.LoggerStatisticOperation;
            m_dbTestLoggerID = modelProvider.TestLoggerID;

            m_dbApplicationGlobalizationProcessor = modelProvider.ApplicationGlobalizationProcessor;

            // All three subscriptions deliver instantly. The TestLoggerID one is removed again by
            // OnDbTestLoggerHandler.
            ModelDistributionOrder.Add(Distribution
                .Of(modelProvider.LoggerSettingsID)
                .To(OnDbLoggerSettingsHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution
                .Of(modelProvider.TestLoggerDeltaID)
                .To(OnDbTestLoggerDeltaHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution
                .Of(modelProvider.TestLoggerID)
                .To(OnDbTestLoggerHandler)
                .At(DeliveryRate.Instant));
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Returns to the uninitialized state with m_initialLogger null, so after a reconnect
            // the full logger can be received again without the guard in OnDbTestLoggerHandler
            // throwing.
            SetDefaultValues();

            m_dbLoggerStatisticCtrl.IsInitialized = false;
            m_dbLoggerStatisticCtrl.TotalCount = 0;

            m_dbLoggerRangeCtrl.Clear();
        }

        protected override void OnAllModelsDeliveredOnce()
        {
            // Uses the sorting mode the settings handler last stored and replaces the model's list
            // with a new empty one.
            LoggerItems = (m_currentSortingMode == SortingMode.Event)
                              ? new SortedList<LoggerKey, LogEventContainer>(new LogEventNameComparer())
                              : new SortedList<LoggerKey, LogEventContainer>(new LogEventIDComparer());

            foreach (var logEventContainer in m_initialLogger.LogEvents.Values)
            {
                // Snapshot entries go through the same naming and time adjustment as delta
                // entries. m_isInitialized is still false here, so no dirty marking happens.
                AddOrUpdateEntry(logEventContainer as LogEventContainer);
            }

            m_dbLoggerStatisticCtrl.TotalCount = m_initialLogger.LogEvents.Count;

            // From here on deltas are applied; any delta that arrived earlier was dropped.
            m_isInitialized = true;
            m_dbLoggerStatisticCtrl.IsInitialized = true;
        }

        protected override void InitializeModelToDefault()
        {
            Model.State = ObjectState.Readonly;
            SetDefaultValues();
        }

        private void OnDbLoggerSettingsHandler(IModelID modelID, IDbObject dbObject)
        {
            var loggerSettings = dbObject as IDbLoggerSettings;

            var newTimeMode = loggerSettings.TimeMode.Value;
            var newSortingMode = loggerSettings.SortingMode.Value;

            bool sortingModeChanged = newSortingMode != m_currentSortingMode;

            // Before initialization there are no entries to shift or re-sort, so the modes are
            // adopted as they are and an empty range is published with them.
            if (!m_isInitialized)
            {
                m_currentTimeMode = loggerSettings.TimeMode.Value;
                m_currentSortingMode = loggerSettings.SortingMode.Value;

                m_dbLoggerRangeCtrl.SetRange(
                    m_currentSortingMode, 
                    m_currentTimeMode, new List<LogEventContainer>());

            }
            else
            {
                // Existing entries are shifted to the new time mode.
                if (newTimeMode != m_currentTimeMode)
                {
                    ApplyTimeMode(newTimeMode);

                    // When sorting also changes, SendRangeNotification below passes the time mode
                    // through SetRange, so the separate TimeMode update is skipped.
                    if (!sortingModeChanged)
                    {
                    	m_dbLoggerRangeCtrl.TimeMode = m_currentTimeMode;
                    }
                }

                if (sortingModeChanged)
                {
                    // Re-sorting changes the index of every entry, so the window is republished
                    // with the new order.
                    ApplySortingMode(newSortingMode);
                    SendRangeNotification();
                }
            }
        }

        private void OnDbTestLoggerDeltaHandler(IModelID modelID, IDbObject dbObject)
        {
            if (m_isInitialized)
            {
                var snapDelta = dbObject as ITestLoggerDelta;

                ApplyDelta(snapDelta);

                // The statistic follows the table size after each delta.
                m_dbLoggerStatisticCtrl.TotalCount = LoggerItems.Count;
            }
        }

        private void OnDbTestLoggerHandler(IModelID modelID, IDbObject dbObject)
        {
            Guard.ThrowIfTrue(m_initialLogger != null, new ApplicationException(
                "Should receive the full logger (all entries) only once."));

            m_initialLogger = (ITestLogger)dbObject;

            // From now on only settings and deltas keep arriving.
            ModelDistributionOrder.Remove(m_dbTestLoggerID);
            ModelDistributionOrder.ApplyOrderModifications();
        }

        /// <summary>
        /// Backed by the model itself, so assigning a new list replaces the model's item list.
        /// </summary>
        private SortedList<LoggerKey, LogEventContainer> LoggerItems
        {
            get { return Model.Items; }
            set { Model.Items = value; }
        }

        private void SetDefaultValues()
        {
            m_isInitialized = false;
            m_initialLogger = null;

            m_minRange = -1;
            m_maxRange = -1;
        }

        private void ApplyDelta(ITestLoggerDelta delta)
        {
            // Records are applied in order. A LoggerReset empties the table and the window, and
            // later records of the same delta go into the empty table.
            foreach (var logEventContainer in delta.DeltaLogRecords.Value)
            {
                if (logEventContainer.EventType == LoggerEventType.LoggerReset)
                {
                    Clear();
                }
                else
                {
                    AddOrUpdateEntry(logEventContainer as LogEventContainer);
                }
            }

            // Republishes only when an entry inside the window changed.
            if (m_isRangeDirty)
            {
                SendRangeNotification();
            }
        }

        private void Clear()
        {
            // After a reset the client has to call Range again before any window is published.
            m_minRange = -1;
            m_maxRange = -1;

            LoggerItems.Clear();

            m_dbLoggerStatisticCtrl.TotalCount = 0;
            m_dbLoggerRangeCtrl.Clear();
        }

        private void ApplySortingMode(SortingMode sortingMode)
        {
            // Copies the current entries into a new list ordered by the other comparer.
            LoggerItems = (sortingMode == SortingMode.Event)
                              ? new SortedList<LoggerKey, LogEventContainer>(LoggerItems, new LogEventNameComparer())
                              : new SortedList<LoggerKey, LogEventContainer>(LoggerItems, new LogEventIDComparer());

            m_currentSortingMode = sortingMode;
        }

        private void ApplyTimeMode(TimeMode timeMode)
        {
            // Example: with a start time of 1000, an entry at 1250 becomes 250 in Relative mode,
            // and switching back adds 1000 to get 1250 again.
            if (timeMode == TimeMode.Relative)
            {
                foreach (var logEventContainer in LoggerItems.Values)
                {
                    logEventContainer.Time = logEventContainer.Time - m_startTime;
                }
            }
            else
            {
                foreach (var logEventContainer in LoggerItems.Values)
                {
                    logEventContainer.Time = logEventContainer.Time + m_startTime;
                }
            }

            // m_startTime is read at the moment of switching, so switching back undoes the shift
            // only while no newer TestStarted has changed it.
            m_currentTimeMode = timeMode;
        }

        private void AddOrUpdateEntry(LogEventContainer logEventContainer)
        {
            switch (logEventContainer.EventType)
            {
                case LoggerEventType.TestStarted:
                    // TestStarted uses a fixed localized name and a copy of the event, and
                    // creating that copy also sets m_startTime.
                    AddOrUpdateEntry(LanguageResources.TestStarted,CreateTestStartedLogEventContainer(logEventContainer));
                    break;
                case LoggerEventType.Alarm:
                    var logAlarmEvent = logEventContainer as ILogAlarmEventContainer;
                    
                    // The translated name is written onto the container and used as its key name.
                    string alarmName = m_dbApplicationGlobalizationProcessor.Translate(
                        new AlarmTranslationInformation(logAlarmEvent));

                    ((LogAlarmEventContainer)logAlarmEvent).CSharpEventIdentifier = alarmName;

                    AddOrUpdateEntry(alarmName, (LogEventContainer)logAlarmEvent);
                    break;
                case LoggerEventType.Counter:
                    var logCounterEvent = logEventContainer as ILogCounterEventContainer;
                    
                    string counterName = m_dbApplicationGlobalizationProcessor.Translate(
                        new CounterTranslationInformation(logCounterEvent));

                    ((LogCounterEventContainer)logCounterEvent).CSharpEventIdentifier = counterName;

                    AddOrUpdateEntry(counterName, (LogEventContainer)logCounterEvent);
                    break;
                case LoggerEventType.RateErrorThresholdCrossed:
                    var logRateThresholdEvent = logEventContainer as ILogRateThresholdCrossedEventContainer;

                    var info = new RateThresholdCrossedTranslationInformation(
                        (LogRateThresholdCrossedEventContainer)logRateThresholdEvent);

                    string rateThresholdName = m_dbApplicationGlobalizationProcessor.Translate(info);

                    ((LogRateThresholdCrossedEventContainer)logRateThresholdEvent).CSharpEventIdentifier = rateThresholdName;

                    AddOrUpdateEntry(rateThresholdName, (LogRateThresholdCrossedEventContainer)logRateThresholdEvent);
                    break;
                default:
                    // Other event types take their name from the value translator.
                    AddOrUpdateEntry(
                        m_valueTranslatorLogEventContainer.ValueToString(logEventContainer),
                        logEventContainer);
                    break;
            }
        }

        private LogEventContainer CreateTestStartedLogEventContainer(ILogEventContainer logEventContainer)
        {
            // Initialize the source time to be 0 for any LogEventContainer
            m_startTime = logEventContainer.Time;

            // Time and StartTime both start as the source time. Only Time is shifted afterwards in
            // Relative mode.
            var temp = new LogTestStartedEventContainer
            {
                Identifier = logEventContainer.Identifier,
                Time = logEventContainer.Time,
                StartTime = logEventContainer.Time,
                IsUpdateEvent = logEventContainer.IsUpdateEvent,
                EventType = logEventContainer.EventType,
            };
            return temp;
        }

        private void AddOrUpdateEntry(string eventName, LogEventContainer logEventContainer)
        {
            // Incoming times are taken as absolute. In Relative mode with m_startTime 1000, an
            // event at 1250 is stored as 250, and a TestStarted at 1000 is stored as 0.
            if (m_currentTimeMode == TimeMode.Relative)
            {
                logEventContainer.Time -= m_startTime;
            }

            var key = new LoggerKey(logEventContainer.Identifier, eventName);

            // An existing key is overwritten, so an update replaces its entry rather than adding
            // another.
            LoggerItems[key] = logEventContainer;

            // Runs after insertion so that the index reflects the entry's new position.
            MarkRangeAsDirtyForKeyInRange(key);
        }

        private void MarkRangeAsDirtyForKeyInRange(LoggerKey key)
        {
            if (m_isInitialized)
            {
                int index = LoggerItems.IndexOfKey(key);

                // With the window at -1..-1 no index matches, so nothing becomes dirty until Range
                // is called.
                if (index >= m_minRange && index <= m_maxRange)
                {
                    m_isRangeDirty = true;
                }
            }
        }

        private void SendRangeNotification()
        {
            var range = new List<LogEventContainer>();

            // Copies entries min through max in the current sort order. A min of -1 or an empty
            // table yields an empty list.
            if (LoggerItems.Count > 0 && m_minRange >= 0)
            {
                for (int i = m_minRange; i <= m_maxRange; i++)
                {
                    range.Add(LoggerItems.ElementAt(i).Value);
                }
            }

            // Publishes even an empty list, together with the current modes.
            m_dbLoggerRangeCtrl.SetRange(m_currentSortingMode, m_currentTimeMode, range);
            m_isRangeDirty = false;
        }
    }
}
