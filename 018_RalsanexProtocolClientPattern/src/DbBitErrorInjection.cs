/*
 * Holds the bit error injection state as two database-backed values: a mode picked from a list of
 * valid GlobalInjectionMode values, and a boolean status. Each field is exposed twice, once as its
 * concrete type and once through the IDbBitErrorInjection interface types. Both return the same
 * instance.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    [Serializable]
    public class DbBitErrorInjection : DbObject, IDbBitErrorInjection
    {
        DbDataValidList<GlobalInjectionMode> m_mode;
        DbData<Boolean> m_injectionStatus;

        public DbBitErrorInjection()
        {
            m_mode = new DbDataValidList<GlobalInjectionMode>();
            m_injectionStatus = new DbData<Boolean>();
        }

        public DbDataValidList<GlobalInjectionMode> Mode
        {
            get { return m_mode; }
        }

        public DbData<Boolean> InjectionStatus
        {
            get { return m_injectionStatus; }
        }

        IDbDataValidList<GlobalInjectionMode> IDbBitErrorInjection.Mode
        {
            get { return m_mode; }
        }

        IDbData<Boolean> IDbBitErrorInjection.InjectionStatus
        {
            get { return m_injectionStatus; }
        }
    }
}
