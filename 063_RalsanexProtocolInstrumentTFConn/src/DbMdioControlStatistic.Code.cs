/*
 * Adds one unsigned 32-bit MDIO data value to the base statistic fields, where the bulk statistic
 * keeps a list of 16-bit words. The public getter and the IDbMdioControlStatistic getter both read
 * the field created in the constructor.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbMdioControlStatistic : DbBaseStatistic, IDbMdioControlStatistic
    {
        private DbData<UInt32> m_mdioData;

        public DbMdioControlStatistic()
        {
            m_mdioData = new DbData<UInt32>();
        }

        public DbData<UInt32> MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }

        IDbData<UInt32> IDbMdioControlStatistic.MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }

    }
}
