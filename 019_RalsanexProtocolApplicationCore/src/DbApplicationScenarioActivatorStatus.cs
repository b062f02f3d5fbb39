/*
 * Serializable database object that records scenario activation state. It holds which
 * organization's scenario is active, whether a scenario change is in progress and the current
 * activation type. Each value is exposed as concrete DbData publicly and as IDbData through the
 * interface.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    [Serializable()]
    public class DbApplicationScenarioActivatorStatus : DbObject, IDbApplicationScenarioActivatorStatus
    {
        /// <summary>
        /// Each field is created in the constructor and never replaced, so the properties always
        /// return the same non-null DbData instance.
        /// </summary>
        private DbData<OrganizationID> m_currentlyActivatedScenario = null;
        private DbData<bool> m_isScenarioChanging = null;
        private DbData<ScenarioActivationType> m_currentActivationType = null;

        public DbApplicationScenarioActivatorStatus() : base() 
        {
            m_currentlyActivatedScenario = new DbData<OrganizationID>();
            m_isScenarioChanging = new DbData<bool>();
            m_currentActivationType = new DbData<ScenarioActivationType>();
        }

        public DbData<OrganizationID> CurrentlyActivatedScenario
        {
            get { return m_currentlyActivatedScenario; }
        }

        public DbData<bool> IsScenarioChanging
        {
            get { return m_isScenarioChanging; }
        }

        public DbData<ScenarioActivationType> CurrentActivationType
        {
            get { return m_currentActivationType; }
        }

        #region IDbApplicationScenarioActivatorStatus Members

        /// <summary>
        /// The explicit interface members hand out the same instances as the public properties,
        /// typed as IDbData for readers of IDbApplicationScenarioActivatorStatus.
        /// </summary>
        IDbData<OrganizationID> IDbApplicationScenarioActivatorStatus.CurrentlyActivatedScenario
        {
            get { return m_currentlyActivatedScenario; }
        }

        IDbData<bool> IDbApplicationScenarioActivatorStatus.IsScenarioChanging
        {
            get { return m_isScenarioChanging; }
        }

        IDbData<ScenarioActivationType> IDbApplicationScenarioActivatorStatus.CurrentActivationType
        {
            get { return m_currentActivationType; }
        }

        #endregion
    }
}
