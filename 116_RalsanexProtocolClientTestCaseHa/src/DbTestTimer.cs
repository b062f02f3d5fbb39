/*
 * Holds the test-timer data model as a serializable object: three operation containers (reset
 * statistics, start, stop), running and test status, the delayed start and stop settings, the
 * timer state, a preset list and a range-checked user stop duration. The constructor creates every
 * value. Each value is then exposed twice: as its concrete DbData, DbDataValidList or
 * DbDataValidRange type, and through the explicit IDbTestTimer members typed as interfaces. Both
 * getters return the same field instance, so a change made through one view is seen through the
 * other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Database = Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Marked serializable, so every field type reachable from here must also be serializable by
    /// the runtime serializer for an instance to be serialized.
    /// </summary>
    [Serializable]
    public class DbTestTimer : DbObject, IDbTestTimer
    {
        /// <summary>
        /// The operation fields use a container typed over both OperationState and IOperationState
        /// so that a single object can be returned as DbData&lt;OperationState&gt; from the public
        /// getters and as IDbData&lt;IOperationState&gt; from the interface getters.
        /// </summary>
        private DbDataContainer<Database.OperationState, Database.IOperationState> m_resetStatisticsOperation;
        private DbDataContainer<Database.OperationState, Database.IOperationState> m_startTestOperation;
        private DbDataContainer<Database.OperationState, Database.IOperationState> m_stopTestOperation;
        private DbData<bool> m_runningStatus;
        private DbData<TestStatus> m_testStatus;

        /// <summary>
        /// The delayed start settings are an enable flag, separate long values for the start date
        /// and start time in UTC seconds, and an arm flag; this class stores them side by side and
        /// enforces no relationship between them.
        /// </summary>
        private DbData<bool> m_delayedStartTimeEnable;
        private DbData<long> m_delayedStartDateInUTCSeconds;
        private DbData<long> m_delayedStartTimeInUTCSeconds;
        private DbData<bool> m_delayedStartTimeArmEnable;
        /// <summary>
        /// The delayed stop settings mirror the start settings with their own date and time values,
        /// and add a separate duration enable flag alongside the preset list and the user-defined
        /// duration below.
        /// </summary>
        private DbData<bool> m_delayedStopTimeEnable;
        private DbData<long> m_delayedStopDateInUTCSeconds;
        private DbData<long> m_delayedStopTimeInUTCSeconds;
        private DbData<bool> m_delayedStopDurationEnable;
        private DbData<DelayedTestActivationTimerState> m_timerState;
        /// <summary>
        /// Created with the parameterless constructor; this class adds no list entries or range
        /// bounds of its own.
        /// </summary>
        private DbDataValidList<TestTimerDurationPreset> m_durationPreset;
        private DbDataValidRange<uint> m_userDefinedDelayedStopDurationInSeconds;

        /// <summary>
        /// Every field gets a fresh instance, so no getter returns null and each timer owns its
        /// data objects rather than sharing them with another timer.
        /// </summary>
        public DbTestTimer()
        {
            m_resetStatisticsOperation = new DbDataContainer<Database.OperationState, Database.IOperationState>();
            m_startTestOperation = new DbDataContainer<Database.OperationState, Database.IOperationState>();
            m_stopTestOperation = new DbDataContainer<Database.OperationState, Database.IOperationState>();
            m_runningStatus = new DbData<bool>();
            m_testStatus = new DbData<TestStatus>();
            m_delayedStartTimeEnable = new DbData<bool>();
            m_delayedStartDateInUTCSeconds = new DbData<long>();
            m_delayedStartTimeInUTCSeconds = new DbData<long>();
            m_delayedStartTimeArmEnable = new DbData<bool>();
            m_delayedStopTimeEnable = new DbData<bool>();
            m_delayedStopDateInUTCSeconds = new DbData<long>();
            m_delayedStopTimeInUTCSeconds = new DbData<long>();
            m_delayedStopDurationEnable = new DbData<bool>();
            m_timerState = new DbData<DelayedTestActivationTimerState>();
            m_durationPreset = new DbDataValidList<TestTimerDurationPreset>();
            m_userDefinedDelayedStopDurationInSeconds = new DbDataValidRange<uint>();
        }

        #region IDbTestTimer Members

        /// <summary>
        /// These are the public getters typed as the concrete classes, for code that holds a
        /// DbTestTimer directly and needs the wider concrete API.
        /// </summary>
        public DbData<Database.OperationState> ResetStatisticsOperation
        {
            get { return m_resetStatisticsOperation; }
        }

        public DbData<Database.OperationState> StartTestOperation
        {
            get { return m_startTestOperation; }
        }

        public DbData<Database.OperationState> StopTestOperation
        {
            get { return m_stopTestOperation; }
        }

        public DbData<bool> RunningStatus
        {
            get { return m_runningStatus; }
        }

        public DbData<TestStatus> TestStatus
        {
            get { return m_testStatus; }
        }

        public DbData<bool> DelayedStartTimeEnable
        {
            get { return m_delayedStartTimeEnable; }
        }

        public DbData<long> DelayedStartDateInUTCSeconds
        {
            get { return m_delayedStartDateInUTCSeconds; }
        }

        public DbData<long> DelayedStartTimeInUTCSeconds
        {
            get { return m_delayedStartTimeInUTCSeconds; }
        }

        public DbData<bool> DelayedStartTimeArmEnable
        {
            get { return m_delayedStartTimeArmEnable; }
        }

        public DbData<bool> DelayedStopTimeEnable
        {
            get { return m_delayedStopTimeEnable; }
        }

        public DbData<long> DelayedStopDateInUTCSeconds
        {
            get { return m_delayedStopDateInUTCSeconds; }
        }

        public DbData<long> DelayedStopTimeInUTCSeconds
        {
            get { return m_delayedStopTimeInUTCSeconds; }
        }

        public DbData<bool> DelayedStopDurationEnable
        {
            get { return m_delayedStopDurationEnable; }
        }

        public DbData<DelayedTestActivationTimerState> TimerState
        {
            get { return m_timerState; }
        }

        public DbDataValidList<TestTimerDurationPreset> DurationPreset
        {
            get { return m_durationPreset; }
        }

        public DbDataValidRange<uint> UserDefinedDelayedStopDurationInSeconds
        {
            get { return m_userDefinedDelayedStopDurationInSeconds; }
        }

        #endregion

        #region IDbTestTimer Members

        /// <summary>
        /// These are the explicit interface implementations, reachable only through an IDbTestTimer
        /// reference; each returns the same field as its public counterpart, typed as the read-side
        /// interface.
        /// </summary>
        IDbData<Database.IOperationState> IDbTestTimer.ResetStatisticsOperation
        {
            get { return m_resetStatisticsOperation; }
        }

        IDbData<Database.IOperationState> IDbTestTimer.StartTestOperation
        {
            get { return m_startTestOperation; }
        }

        IDbData<Database.IOperationState> IDbTestTimer.StopTestOperation
        {
            get { return m_stopTestOperation; }
        }

        IDbData<bool> IDbTestTimer.RunningStatus
        {
            get { return m_runningStatus; }
        }

        IDbData<TestStatus> IDbTestTimer.TestStatus
        {
            get { return m_testStatus; }
        }

        IDbData<bool> IDbTestTimer.DelayedStartTimeEnable
        {
            get { return m_delayedStartTimeEnable; }
        }

        IDbData<long> IDbTestTimer.DelayedStartDateInUTCSeconds
        {
            get { return m_delayedStartDateInUTCSeconds; }
        }

        IDbData<long> IDbTestTimer.DelayedStartTimeInUTCSeconds
        {
            get { return m_delayedStartTimeInUTCSeconds; }
        }

        IDbData<bool> IDbTestTimer.DelayedStartTimeArmEnable
        {
            get { return m_delayedStartTimeArmEnable; }
        }

        IDbData<bool> IDbTestTimer.DelayedStopTimeEnable
        {
            get { return m_delayedStopTimeEnable; }
        }

        IDbData<long> IDbTestTimer.DelayedStopDateInUTCSeconds
        {
            get { return m_delayedStopDateInUTCSeconds; }
        }

        IDbData<long> IDbTestTimer.DelayedStopTimeInUTCSeconds
        {
            get { return m_delayedStopTimeInUTCSeconds; }
        }

        IDbData<bool> IDbTestTimer.DelayedStopDurationEnable
        {
            get { return m_delayedStopDurationEnable; }
        }

        IDbData<DelayedTestActivationTimerState> IDbTestTimer.TimerState
        {
            get { return m_timerState; }
        }

        IDbDataValidList<TestTimerDurationPreset> IDbTestTimer.DurationPreset
        {
            get { return m_durationPreset; }
        }

        IDbDataValidRange<uint> IDbTestTimer.UserDefinedDelayedStopDurationInSeconds
        {
            get { return m_userDefinedDelayedStopDurationInSeconds; }
        }

        #endregion
    }
}
