/*
 * Collects receive-side statistics for an optic lane controller laser on top of DbBaseStatistic: a
 * dictionary of alarm containers keyed by OpticLaneControllerLaserAlarmType, the lowest and
 * highest laser power as doubles, and an OpticalPowerStatus. Each value is created in the
 * constructor and exposed twice: as an interface type for IDbOpticLaneControllerLaserStatisticRx
 * callers, and as a concrete type through the public properties.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpticLaneControllerLaserStatisticRx : DbBaseStatistic, IDbOpticLaneControllerLaserStatisticRx
	{
		public DbOpticLaneControllerLaserStatisticRx()
		{
			m_alarms = new DictionaryDbDataContainer<OpticLaneControllerLaserAlarmType, AlarmContainer, IAlarmContainer>();
			m_lowestLaserPower = new DbData<double>();
			m_powerStatus = new DbData<OpticalPowerStatus>();
			m_highestLaserPower = new DbData<double>();
		}

		#region Interface IDbOpticLaneControllerLaserStatisticRx
		/// <summary>
		/// Interface callers receive whatever m_alarms.AsReadOnly() returns, not the field itself.
		/// The public Alarms property below returns the field typed as a Dictionary, through which
		/// entries can be added, replaced or removed.
		/// </summary>
		IDictionary<OpticLaneControllerLaserAlarmType, IDbData<IAlarmContainer>>
			IDbOpticLaneControllerLaserStatisticRx.Alarms
		{
			get { return m_alarms.AsReadOnly(); }
		}

		IDbData<double> IDbOpticLaneControllerLaserStatisticRx.LowestLaserPower
		{
			get { return m_lowestLaserPower; }
		}

		IDbData<OpticalPowerStatus> IDbOpticLaneControllerLaserStatisticRx.PowerStatus
		{
			get { return m_powerStatus; }
		}

		IDbData<double> IDbOpticLaneControllerLaserStatisticRx.HighestLaserPower
		{
			get { return m_highestLaserPower; }
		}
		#endregion

		#region Public Properties
		public Dictionary<OpticLaneControllerLaserAlarmType, DbData<AlarmContainer>>
			Alarms
		{
			get { return m_alarms; }
		}

		public DbData<double> LowestLaserPower
		{
			get { return m_lowestLaserPower; }
		}

		public DbData<OpticalPowerStatus> PowerStatus
		{
			get { return m_powerStatus; }
		}

		public DbData<double> HighestLaserPower
		{
			get { return m_highestLaserPower; }
		}
		#endregion

		private DictionaryDbDataContainer<OpticLaneControllerLaserAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
		private DbData<double> m_lowestLaserPower;
		private DbData<OpticalPowerStatus> m_powerStatus;
		private DbData<double> m_highestLaserPower;
	}
	#pragma warning restore 0618
}
