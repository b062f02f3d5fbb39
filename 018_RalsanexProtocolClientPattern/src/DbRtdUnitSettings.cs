/*
 * Database object holding a single setting, DelayUnit, a valid list of RtdUnit values. It is
 * reachable through the class and the interface, and both return the same instance.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    [Serializable]
    public class DbRtdUnitSettings : DbObject, IDbRtdUnitSettings
    {
        private DbDataValidList<RtdUnit> m_delayUnit;

        public DbRtdUnitSettings()
        {
            // Created here, so the formatters can fill DelayUnit in place.
            m_delayUnit = new DbDataValidList<RtdUnit>();
        }

        public DbDataValidList<RtdUnit> DelayUnit
        {
            get { return m_delayUnit; }
        }

        IDbDataValidList<RtdUnit> IDbRtdUnitSettings.DelayUnit
        {
            get { return m_delayUnit; }
        }
    }
}
