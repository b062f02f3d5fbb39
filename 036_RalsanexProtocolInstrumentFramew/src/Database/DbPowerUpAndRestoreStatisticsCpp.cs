using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Database Object for database values defined by interface <see cref="Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IDbPowerUpAndRestoreStatisticsCpp"/>.
    /// </summary>
    [Serializable]
    public class DbPowerUpAndRestoreStatisticsCpp : DbObject, IDbPowerUpAndRestoreStatisticsCpp
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DbPowerUpAndRestoreStatisticsCpp()
        {
            // The counter holder is created once here and only exposed by getter, so callers
            // update its value rather than replacing the holder.
            m_powerRecoveryCount = new DbData<uint>();
        }

        /// <summary>
        /// Number of Power Interrupt recovery starts.
        /// </summary>
        public DbData<uint> PowerRecoveryCount { get { return m_powerRecoveryCount; } }
    	
        #region IDbPowerUpAndRestoreStatisticsCpp
        /// <summary>
        /// Number of Power Interrupt recovery starts.
        /// </summary>
        IDbData<uint> IDbPowerUpAndRestoreStatisticsCpp.PowerRecoveryCount { get { return m_powerRecoveryCount; } }
    	
        #endregion
    	
        /// <summary>
        /// Number of Power Interrupt recovery starts.
        /// </summary>
        private DbData<uint> m_powerRecoveryCount;
    }
}
