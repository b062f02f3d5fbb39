/*
 * Holds a serializable record of which unit started a test, its unit type and whether it is
 * running, each as a DbData created empty in the constructor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{   
     [Serializable]
    public class DbRunningTestMonitor : DbObject, IDbRunningTestMonitor
    {
        private readonly DbData<OrganizationID> m_startedUnitID;
        private readonly DbData<bool> m_isRunning;
        private readonly DbData<UnitType> m_startedUnitType;

        public DbRunningTestMonitor()
        {
            m_startedUnitID = new DbData<OrganizationID>();
            m_isRunning = new DbData<bool>();
            m_startedUnitType = new DbData<UnitType>();
        }

        public DbData<OrganizationID> StartedUnitID
        {
            get { return m_startedUnitID; }

        }

        public DbData<bool> IsRunning
        {
            get { return m_isRunning; }

        }

        public DbData<UnitType> StartedUnitType
        {
            get { return m_startedUnitType; }

        }

        #region IDbRunningTestMonitor Members

        /// <summary>
        /// Explicit interface members return the same fields as the public properties, typed as
        /// IDbData, so both views share one instance per value.
        /// </summary>
        IDbData<OrganizationID> IDbRunningTestMonitor.StartedUnitID
        {
            get { return m_startedUnitID; }
        }

        IDbData<bool> IDbRunningTestMonitor.IsRunning
        {
            get { return m_isRunning; }
        }

        IDbData<UnitType> IDbRunningTestMonitor.StartedUnitType
        {
            get { return m_startedUnitType; }
        }

        #endregion
    }
}
