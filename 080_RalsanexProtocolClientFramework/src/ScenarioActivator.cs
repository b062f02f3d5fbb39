/*
 * Switches the active scenario between scenarios owned by managers in a database and a fallback
 * default scenario manager. Each scenario id is resolved to its manager through
 * OrganizationID.Parent. Enabling and disabling follow the pattern of storing a model, handing
 * this object to it, and requiring that something be active afterward. Registered listeners
 * receive begin and end callbacks for a change. During a manager-backed activation, the activation
 * type moves to Activating or Reactivating and then back to None, and each change is notified.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using System.Collections.Generic;
    using Types;

    internal sealed class ScenarioActivator : IScenarioActivator
                                            , IScenarioActivatorStatus
                                            , IScenarioActivationController
    {
        #region Construction
            public ScenarioActivator(IScenarioManagerControllerDatabaseBrowser scenarioManagerDatabaseBrowser)
            {
                Guard.ThrowIfParamNull(scenarioManagerDatabaseBrowser, "scenarioManagerDatabaseBrowser");
                m_scenarioManagerDatabaseBrowser = scenarioManagerDatabaseBrowser;
            }

            public IDefaultScenarioManager DefaultScenarioManager
            {
                set
                {
                    // The setter is blocked while enabled because ActivateScenario may activate or
                    // deactivate the default at any time.
                    Guard.ThrowIfTrue(Enabled, new ApplicationException("Cannot change the DefaultScenarioManager once enabled !!!"));
                    m_defaultScenarioManager = value;
                }
            }

            public void Enable(IScenarioActivationModel scenarioActivationModel)
            {
                Guard.ThrowIfParamNull(scenarioActivationModel, "scenarioActivationModel");
                Guard.ThrowIfTrue(Enabled, new ApplicationException("Trying to enable the ScenarioActivator but it is already enabled !"));
                // The default is required because a null id, or an id whose parent has no manager,
                // falls back to it.
                Guard.ThrowIfParamNull(m_defaultScenarioManager, "DefaultScenarioManager");
                m_scenarioActivationModel = scenarioActivationModel;
                // The model is stored before the callback so Enabled is already true when the
                // model calls ActivateScenario.
                m_scenarioActivationModel.EnableActivation(this);

                Guard.ThrowIfFalse(CurrentlyActivatedScenario != null || m_defaultScenarioActivated, new ApplicationException("The call to EnableActivation on the ActivationModel MUST activate a Scenario !!!"));
            }

            public void Disable()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("Trying to disable the ScenarioActivator but it was not enabled !"));
                // The model is stopped before the active scenario is torn down, and the model is
                // cleared last so Enabled stays true until the end.
                m_scenarioActivationModel.DisableActivation();
                DeactivateScenario();
                m_scenarioActivationModel = null;
            }
        #endregion

        #region Implementation of IScenarioActivatorStatus
            public OrganizationID CurrentlyActivatedScenario { get; private set; }

            public ScenarioActivationType CurrentActivationType
            {
                get { return m_activationType; }
                private set
                {
                    // Listeners are notified only on a real change. NotifyActivationStateChanged
                    // throws when disabled, so the type can only change while enabled.
                    if (value != m_activationType)
                    {
                        m_activationType = value;
                        NotifyActivationStateChanged();
                    }
                }
            }

            public void RegisterForNotifications(IScenarioActivatorStatusListener listener)
            {
                // The list allows duplicates, so a listener registered twice is notified twice.
                // List.Remove drops only the first occurrence.
                m_listOfListener.Add(listener);
            }

            public void UnregisterFromNotifications(IScenarioActivatorStatusListener listener)
            {
                m_listOfListener.Remove(listener);
            }
        #endregion

        #region Implementation of IScenarioActivationController
            void IScenarioActivationController.BeginScenarioChange()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The ScenarioActivator must be enabled before calling this method !"));
                // Listeners run in registration order. Registering or unregistering from inside a
                // callback changes the List during enumeration, which makes it throw
                // InvalidOperationException.
                foreach (IScenarioActivatorStatusListener listener in m_listOfListener)
                {
                    listener.OnBeginScenarioChange();
                }
            }

            void IScenarioActivationController.ActivateScenario(OrganizationID scenarioIdToActivate)
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The ScenarioActivator must be enabled before calling this method !"));
                ActivateScenario(scenarioIdToActivate);
            }
            void IScenarioActivationController.EndScenarioChange()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The ScenarioActivator must be enabled before calling this method !"));
                foreach (IScenarioActivatorStatusListener listener in m_listOfListener)
                {
                    listener.OnEndScenarioChange();
                }
            }
        #endregion

        #region Scenario activation/deactivation
            private void ActivateScenario(OrganizationID scenarioIdToActivate)
            {
                // There are two no-op cases: a null id while the default is active, and the id
                // that is already current. Unlike DirectorActivator, the id is used directly and
                // is not stored.
                if ((scenarioIdToActivate == null && m_defaultScenarioActivated) || 
                    (scenarioIdToActivate != null && scenarioIdToActivate == CurrentlyActivatedScenario))
                {
                    return;
                }
                else
                {
                    // Whatever is active is torn down before anything new is activated, so at most
                    // one scenario runs at a time.
                    DeactivateScenario();
                    // An id whose parent has no registered manager falls back to the default. In
                    // that case the activation type and the last activated id are left unchanged.
                    if (scenarioIdToActivate != null && m_scenarioManagerDatabaseBrowser.ContainsScenarioManager(scenarioIdToActivate.Parent))
                    {
                        // Reactivating means this id was also the last one activated through a
                        // manager, even if the default ran in between. For example, A, then
                        // default, then A again gives Reactivating.
                        CurrentActivationType = (scenarioIdToActivate == m_lastActivatedScenarioID)?ScenarioActivationType.Reactivating: ScenarioActivationType.Activating;
                        // The manager is looked up by the scenario id's Parent, so the manager key
                        // is the parent of the scenario key.
                        IScenarioManagerController managerOfTheScenarioToActivate = m_scenarioManagerDatabaseBrowser[scenarioIdToActivate.Parent];
                        managerOfTheScenarioToActivate.Activate(scenarioIdToActivate);
                        // The current id is recorded only after the manager's Activate returns. If
                        // Activate throws, no scenario is current and the type stays at Activating
                        // or Reactivating.
                        CurrentlyActivatedScenario = scenarioIdToActivate;
                        m_lastActivatedScenarioID = scenarioIdToActivate;
                        // Resetting to None raises a second notification, so each manager-backed
                        // activation produces two OnScenarioActivationTypeChanged calls.
                        CurrentActivationType = ScenarioActivationType.None;
                    }
                    else
                    {
                        m_defaultScenarioManager.Activate();
                        m_defaultScenarioActivated = true;
                    }
                }
            }

            private void NotifyActivationStateChanged()
            {
                Guard.ThrowIfFalse(Enabled, new ApplicationException("The ScenarioActivator must be enabled before calling this method !"));
                foreach (IScenarioActivatorStatusListener listener in m_listOfListener)
                {
                    listener.OnScenarioActivationTypeChanged();
                }
            }

            /// <summary>
            /// No Event notifier is needed here, because the notification are done inside the scenario implementation (IScenarioActivatorStatusListener)
            /// </summary>
            private void DeactivateScenario()
            {
                // Both the manager-backed state and the default state are checked, and clearing
                // both leaves nothing active whichever one was set.
                if (CurrentlyActivatedScenario != null)
                {
                    // The manager is looked up again by the current id's Parent, so the manager
                    // must still be in the database when its scenario is deactivated.
                    IScenarioManagerController managerOfTheScenarioToActivate = m_scenarioManagerDatabaseBrowser[CurrentlyActivatedScenario.Parent];
                    managerOfTheScenarioToActivate.Deactivate(CurrentlyActivatedScenario);
                    CurrentlyActivatedScenario = null;
                }
                if (m_defaultScenarioActivated)
                {
                    m_defaultScenarioManager.Deactivate();
                    m_defaultScenarioActivated = false;
                }
            }
        #endregion

        #region Private Data
            private bool Enabled
            {
                get { return m_scenarioActivationModel != null; }
            }

            private readonly IScenarioManagerControllerDatabaseBrowser m_scenarioManagerDatabaseBrowser;
            private IDefaultScenarioManager m_defaultScenarioManager;
            private IScenarioActivationModel m_scenarioActivationModel;
            /// <summary>
            /// Neither default activation nor Disable clears this field, so Reactivating detection
            /// carries across both.
            /// </summary>
            private OrganizationID m_lastActivatedScenarioID;
            private bool m_defaultScenarioActivated;
            private ScenarioActivationType m_activationType;
            private readonly IList<IScenarioActivatorStatusListener> m_listOfListener = new List<IScenarioActivatorStatusListener>();
        #endregion
    }
}
