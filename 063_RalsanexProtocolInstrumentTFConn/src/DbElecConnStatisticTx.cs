/*
 * Holds the transmit-side statistics of an electrical connector: output status, frequency and
 * nominal frequency. Unlike the receive statistics, the frequencies here are plain DbData items of
 * ulong with no valid range. Each field is created in the constructor and returned by both the
 * public properties and the IDbElecConnStatisticTx properties.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnStatisticTx : 
		DbBaseStatistic, IDbElecConnStatisticTx
	{
		#region private data fields
		private DbData<bool> m_outputStatus;
		/// <summary>
		/// This field is kept separate from m_nominalFrequency, so frequency and nominal frequency
		/// are stored and changed as two items.
		/// </summary>
		private DbData<ulong> m_frequency;
		private DbData<ulong> m_nominalFrequency;
		#endregion //private data fields


		#region constructor
		public DbElecConnStatisticTx()
		{
			m_outputStatus = new DbData<bool>();
			m_frequency = new DbData<ulong>();
			m_nominalFrequency = new DbData<ulong>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbData<bool> OutputStatus
		{
			get { return m_outputStatus; }
		}
		public DbData<ulong> Frequency
		{
			get { return m_frequency; }
		}
		public DbData<ulong> NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		#endregion //IDbDataItem as public properties


		#region *Interface Implementations

		#region IDbElecConnStatisticTx
		IDbData<bool> IDbElecConnStatisticTx.OutputStatus
		{
			get { return m_outputStatus; }
		}
		IDbData<ulong> IDbElecConnStatisticTx.Frequency
		{
			get { return m_frequency; }
		}
		IDbData<ulong> IDbElecConnStatisticTx.NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		#endregion //IDbElecConnStatisticTx

		#endregion //*Interface Implementations
	}
}
