using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Database Object for database values defined by interface <see cref="Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IGlobalAlarmErrorStatistic"/>.
    /// </summary>
    [Serializable]
    public class GlobalAlarmErrorStatistic : DbObject, IGlobalAlarmErrorStatistic
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public GlobalAlarmErrorStatistic()
        {
            // All holders are built here and only exposed by getters, so callers change their
            // contents, never the holders themselves.
            m_historyPresent = new DbData<bool>();
            m_conditionType = new DbData<GlobalAlarmErrorConditionType>();
            // The condition type and value are kept as strings, not enums, so one field can carry
            // a value from whichever condition enum or bool the ConditionType names. Read them
            // together with ConditionType.
            m_conditionEnumTypeAsString = new DbData<string>();
            m_conditionEnumValueAsString = new DbData<string>();
            // Position and the three alarm entries use container holders typed by both the
            // concrete class and its interface. This lets the interface view expose them as
            // IPositionContainer or IAlarmContainer while sharing the same instance.
            m_position = new DbDataContainer<PositionContainer, IPositionContainer>();
            m_lossOfClock = new DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer>();
            // LossOfClock, LossOfClockLiveStatus and LogFull are three separate holders, even
            // though they share one container type. Each keeps its own alarm and error history.
            m_lossOfClockLiveStatus = new DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer>();
            m_logFull = new DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer>();
        }

        /// <summary>
        /// form and store the data for an alarm/error if it has occurred. fill it in the common structure
        /// </summary>
        public DbData<bool> HistoryPresent { get { return m_historyPresent; } }

        /// <summary>
        /// Determine the global alarm/error condition type based on the occurred condition.
        /// </summary>
        public DbData<GlobalAlarmErrorConditionType> ConditionType { get { return m_conditionType; } }

        /// <summary>
        /// Indicate in a string – filled with a enum/bool type – if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        public DbData<string> ConditionEnumTypeAsString { get { return m_conditionEnumTypeAsString; } }

        /// <summary>
        /// indicate in a string – filled with a enum/bool value - what was the occurred condition if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        public DbData<string> ConditionEnumValueAsString { get { return m_conditionEnumValueAsString; } }

        /// <summary>
        /// position of UUT at time of error/alarm, if the UUT has position units
        /// </summary>
        public DbData<PositionContainer> Position { get { return m_position; } }

        /// <summary>
        /// Loss of Clock Alarm - has the alarm and/or error history.
        /// </summary>
        public DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer> LossOfClock { get { return m_lossOfClock; } }

        /// <summary>
        /// Loss of Clock Live Status Alarm - has the alarm and/or error history.
        /// </summary>
        public DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer> LossOfClockLiveStatus { get { return m_lossOfClockLiveStatus; } }

        /// <summary>
        /// Log Data - has the alarm and/or error history.
        /// </summary>
        public DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer> LogFull { get { return m_logFull; } }
    	
        #region IGlobalAlarmErrorStatistic
        /// <summary>
        /// form and store the data for an alarm/error if it has occurred. fill it in the common structure
        /// </summary>
        IDbData<bool> IGlobalAlarmErrorStatistic.HistoryPresent { get { return m_historyPresent; } }

        /// <summary>
        /// Determine the global alarm/error condition type based on the occurred condition.
        /// </summary>
        IDbData<GlobalAlarmErrorConditionType> IGlobalAlarmErrorStatistic.ConditionType { get { return m_conditionType; } }

        /// <summary>
        /// Indicate in a string – filled with a enum/bool type – if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        IDbData<string> IGlobalAlarmErrorStatistic.ConditionEnumTypeAsString { get { return m_conditionEnumTypeAsString; } }

        /// <summary>
        /// indicate in a string – filled with a enum/bool value - what was the occurred condition if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        IDbData<string> IGlobalAlarmErrorStatistic.ConditionEnumValueAsString { get { return m_conditionEnumValueAsString; } }

        /// <summary>
        /// position of UUT at time of error/alarm, if the UUT has position units
        /// </summary>
        IDbData<IPositionContainer> IGlobalAlarmErrorStatistic.Position { get { return m_position; } }

        /// <summary>
        /// Loss of Clock Alarm - has the alarm and/or error history.
        /// </summary>
        IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> IGlobalAlarmErrorStatistic.LossOfClock { get { return m_lossOfClock; } }

        /// <summary>
        /// Loss of Clock Live Status Alarm - has the alarm and/or error history.
        /// </summary>
        IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> IGlobalAlarmErrorStatistic.LossOfClockLiveStatus { get { return m_lossOfClockLiveStatus; } }

        /// <summary>
        /// Log Data - has the alarm and/or error history.
        /// </summary>
        IDbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> IGlobalAlarmErrorStatistic.LogFull { get { return m_logFull; } }
    	
        #endregion
    	
        /// <summary>
        /// form and store the data for an alarm/error if it has occurred. fill it in the common structure
        /// </summary>
        private DbData<bool> m_historyPresent;

        /// <summary>
        /// Determine the global alarm/error condition type based on the occurred condition.
        /// </summary>
        private DbData<GlobalAlarmErrorConditionType> m_conditionType;

        /// <summary>
        /// Indicate in a string – filled with a enum/bool type – if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        private DbData<string> m_conditionEnumTypeAsString;

        /// <summary>
        /// indicate in a string – filled with a enum/bool value - what was the occurred condition if the ConditionType is ErrAlarmConditionConstrainedType/ErrAlarmConditionGenericType/ErrAlarmConditionAlarmBitsType.
        /// </summary>
        private DbData<string> m_conditionEnumValueAsString;

        /// <summary>
        /// position of UUT at time of error/alarm, if the UUT has position units
        /// </summary>
        private DbDataContainer<PositionContainer, IPositionContainer> m_position;

        /// <summary>
        /// Loss of Clock Alarm - has the alarm and/or error history.
        /// </summary>
        private DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> m_lossOfClock;

        /// <summary>
        /// Loss of Clock Live Status Alarm - has the alarm and/or error history.
        /// </summary>
        private DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> m_lossOfClockLiveStatus;

        /// <summary>
        /// Log Data - has the alarm and/or error history.
        /// </summary>
        private DbDataContainer<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer, Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IAlarmContainer> m_logFull;
    }
}
