/*
 * Groups the global alarm and error values into one database object. These are three alarm
 * containers, a history-present flag, and the details of the condition that was detected. Every
 * field is created in the constructor, so no getter returns null. Each value has a concrete
 * property and an explicit IDbGlobalAlarmErrorStatisticCpp property that return the same field. A
 * write made through one view is therefore visible through the other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	[Serializable]
	public class DbGlobalAlarmErrorStatisticCpp : DbObject, IDbGlobalAlarmErrorStatisticCpp
	{
		/// <summary>
		/// DbDataContainer takes both the concrete AlarmContainer and its interface. That lets the
		/// same field serve as DbData&lt;AlarmContainer&gt; and as IDbData&lt;IAlarmContainer&gt;
		/// without a copy.
		/// </summary>
		private DbDataContainer<AlarmContainer, IAlarmContainer> m_lossOfClock;

		private DbDataContainer<AlarmContainer, IAlarmContainer> m_lossOfClockLiveStatus;

		private DbDataContainer<AlarmContainer, IAlarmContainer> m_logFull;

		/// <summary>
		/// Kept as its own flag, separate from the alarm containers. Nothing in this class derives
		/// it from them.
		/// </summary>
		private DbData<bool> m_historyPresent;

		private DbData<GlobalAlarmErrorConditionType> m_conditionType;

		/// <summary>
		/// The condition is held three ways: as the GlobalAlarmErrorConditionType enum, as a
		/// type-name string, and as an int. This class does nothing to keep the three in step, so
		/// whoever writes one of them must write the others.
		/// </summary>
		private DbData<string> m_conditionEnumTypeAsString;

		private DbData<int> m_conditionEnumValue;

		/// <summary>
		/// A separate string slot for the name of the object where the condition was detected. It
		/// is created empty like the rest.
		/// </summary>
		private DbData<string> m_detectedOnfullObjectName;

		public DbGlobalAlarmErrorStatisticCpp()
		{
			this.m_lossOfClock = new DbDataContainer<AlarmContainer, IAlarmContainer>();

			this.m_lossOfClockLiveStatus = new DbDataContainer<AlarmContainer, IAlarmContainer>();

			this.m_logFull = new DbDataContainer<AlarmContainer, IAlarmContainer>();

			this.m_historyPresent = new DbData<bool>();

			this.m_conditionType = new DbData<GlobalAlarmErrorConditionType>();

			this.m_conditionEnumTypeAsString = new DbData<string>();

			this.m_conditionEnumValue = new DbData<int>();

			this.m_detectedOnfullObjectName = new DbData<string>();
		}

		public DbData<AlarmContainer> LossOfClock
		{
			get { return this.m_lossOfClock; }
		}

		public DbData<AlarmContainer> LossOfClockLiveStatus
		{
			get { return this.m_lossOfClockLiveStatus; }
		}

		public DbData<AlarmContainer> LogFull
		{
			get { return this.m_logFull; }
		}

		public DbData<bool> HistoryPresent
		{
			get { return this.m_historyPresent; }
		}

		public DbData<GlobalAlarmErrorConditionType> ConditionType
		{
			get { return this.m_conditionType; }
		}

		public DbData<string> ConditionEnumTypeAsString
		{
			get { return this.m_conditionEnumTypeAsString; }
		}

		public DbData<int> ConditionEnumValue
		{
			get { return this.m_conditionEnumValue; }
		}

		public DbData<string> DetectedOnfullObjectName
		{
			get { return this.m_detectedOnfullObjectName; }
		}

        /// <summary>
        /// Returns the same container as LossOfClock, viewed through its interface element type.
        /// </summary>
        IDbData<IAlarmContainer> IDbGlobalAlarmErrorStatisticCpp.LossOfClock
        {
            get { return this.m_lossOfClock; }
        }

        IDbData<IAlarmContainer> IDbGlobalAlarmErrorStatisticCpp.LossOfClockLiveStatus
        {
            get { return this.m_lossOfClockLiveStatus; }
        }

        IDbData<IAlarmContainer> IDbGlobalAlarmErrorStatisticCpp.LogFull
        {
            get { return this.m_logFull; }
        }

        IDbData<bool> IDbGlobalAlarmErrorStatisticCpp.HistoryPresent
        {
            get { return this.m_historyPresent; }
        }

        IDbData<GlobalAlarmErrorConditionType> IDbGlobalAlarmErrorStatisticCpp.ConditionType
        {
            get { return this.m_conditionType; }
        }

        IDbData<string> IDbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString
        {
            get { return this.m_conditionEnumTypeAsString; }
        }

        IDbData<int> IDbGlobalAlarmErrorStatisticCpp.ConditionEnumValue
        {
            get { return this.m_conditionEnumValue; }
        }

        IDbData<string> IDbGlobalAlarmErrorStatisticCpp.DetectedOnfullObjectName
        {
            get { return this.m_detectedOnfullObjectName; }
        }
    }
}
