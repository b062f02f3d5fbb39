/*
 * Collects the test configuration as database-backed values. There are four enum selections, each
 * held in a DbDataValidList, and four bool status flags covering coupled mode and the through
 * modes. The constructor creates every member, so the getters never return null. Each member has a
 * concrete getter and an explicit IDbTestConfig getter that hand out the same object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class DbTestConfig : DbObject, IDbTestConfig
    {
        /// <summary>
        /// The four selection fields use DbDataValidList rather than plain DbData. Each selection
        /// can therefore carry its list of allowed values alongside the current one.
        /// </summary>
        private DbDataValidList<TestClockMode> m_clockMode;
        private DbDataValidList<LegacyTopology> m_topology;
        private DbDataValidList<TestPortSelection> m_portSelection;
        private DbDataValidList<LegacyTestMode2> m_testMode2;
        /// <summary>
        /// Four independent bool flags. This class does not check them against one another or
        /// against the selections above.
        /// </summary>
        private DbData<bool> m_coupledStatus;
        private DbData<bool> m_throughModeStatus;
        private DbData<bool> m_intrusiveThroughModeStatus;
        private DbData<bool> m_otnIntrusiveThroughModeStatus;

        /// <summary>
        /// Builds every field up front. Code that reads a property straight after construction gets
        /// an empty holder, never null.
        /// </summary>
        public DbTestConfig()
        {
            this.m_clockMode = new DbDataValidList<TestClockMode>();
            this.m_topology = new DbDataValidList<LegacyTopology>();
            this.m_portSelection = new DbDataValidList<TestPortSelection>();
            this.m_testMode2 = new DbDataValidList<LegacyTestMode2>();
            this.m_coupledStatus = new DbData<bool>();
            this.m_throughModeStatus = new DbData<bool>();
            this.m_intrusiveThroughModeStatus = new DbData<bool>();
            this.m_otnIntrusiveThroughModeStatus = new DbData<bool>();
        }

        public DbDataValidList<TestClockMode> ClockMode
        {
            get { return this.m_clockMode; }
        }

        public DbDataValidList<LegacyTopology> Topology
        {
            get { return this.m_topology; }
        }

        public DbDataValidList<TestPortSelection> PortSelection
        {
            get { return this.m_portSelection; }
        }

        public DbDataValidList<LegacyTestMode2> TestMode2
        {
            get { return this.m_testMode2; }
        }

        public DbData<bool> CoupledStatus
        {
            get { return this.m_coupledStatus; }
        }

        public DbData<bool> ThroughModeStatus
        {
            get { return this.m_throughModeStatus; }
        }

        public DbData<bool> IntrusiveThroughModeStatus
        {
            get { return this.m_intrusiveThroughModeStatus; }
        }

        public DbData<bool> OtnIntrusiveThroughModeStatus
        {
            get { return this.m_otnIntrusiveThroughModeStatus; }
        }

        /// <summary>
        /// Each interface getter here returns the same field as its concrete twin, so there is one
        /// shared state and not two copies.
        /// </summary>
        IDbDataValidList<TestClockMode> IDbTestConfig.ClockMode
        {
            get { return this.m_clockMode; }
        }

        IDbDataValidList<LegacyTopology> IDbTestConfig.Topology
        {
            get { return this.m_topology; }
        }

        IDbDataValidList<TestPortSelection> IDbTestConfig.PortSelection
        {
            get { return this.m_portSelection; }
        }

        IDbDataValidList<LegacyTestMode2> IDbTestConfig.TestMode2
        {
            get { return this.m_testMode2; }
        }

        IDbData<bool> IDbTestConfig.CoupledStatus
        {
            get { return this.m_coupledStatus; }
        }

        IDbData<bool> IDbTestConfig.ThroughModeStatus
        {
            get { return this.m_throughModeStatus; }
        }

        IDbData<bool> IDbTestConfig.IntrusiveThroughModeStatus
        {
            get { return this.m_intrusiveThroughModeStatus; }
        }

        IDbData<bool> IDbTestConfig.OtnIntrusiveThroughModeStatus
        {
            get { return this.m_otnIntrusiveThroughModeStatus; }
        }
    }
}
