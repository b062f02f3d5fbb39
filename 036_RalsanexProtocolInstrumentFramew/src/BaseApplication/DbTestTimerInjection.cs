using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Database Object for database values defined by interface <see cref="Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbTestTimerInjection"/>.
    /// </summary>
    [Serializable]
    public class DbTestTimerInjection : DbObject, IDbTestTimerInjection
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DbTestTimerInjection()
        {
            // Every holder is created here and never reassigned, so the properties never return
            // null and both the class and interface views share the same instances.
            m_startTimeStatus = new DbData<bool>();
            m_stopTimeStatus = new DbData<bool>();
            m_durationStatus = new DbData<bool>();
            m_startTimeInUTCSeconds = new DbData<long>();
            m_stopTimeInUTCSeconds = new DbData<long>();
            // The user duration and the predefined duration use range-checked holders, unlike the
            // plain status and time fields. The documented ranges are 1 to 172800 for the user
            // value and 1 to 4 for the predefined one.
            m_userDefinedDurationInSeconds = new DbDataValidRange<uint>();
            m_duration = new DbDataValidRange<TestTimerInjectionPredefinedDuration>();
            m_timerState = new DbData<DelayedTestActivationTimerState>();
        }

        /// <summary>
        /// Indication if the start time is valid or not. Valid = true.
        /// </summary>
        public DbData<bool> StartTimeStatus { get { return m_startTimeStatus; } }

        /// <summary>
        /// Indication if the stop time is valid or not. Valid = true.
        /// </summary>
        public DbData<bool> StopTimeStatus { get { return m_stopTimeStatus; } }

        /// <summary>
        /// Indication if the user defined duration or predefined duration are valid or not.
        /// Only one can be used to count down to an injection.
        /// Valid = true.
        /// </summary>
        public DbData<bool> DurationStatus { get { return m_durationStatus; } }

        /// <summary>
        /// Start time from the last time it set in Format UTC Seconds.
        /// </summary>
        public DbData<long> StartTimeInUTCSeconds { get { return m_startTimeInUTCSeconds; } }

        /// <summary>
        /// Stop time from the last time it set in Format UTC Seconds.
        /// </summary>
        public DbData<long> StopTimeInUTCSeconds { get { return m_stopTimeInUTCSeconds; } }

        /// <summary>
        /// User defined duration. Value range: 1-172800 MMSS
        /// </summary>
        public DbDataValidRange<uint> UserDefinedDurationInSeconds { get { return m_userDefinedDurationInSeconds; } }

        /// <summary>
        /// The delayed test activation duration. Valid range of 1-4.
        /// (1=FifteenMinutes, 2=OneHour, 3=FourHours, 4=Userdefined)
        /// </summary>
        public DbDataValidRange<TestTimerInjectionPredefinedDuration> Duration { get { return m_duration; } }

        /// <summary>
        /// Last set delay test timer state.
        /// Timer state is cached in the CPP and will be applied when receiving CancelInjTest,
        /// InjectTestCountDown or JetPackUploadSessionTestEnd
        /// </summary>
        public DbData<DelayedTestActivationTimerState> TimerState { get { return m_timerState; } }
    	
        #region IDbTestTimerInjection
        /// <summary>
        /// Indication if the start time is valid or not. Valid = true.
        /// </summary>
        IDbData<bool> IDbTestTimerInjection.StartTimeStatus { get { return m_startTimeStatus; } }

        /// <summary>
        /// Indication if the stop time is valid or not. Valid = true.
        /// </summary>
        IDbData<bool> IDbTestTimerInjection.StopTimeStatus { get { return m_stopTimeStatus; } }

        /// <summary>
        /// Indication if the user defined duration or predefined duration are valid or not.
        /// Only one can be used to count down to an injection.
        /// Valid = true.
        /// </summary>
        IDbData<bool> IDbTestTimerInjection.DurationStatus { get { return m_durationStatus; } }

        /// <summary>
        /// Start time from the last time it set in Format UTC Seconds.
        /// </summary>
        IDbData<long> IDbTestTimerInjection.StartTimeInUTCSeconds { get { return m_startTimeInUTCSeconds; } }

        /// <summary>
        /// Stop time from the last time it set in Format UTC Seconds.
        /// </summary>
        IDbData<long> IDbTestTimerInjection.StopTimeInUTCSeconds { get { return m_stopTimeInUTCSeconds; } }

        /// <summary>
        /// User defined duration. Value range: 1-172800 MMSS
        /// </summary>
        IDbDataValidRange<uint> IDbTestTimerInjection.UserDefinedDurationInSeconds { get { return m_userDefinedDurationInSeconds; } }

        /// <summary>
        /// The delayed test activation duration. Valid range of 1-4.
        /// (1=FifteenMinutes, 2=OneHour, 3=FourHours, 4=Userdefined)
        /// </summary>
        IDbDataValidRange<TestTimerInjectionPredefinedDuration> IDbTestTimerInjection.Duration { get { return m_duration; } }

        /// <summary>
        /// Last set delay test timer state.
        /// Timer state is cached in the CPP and will be applied when receiving CancelInjTest,
        /// InjectTestCountDown or JetPackUploadSessionTestEnd
        /// </summary>
        IDbData<DelayedTestActivationTimerState> IDbTestTimerInjection.TimerState { get { return m_timerState; } }
    	
        #endregion
    	
        /// <summary>
        /// Indication if the start time is valid or not. Valid = true.
        /// </summary>
        private DbData<bool> m_startTimeStatus;

        /// <summary>
        /// Indication if the stop time is valid or not. Valid = true.
        /// </summary>
        private DbData<bool> m_stopTimeStatus;

        /// <summary>
        /// Indication if the user defined duration or predefined duration are valid or not.
        /// Only one can be used to count down to an injection.
        /// Valid = true.
        /// </summary>
        private DbData<bool> m_durationStatus;

        /// <summary>
        /// Start time from the last time it set in Format UTC Seconds.
        /// </summary>
        private DbData<long> m_startTimeInUTCSeconds;

        /// <summary>
        /// Stop time from the last time it set in Format UTC Seconds.
        /// </summary>
        private DbData<long> m_stopTimeInUTCSeconds;

        /// <summary>
        /// User defined duration. Value range: 1-172800 MMSS
        /// </summary>
        private DbDataValidRange<uint> m_userDefinedDurationInSeconds;

        /// <summary>
        /// The delayed test activation duration. Valid range of 1-4.
        /// (1=FifteenMinutes, 2=OneHour, 3=FourHours, 4=Userdefined)
        /// </summary>
        private DbDataValidRange<TestTimerInjectionPredefinedDuration> m_duration;

        /// <summary>
        /// Last set delay test timer state.
        /// Timer state is cached in the CPP and will be applied when receiving CancelInjTest,
        /// InjectTestCountDown or JetPackUploadSessionTestEnd
        /// </summary>
        private DbData<DelayedTestActivationTimerState> m_timerState;
    }
}
