/*
 * Client unit that owns a set of scenario controllers and turns the parameterless activation
 * lifecycle into activation of one chosen scenario. Initialization and teardown visit every
 * scenario in the database. Activate and Deactivate take a scenario id, park it in a field and
 * call the unit's own IActivable method. The sub-unit hook then reads the id, acts on that one
 * scenario and clears the field.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ScenarioManager : ClientUnit, IScenarioManager
    {
        private readonly IScenarioControllerDatabaseBrowser m_supportedScenarioDatabaseBrowser;
        /// <summary>
        /// Hand-off slots between the public Activate/Deactivate overloads and the sub-unit hooks,
        /// which take no scenario argument.
        /// </summary>
        private OrganizationID m_scenarioToActivate;
        private OrganizationID m_scenarioToDeactivate;

        #region Constructor

        public ScenarioManager(OrganizationID scenarioManagerID, IScenarioManagerModelContainer scenarioManagerModelContainer, IUnitPresentationControllerDatabaseBrowser unitPresentationBrowser, IUnitPresentationActivator unitPresentationActivator, IScenarioControllerDatabaseBrowser scenarioDatabaseBrowser)
            : base(scenarioManagerID, scenarioManagerModelContainer, unitPresentationBrowser, unitPresentationActivator)
        {
            Guard.ThrowIfParamNull(scenarioDatabaseBrowser, "scenarioDatabaseBrowser");

            m_supportedScenarioDatabaseBrowser = scenarioDatabaseBrowser;
        }

        #endregion

        #region Overrides of ClientUnit

        protected override void OnSubUnitInitialize()
        {
            foreach (var supportedScenario in m_supportedScenarioDatabaseBrowser)
            {
                var supportedScenarioController = supportedScenario.Value;

                // Each scenario is initialized before its sub-units. OnSubUnitUninitialize
                // reverses this, doing sub-units first, so teardown mirrors setup.
                supportedScenarioController.Initialize();
                supportedScenarioController.InitializeSubUnits();
            }
        }

        protected override void OnSubUnitUninitialize()
        {
            foreach (var supportedScenario in m_supportedScenarioDatabaseBrowser)
            {
                var supportedScenarioController = supportedScenario.Value;

                supportedScenarioController.UninitializeSubUnits();
                supportedScenarioController.Uninitialize();
            }
        }

        public void Activate(OrganizationID scenarioToActivate)
        {
            // The id is stored before the interface call so it is already in place for
            // OnActivateSubUnit, which reads it.
            m_scenarioToActivate = scenarioToActivate;
            ((IActivable)this).Activate();
        }

        protected override void OnActivateSubUnit(IModelContainer modelContainer)
        {
            // A null id is rejected, whether it was passed in or left by a direct
            // IActivable.Activate call.
            if (m_scenarioToActivate == null)
            {
                Guard.Throw(new ApplicationException("ScenarioManagers must be provided with a Scenario OrgId on Activate!"));
                return;
            }
            m_supportedScenarioDatabaseBrowser[m_scenarioToActivate].Activate();
            // Cleared after use so a later activation cannot act on a stale scenario id.
            m_scenarioToActivate = null;
        }

        public void Deactivate(OrganizationID scenarioToDeactivate)
        {
            m_scenarioToDeactivate = scenarioToDeactivate;
            ((IActivable)this).Deactivate();
        }

        protected override void OnDeactivateSubUnit()
        {
            if (m_scenarioToDeactivate == null)
            {
                Guard.Throw(new ApplicationException("ScenarioManagers must be provided with a Scenario OrgId on Deactivate!"));
                return;
            }

            m_supportedScenarioDatabaseBrowser[m_scenarioToDeactivate].Deactivate();
            m_scenarioToDeactivate = null;
        }

        #endregion

        #region Implementation of IScenarioManagerBrowser

        public IDictionary<OrganizationID, IScenarioBrowser> ScenarioBrowsersCollection
        {
            get
            {
                // A fresh dictionary is built on every read, so callers can change it without
                // touching the scenario database. Each read costs a full copy.
                var scenarioDir = new Dictionary<OrganizationID, IScenarioBrowser>();
                foreach (var scenarioPair in m_supportedScenarioDatabaseBrowser)
                {
                    scenarioDir.Add(scenarioPair.Key, scenarioPair.Value);
                }
                return scenarioDir;
            }
        }

        #endregion
    }
}
