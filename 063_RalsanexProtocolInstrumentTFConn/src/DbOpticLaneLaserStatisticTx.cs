/*
 * Holds the transmit-side wavelength and laser power of one optic lane, each a DbData<double>
 * allocated once in the constructor and reached through a public concrete getter and an explicit
 * IDbOpticLaneLaserStatisticTx getter that returns the same field as IDbData<double>.
 */
using System;


using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{

    [Serializable]
    public class DbOpticLaneLaserStatisticTx : DbBaseStatistic, IDbOpticLaneLaserStatisticTx
    {
        private DbData<double> m_waveLength;
        private DbData<double> m_laserPower;

        public DbOpticLaneLaserStatisticTx()
        {
            m_waveLength = new DbData<double>();
            m_laserPower = new DbData<double>();
        }

        public DbData<double> WaveLength { get { return m_waveLength; } }
        IDbData<double> IDbOpticLaneLaserStatisticTx.WaveLength { get { return m_waveLength; } }
        public DbData<double> LaserPower { get { return m_laserPower; } }
        IDbData<double> IDbOpticLaneLaserStatisticTx.LaserPower { get { return m_laserPower; } }
    }
}
