/*
 * Database object that persists a single value, the organization ID of an exclusive director,
 * inside a DbData container created in the constructor. The public property and the interface's
 * IDbData property return that same instance, so a change made through either one is seen through
 * both.
 */
namespace Ralsanex.Protocol.Application.Core {
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.Diagnostics;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    [Serializable]
    public class DbDirectorTestExclusivityMonitor : DbObject, IDbDirectorTestExclusivityMonitor {
        #region Fields
        private DbData<OrganizationID> m_exclusiveDirector;
        #endregion

        #region Constructors
        public DbDirectorTestExclusivityMonitor ( ) 
            : base() {
            // Starts empty; DbDirectorTestExclusivityMonitorBinaryFormatter fills this container
            // in place when deserializing rather than replacing it, so the field never changes
            // identity.
            m_exclusiveDirector = new DbData<OrganizationID>();
        }
        #endregion

        #region Properties
        public DbData<OrganizationID> ExclusiveDirector {
            get {
                return m_exclusiveDirector;
            }
        }

        /// <summary>
        /// The explicit interface member returns the same field, narrowed to IDbData, for callers
        /// that only hold the interface.
        /// </summary>
        IDbData<OrganizationID> IDbDirectorTestExclusivityMonitor.ExclusiveDirector {
            get {
                return m_exclusiveDirector;
            }
        }
        #endregion

    } // CLASS - DbDirectorTestExclusivityMonitor
} // namespace Ralsanex.Protocol.Application.Core
