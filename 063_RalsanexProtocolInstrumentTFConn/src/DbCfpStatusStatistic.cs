/*
 * Reports status for a Cfp connector as six DbData<bool> flags: HiPowerOnStatus,
 * ModuleReadyStatus, ModuleFaultStatus, ModuleAbsentStatus, RxLossOfSignalStatus and
 * GlobalAlarmStatus. Like the lane frequency statistics, it derives from DbBaseStatistic rather
 * than from DbObject as DbCfpControlConfiguration does. Every flag is created in the constructor
 * and held in a private field that this class never reassigns. The public property and the
 * explicit IDbCfpStatusStatistic member for each flag therefore return one shared object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbCfpStatusStatistic : DbBaseStatistic, IDbCfpStatusStatistic
    {
        public DbCfpStatusStatistic()
        {
            // All six containers are allocated here, so no getter returns null.
            m_hiPowerOnStatus = new DbData<bool>();
            m_moduleReadyStatus = new DbData<bool>();
            m_moduleFaultStatus = new DbData<bool>();
            m_moduleAbsentStatus = new DbData<bool>();
            m_rxLossOfSignalStatus = new DbData<bool>();
            m_globalAlarmStatus = new DbData<bool>();
        }

        private DbData<bool> m_hiPowerOnStatus;
        public DbData<bool> HiPowerOnStatus
        {
            get { return m_hiPowerOnStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.HiPowerOnStatus
        {
            get { return m_hiPowerOnStatus; }
        }

        private DbData<bool> m_moduleReadyStatus;
        public DbData<bool> ModuleReadyStatus
        {
            get { return m_moduleReadyStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.ModuleReadyStatus
        {
            get { return m_moduleReadyStatus; }
        }

        private DbData<bool> m_moduleFaultStatus;
        public DbData<bool> ModuleFaultStatus
        {
            get { return m_moduleFaultStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.ModuleFaultStatus
        {
            get { return m_moduleFaultStatus; }
        }

        /// <summary>
        /// Absent, ready and fault are independent containers, and this class does not make them
        /// exclusive, so a reader may see any combination the writer stores.
        /// </summary>
        private DbData<bool> m_moduleAbsentStatus;
        public DbData<bool> ModuleAbsentStatus
        {
            get { return m_moduleAbsentStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.ModuleAbsentStatus
        {
            get { return m_moduleAbsentStatus; }
        }

        private DbData<bool> m_rxLossOfSignalStatus;
        public DbData<bool> RxLossOfSignalStatus
        {
            get { return m_rxLossOfSignalStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.RxLossOfSignalStatus
        {
            get { return m_rxLossOfSignalStatus; }
        }

        /// <summary>
        /// GlobalAlarmStatus is stored like the other flags and is not computed from them here.
        /// </summary>
        private DbData<bool> m_globalAlarmStatus;
        public DbData<bool> GlobalAlarmStatus
        {
            get { return m_globalAlarmStatus; }
        }
        IDbData<bool> IDbCfpStatusStatistic.GlobalAlarmStatus
        {
            get { return m_globalAlarmStatus; }
        }
    }
}
