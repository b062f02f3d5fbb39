/*
 * Holds bulk MDIO control settings as three database values: a start address, an end address and a
 * start-of-frame code. The constructor creates each value once. The public getters and the
 * explicit IDbMdioControlBulkConfiguration getters read the same fields, so callers change the
 * contents rather than replace the objects.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbMdioControlBulkConfiguration : DbObject, IDbMdioControlBulkConfiguration
    {
        private DbData<UInt32> m_mdioStartAddress;
        private DbData<UInt32> m_mdioEndAddress;
        private DbData<MdioStartOfFrameCodeEnum> m_startOfFrameCode;

        public DbMdioControlBulkConfiguration()
        {
            m_mdioStartAddress = new DbData<UInt32>();
            m_mdioEndAddress = new DbData<UInt32>();
            m_startOfFrameCode = new DbData<MdioStartOfFrameCodeEnum>();
        }

        public DbData<UInt32> MdioStartAddress
        {
            get
            {
                return this.m_mdioStartAddress;
            }
        }
        public DbData<UInt32> MdioEndAddress
        {
            get
            {
                return this.m_mdioEndAddress;
            }
        }
        public DbData<MdioStartOfFrameCodeEnum> StartOfFrameCode
        {
            get
            {
                return this.m_startOfFrameCode;
            }
        }

        /// <summary>
        /// The explicit interface getters return the same fields typed as IDbData. Code that only
        /// knows the interface therefore reads and writes the same stored values as the public
        /// properties.
        /// </summary>
        IDbData<UInt32> IDbMdioControlBulkConfiguration.MdioStartAddress
        {
            get
            {
                return this.m_mdioStartAddress;
            }
        }

        IDbData<UInt32> IDbMdioControlBulkConfiguration.MdioEndAddress
        {
            get
            {
                return this.m_mdioEndAddress;
            }
        }

        IDbData<MdioStartOfFrameCodeEnum> IDbMdioControlBulkConfiguration.StartOfFrameCode
        {
            get
            {
                return this.m_startOfFrameCode;
            }
        }

    }
}
