using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Store module optical information.
    /// </summary>
    [Serializable]
    public class DbOpConnModuleStatistic : DbObject, IDbOpConnModuleStatistic
    {

        /// <summary>
        /// Contains the state of the module connection.
        /// Mandatory for Flash Filters.
        /// </summary>
        private DbData<bool> m_modulePresenceStatus;

        /// <summary>
        /// The presence flag is created here so the statistic always has a value object to read,
        /// even before any status has been reported.
        /// </summary>
        public DbOpConnModuleStatistic()
        {
            m_modulePresenceStatus = new DbData<bool>();
        }

        /// <summary>
        /// Accessor to the ModulePresenceStatus property.
        /// </summary>
        public DbData<bool> ModulePresenceStatus
        {
            get
            {
                return m_modulePresenceStatus;
            }
        }
        
        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnModuleStatistic.ModulePresenceStatus"/>
        /// </summary>
        IDbData<bool> IDbOpConnModuleStatistic.ModulePresenceStatus
        {
            // Returns the same field as the public ModulePresenceStatus property.
            get { return this.m_modulePresenceStatus; }
        }
    }
}
