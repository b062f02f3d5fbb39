/*
 * Holds MDIO control settings as five database values: start-of-frame code, port address, device
 * type, MDIO address and data. The constructor creates all five holders. Each public getter and
 * its explicit IDbMdioControlConfiguration twin read the same field, so both views share one
 * stored state.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbMdioControlConfiguration : DbObject, IDbMdioControlConfiguration
    {
        /// <summary>
        /// Start-of-frame code and device type use DbDataValidList, and the port address uses
        /// DbDataValidRange. The MDIO address and data below are plain DbData, so this class keeps
        /// no list or range for them.
        /// </summary>
        private DbDataValidList<MdioStartOfFrameCodeEnum> m_startOfFrameCode;
        private DbDataValidRange<UInt32> m_portAddress;
        private DbDataValidList<MdioDeviceTypeEnum> m_mdioDeviceType;
        /// <summary>
        /// Unlike the bulk configuration, which takes a start and an end address, this holds one
        /// address and one data value, each an unsigned 32-bit number.
        /// </summary>
        private DbData<UInt32> m_mdioAddress;
        private DbData<UInt32> m_mdioData;

        public DbMdioControlConfiguration()
        {
            m_startOfFrameCode = new DbDataValidList<MdioStartOfFrameCodeEnum>();
            m_portAddress = new DbDataValidRange<UInt32>();
            m_mdioDeviceType = new DbDataValidList<MdioDeviceTypeEnum>();
            m_mdioAddress = new DbData<UInt32>();
            m_mdioData = new DbData<UInt32>();
        }

        public DbDataValidList<MdioStartOfFrameCodeEnum> StartOfFrameCode
        {
            get
            {
                return this.m_startOfFrameCode;
            }
        }

        public DbDataValidRange<UInt32> PortAddress
        {
            get
            {
                return this.m_portAddress;
            }
        }
        public DbDataValidList<MdioDeviceTypeEnum> MdioDeviceType
        {
            get
            {
                return this.m_mdioDeviceType;
            }
        }

        public DbData<UInt32> MdioAddress
        {
            get
            {
                return this.m_mdioAddress;
            }
        }

        public DbData<UInt32> MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }


        IDbDataValidList<MdioStartOfFrameCodeEnum> IDbMdioControlConfiguration.StartOfFrameCode
        {
            get
            {
                return this.m_startOfFrameCode;
            }
        }

        IDbDataValidRange<UInt32> IDbMdioControlConfiguration.PortAddress
        {
            get
            {
                return this.m_portAddress;
            }
        }

        IDbDataValidList<MdioDeviceTypeEnum> IDbMdioControlConfiguration.MdioDeviceType
        {
            get
            {
                return this.m_mdioDeviceType;
            }
        }

        IDbData<UInt32> IDbMdioControlConfiguration.MdioAddress
        {
            get
            {
                return this.m_mdioAddress;
            }
        }

        IDbData<UInt32> IDbMdioControlConfiguration.MdioData
        {
            get
            {
                return this.m_mdioData;
            }
        }

    }
}
