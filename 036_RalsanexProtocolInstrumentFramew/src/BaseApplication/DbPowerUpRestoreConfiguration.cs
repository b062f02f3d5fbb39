using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Database Object for database values defined by interface <see cref="Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbPowerUpRestoreConfiguration"/>.
    /// </summary>
    [Serializable]
    public class DbPowerUpRestoreConfiguration : DbObject, IDbPowerUpRestoreConfiguration
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DbPowerUpRestoreConfiguration()
        {
            // The holder is created in the constructor and never replaced; the property has no
            // setter, so callers change only its contained value.
            m_isPowerUpInProgress = new DbData<bool>();
        }

        /// <summary>
        /// The indication for the powerup restore is done or not. Asserting FAIL due to knock variable PowerRecoveryEnabledInTest is false is done in main test monitor.
        /// </summary>
        public DbData<bool> IsPowerUpInProgress { get { return m_isPowerUpInProgress; } }
    	
        #region IDbPowerUpRestoreConfiguration
        /// <summary>
        /// The indication for the powerup restore is done or not. Asserting FAIL due to knock variable PowerRecoveryEnabledInTest is false is done in main test monitor.
        /// </summary>
        IDbData<bool> IDbPowerUpRestoreConfiguration.IsPowerUpInProgress { get { return m_isPowerUpInProgress; } }
    	
        #endregion
    	
        /// <summary>
        /// The indication for the powerup restore is done or not. Asserting FAIL due to knock variable PowerRecoveryEnabledInTest is false is done in main test monitor.
        /// </summary>
        private DbData<bool> m_isPowerUpInProgress;
    }
}
