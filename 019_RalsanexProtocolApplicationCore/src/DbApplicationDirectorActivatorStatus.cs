#region

using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Holds the activation status of the application director.
    /// </summary>
    [Serializable]
    public class DbApplicationDirectorActivatorStatus
        : DbObject,
          IDbApplicationDirectorActivatorStatus
    {
        private DbData<OrganizationID> m_currentlyActivatedDirector;
        private DbData<bool>           m_isDirectorChanging;

        /// <summary>
        /// Initializes a new instance of the DbApplicationDirectorActivatorStatus class.
        /// </summary>
        public DbApplicationDirectorActivatorStatus()
        {
            // Both values are created once in the constructor, so the properties never return
            // null.
            m_currentlyActivatedDirector = new DbData<OrganizationID>();
            m_isDirectorChanging = new DbData<bool>();
        }

        /// <summary>
        ///   Gets the currently activated director.
        /// </summary>
        public DbData<OrganizationID> CurrentlyActivatedDirector
        {
            get { return m_currentlyActivatedDirector; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is director changing.
        /// </summary>
        public DbData<bool> IsDirectorChanging
        {
            get { return m_isDirectorChanging; }
        }

        /// <summary>
        ///   Gets the currently activated director.
        /// </summary>
        IDbData<OrganizationID> IDbApplicationDirectorActivatorStatus.CurrentlyActivatedDirector
        {
            // The explicit interface members return the same instances as the public properties,
            // so changes made through either are seen by both.
            get { return m_currentlyActivatedDirector; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is director changing.
        /// </summary>
        IDbData<bool> IDbApplicationDirectorActivatorStatus.IsDirectorChanging
        {
            get { return m_isDirectorChanging; }
        }
    }
}
