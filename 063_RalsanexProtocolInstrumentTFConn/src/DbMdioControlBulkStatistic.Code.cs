/*
 * Adds a list of 16-bit MDIO data words to the base statistic fields. The constructor creates the
 * list holder once, and the public property and the IDbMdioControlStatistic property both read
 * that single field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbMdioControlBulkStatistic : DbBaseStatistic, IDbMdioControlBulkStatistic
    {
        private DbDataList<UInt16> m_mdioData;

        public DbMdioControlBulkStatistic()
        {
            m_mdioData = new DbDataList<UInt16>();
        }

        public DbData<List<UInt16>> MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }

        IDbData<IList<UInt16>> IDbMdioControlBulkStatistic.MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }

    }
}
