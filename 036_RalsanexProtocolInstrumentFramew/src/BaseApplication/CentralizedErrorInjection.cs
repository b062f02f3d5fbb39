/*
 * A database object with one data slot, which holds the object ID of the current error injection.
 * The constructor creates the slot once. Both CurrentInjection properties return that same
 * instance, so a write through either view is seen by the other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class CentralizedErrorInjection : DbObject, ICentralizedErrorInjection
    {
        private DbDataContainer<DbObjectID, IDbObjectID> m_currentInjection;

        public CentralizedErrorInjection()
        {
            m_currentInjection = new DbDataContainer<DbObjectID, IDbObjectID>();
        }

        public DbData<DbObjectID> CurrentInjection
        {
            get { return m_currentInjection; }
        }
        IDbData<IDbObjectID> ICentralizedErrorInjection.CurrentInjection
        {
            get { return m_currentInjection; }
        }
    }
}
