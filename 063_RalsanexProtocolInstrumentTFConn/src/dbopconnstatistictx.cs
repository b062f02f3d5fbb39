/*
 * Holds transmit-side statistics for an optical connector on top of DbBaseStatistic: an output
 * status flag, a laser wavelength, and the measured and nominal frequencies as unsigned 64-bit
 * values. The four values are created in the constructor and exposed both through
 * IDbOpConnStatisticTx as interface types and through public properties as concrete types. Each
 * pair returns the same field.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpConnStatisticTx : DbBaseStatistic, IDbOpConnStatisticTx
	{
		public DbOpConnStatisticTx()
		{
			m_outputStatus = new DbData<bool>();
			// The laser wavelength is the only value here wrapped in DbDataValidList, so interface
			// callers see it as IDbDataValidList<LaserWavelength> rather than a plain IDbData.
			m_laserWavelength = new DbDataValidList<LaserWavelength>();
			m_frequency = new DbData<UInt64>();
			m_nominalFrequency = new DbData<UInt64>();
		}

		#region Interface IDbOpConnStatisticTx Implementation
		IDbData<bool> IDbOpConnStatisticTx.OutputStatus
		{
			get { return m_outputStatus; }
		}

		IDbDataValidList<LaserWavelength> IDbOpConnStatisticTx.LaserWavelength
		{
			get { return m_laserWavelength; }
		}

		IDbData<UInt64> IDbOpConnStatisticTx.Frequency
		{
			get { return m_frequency; }
		}

		IDbData<UInt64> IDbOpConnStatisticTx.NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		#endregion

		#region Public Properties
		public DbData<bool> OutputStatus
		{
			get { return m_outputStatus; }
		}

		public DbDataValidList<LaserWavelength> LaserWavelength
		{
			get { return m_laserWavelength; }
		}

		public DbData<UInt64> Frequency
		{
			get { return m_frequency; }
		}

		public DbData<UInt64> NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		#endregion

		#region Private Data
		private DbData<bool> m_outputStatus;
		private DbDataValidList<LaserWavelength> m_laserWavelength;
		private DbData<UInt64> m_frequency;
		private DbData<UInt64> m_nominalFrequency;
		#endregion
	}
	#pragma warning restore 0618
}
