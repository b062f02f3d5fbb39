/*
 * Holds control settings for a Cfp connector: five DbData<bool> flags (TxAndRxIcResetStatus,
 * TxDisableStatus, ModuleLowPowerModeStatus, ModuleResetStatus and CfpPowerShutdownStatus) and a
 * ConnectorPowerRating drawn from CfpPowerRatingEnum. Each setting has its own container, built in
 * the constructor. The public properties return those objects, and the explicit
 * IDbCfpControlConfiguration members return the same ones typed as interfaces.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbCfpControlConfiguration : DbObject, IDbCfpControlConfiguration
    {
        public DbCfpControlConfiguration()
        {
            m_txAndRxIcResetStatus = new DbData<bool>();
            // Only the rating uses DbDataValidList, like the lane pre-emphasis settings; every
            // other member here is a plain DbData<bool>.
            m_connectorPowerRating = new DbDataValidList<CfpPowerRatingEnum>();
            m_txDisableStatus = new DbData<bool>();
            m_moduleLowPowerModeStatus = new DbData<bool>();
            m_moduleResetStatus = new DbData<bool>();
            m_cfpPowerShutdownStatus = new DbData<bool>();
        }

        /// <summary>
        /// The class only stores these flags. It does not check combinations such as reset and
        /// shutdown both being set, so any rule between them is left to the code that reads them.
        /// </summary>
        private DbData<bool> m_txAndRxIcResetStatus;
        public DbData<bool> TxAndRxIcResetStatus
        {
            get { return m_txAndRxIcResetStatus; }
        }
        IDbData<bool> IDbCfpControlConfiguration.TxAndRxIcResetStatus
        {
            get { return m_txAndRxIcResetStatus; }
        }

        private DbDataValidList<CfpPowerRatingEnum> m_connectorPowerRating;
        public DbDataValidList<CfpPowerRatingEnum> ConnectorPowerRating
        {
            get { return m_connectorPowerRating; }
        }

        IDbDataValidList<CfpPowerRatingEnum> IDbCfpControlConfiguration.ConnectorPowerRating
        {
            get { return m_connectorPowerRating; }
        }

        private DbData<bool> m_txDisableStatus;
        public DbData<bool> TxDisableStatus
        {
            get { return m_txDisableStatus; }
        }
        IDbData<bool> IDbCfpControlConfiguration.TxDisableStatus
        {
            get { return m_txDisableStatus; }
        }

        private DbData<bool> m_moduleLowPowerModeStatus;
        public DbData<bool> ModuleLowPowerModeStatus
        {
            get { return m_moduleLowPowerModeStatus; }
        }
        IDbData<bool> IDbCfpControlConfiguration.ModuleLowPowerModeStatus
        {
            get { return m_moduleLowPowerModeStatus; }
        }

        private DbData<bool> m_moduleResetStatus;
        public DbData<bool> ModuleResetStatus
        {
            get { return m_moduleResetStatus; }
        }
        IDbData<bool> IDbCfpControlConfiguration.ModuleResetStatus
        {
            get { return m_moduleResetStatus; }
        }

        private DbData<bool> m_cfpPowerShutdownStatus;
        public DbData<bool> CfpPowerShutdownStatus
        {
            get { return m_cfpPowerShutdownStatus; }
        }
        IDbData<bool> IDbCfpControlConfiguration.CfpPowerShutdownStatus
        {
            get { return m_cfpPowerShutdownStatus; }
        }
    }
}
