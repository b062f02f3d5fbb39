/*
 * Routes activation of unit presentation groups across the unit hierarchy below one shell. Each
 * unit registers an activation controller under its OrganizationID. The id's parent chain decides
 * whether the unit is the shell, a director, a scenario manager or a scenario, and the controller
 * is stored in the matching dictionary. Activating a group walks the levels top-down, and
 * deactivating walks them bottom-up. A list of active groups lets controllers registered or
 * removed later catch up with the groups already active.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class UnitPresentationActivationManager : IUnitPresentationActivationManager, IUnitPresentationGroupActivator
    {
        /// <summary>
        /// Root of the hierarchy; every level test ends by comparing an ancestor of the id against
        /// this value.
        /// </summary>
        private readonly OrganizationID m_shellOrgId;

        /// <summary>
        /// One dictionary per level, keyed by unit id. Keeping the levels apart is what lets
        /// Activate and Deactivate order their calls by depth.
        /// </summary>
        private readonly IDictionary<OrganizationID, IUnitPresentationActivationController> m_shellActivationControllers
                                        = new Dictionary<OrganizationID, IUnitPresentationActivationController>();

        private readonly IDictionary<OrganizationID, IUnitPresentationActivationController> m_directorActivationControllers
                                        = new Dictionary<OrganizationID, IUnitPresentationActivationController>();

        private readonly IDictionary<OrganizationID, IUnitPresentationActivationController> m_scenarioManagerActivationControllers
                                        = new Dictionary<OrganizationID, IUnitPresentationActivationController>();

        private readonly IDictionary<OrganizationID, IUnitPresentationActivationController> m_scenarioActivationControllers
                                        = new Dictionary<OrganizationID, IUnitPresentationActivationController>();

        /// <summary>
        /// Groups activated and not yet deactivated. List.Contains uses
        /// UnitPresentationGroupID.Equals, so two instances with the same string count as the same
        /// group.
        /// </summary>
        private readonly IList<UnitPresentationGroupID> m_currentlyActiveUPGroups = new List<UnitPresentationGroupID>();

        public UnitPresentationActivationManager(OrganizationID shellOrgId)
        {
            Guard.ThrowIfParamNull(shellOrgId, "shellOrgId");

            m_shellOrgId = shellOrgId;
        }

        #region Implementation of IUnitPresentationGroupActivator

        public void Activate( UnitPresentationGroupID groupToActivate )
        {
            // Activating an already active group is rejected before any controller is touched, so
            // no controller sees the group twice from this method.
            Guard.ThrowIfTrue(m_currentlyActiveUPGroups.Contains(groupToActivate),
                              new ApplicationException("The specified group of UPs is already activated !!!"));

            // The order of activation is important in order to avoid Cross Unit Dependencies
            ActivateGroup( m_shellActivationControllers, groupToActivate );
            ActivateGroup( m_directorActivationControllers, groupToActivate );
            ActivateGroup( m_scenarioManagerActivationControllers, groupToActivate );
            ActivateGroup( m_scenarioActivationControllers, groupToActivate );

            // Recorded only after every level has been activated.
            m_currentlyActiveUPGroups.Add(groupToActivate);
        }

        public void Deactivate( UnitPresentationGroupID groupToDeactivate )
        {
            // Only groups recorded by Activate can be deactivated.
            Guard.ThrowIfFalse(m_currentlyActiveUPGroups.Contains(groupToDeactivate),
                              new ApplicationException("The specified group of UPs is not currently activated !!!"));

            // The order of deactivation is important in order to avoid Cross Unit Dependencies
            DeactivateGroup( m_scenarioActivationControllers, groupToDeactivate );
            DeactivateGroup( m_scenarioManagerActivationControllers, groupToDeactivate );
            DeactivateGroup( m_directorActivationControllers, groupToDeactivate );
            DeactivateGroup( m_shellActivationControllers, groupToDeactivate );

            m_currentlyActiveUPGroups.Remove(groupToDeactivate);
        }

        #endregion

        #region Implementation of IUnitPresentationActivationManager

        public void EnableActivation( OrganizationID unitOrganizationID, IUnitPresentationActivationController activationController )
        {
            // Levels are tested from the top: the shell id first, then ids whose parent,
            // grandparent or great-grandparent is the shell. Registering the same id twice makes
            // Dictionary.Add throw.
            if (IsShell(unitOrganizationID))
            {
                m_shellActivationControllers.Add( unitOrganizationID, activationController );
            }
            else if ( IsDirector( unitOrganizationID ) )
            {
                m_directorActivationControllers.Add( unitOrganizationID, activationController );
            }
            else if ( IsScenarioManager( unitOrganizationID ) )
            {
                m_scenarioManagerActivationControllers.Add( unitOrganizationID, activationController );
            }
            else if ( IsScenario( unitOrganizationID ) )
            {
                m_scenarioActivationControllers.Add( unitOrganizationID, activationController );
            }
            else
            {
                Guard.Throw(new ApplicationException("The specified OrganizationID doesn't refer to a valid Unit in the current hierarchy !!!"));
            }

            // Make sure the newly registered UPActivationController is activated for all previously activated UP Groups
            foreach (var currentlyActiveUPGroup in m_currentlyActiveUPGroups)
            {
                // Replay: a controller registered while groups A and B are active receives
                // ActivateUnitPresentation(A) and then (B), in the order the groups were
                // activated. It then matches the controllers registered earlier.
                activationController.ActivateUnitPresentation( currentlyActiveUPGroup );
            }
        }

        public void DisableActivation( OrganizationID unitOrganizationID )
        {
            // in case the unit has already activated UPs we need to deactivate them first!
            IUnitPresentationActivationController unitPresentationActivationController = null;

            // Each branch checks that the id was registered at its level before removing it.
            // Disabling twice, or disabling an id that was never enabled, is rejected.
            if ( IsShell( unitOrganizationID ) )
            {
                Guard.ThrowIfFalse(m_shellActivationControllers.ContainsKey(unitOrganizationID),
                                   new ApplicationException("Activation was not enabled for the specified OrganizationID !!!"));

                unitPresentationActivationController = m_shellActivationControllers[ unitOrganizationID ];
                m_shellActivationControllers.Remove( unitOrganizationID );
            }
            else if ( IsDirector( unitOrganizationID ) )
            {
                Guard.ThrowIfFalse(m_directorActivationControllers.ContainsKey(unitOrganizationID),
                                   new ApplicationException("Activation was not enabled for the specified OrganizationID !!!"));
                unitPresentationActivationController = m_directorActivationControllers[ unitOrganizationID ];
                m_directorActivationControllers.Remove( unitOrganizationID );
            }
            else if ( IsScenarioManager( unitOrganizationID ) )
            {
                Guard.ThrowIfFalse(m_scenarioManagerActivationControllers.ContainsKey(unitOrganizationID),
                                   new ApplicationException("Activation was not enabled for the specified OrganizationID !!!"));
                unitPresentationActivationController = m_scenarioManagerActivationControllers[ unitOrganizationID ];
                m_scenarioManagerActivationControllers.Remove( unitOrganizationID );
            }
            else if ( IsScenario( unitOrganizationID ) )
            {
                Guard.ThrowIfFalse(m_scenarioActivationControllers.ContainsKey(unitOrganizationID),
                                   new ApplicationException("Activation was not enabled for the specified OrganizationID !!!"));
                unitPresentationActivationController = m_scenarioActivationControllers[ unitOrganizationID ];
                m_scenarioActivationControllers.Remove( unitOrganizationID );
            }
            else
            {
                Guard.Throw(new ApplicationException("The specified OrganizationID doesn't refer to a valid Unit in the current hierarchy !!!"));
            }

            // The removed controller is told to deactivate every still-active group, undoing the
            // replay done in EnableActivation. The group list is unchanged, so those groups stay
            // active for the remaining controllers.
            foreach( var m_currentlyActiveUPGroup in m_currentlyActiveUPGroups )
            {
                unitPresentationActivationController.DeactivateUnitPresentation( m_currentlyActiveUPGroup );
            }
        }
        #endregion

        #region Helper Methods

        private bool IsShell( OrganizationID unitOrganizationID )
        {
            return unitOrganizationID == m_shellOrgId;
        }

        private bool IsDirector( OrganizationID unitOrganizationID )
        {
            // Example: with shell S, an id whose Parent is S is a director; an id with no parent
            // is never one.
            return unitOrganizationID.Parent != null ? IsShell(unitOrganizationID.Parent) : false;
        }

        private bool IsScenarioManager( OrganizationID unitOrganizationID )
        {
            // An id whose parent is a director, e.g. M with M.Parent = D and D.Parent = S.
            return unitOrganizationID.Parent != null ? IsDirector( unitOrganizationID.Parent ) : false ;
        }

        private bool IsScenario( OrganizationID unitOrganizationID )
        {
            // Worked depth: C with C.Parent = M is a scenario. An id X one level deeper fails,
            // since IsScenario(X) reduces to IsShell(D), which is false, so EnableActivation
            // rejects it.
            return unitOrganizationID.Parent != null ? IsScenarioManager( unitOrganizationID.Parent ) : false;
        }

        /// <summary>
        /// Controllers within one level are visited in dictionary enumeration order; only the order
        /// between levels is fixed by the callers.
        /// </summary>
        private static void ActivateGroup(IDictionary<OrganizationID, IUnitPresentationActivationController> controllers, UnitPresentationGroupID groupToActivate)
        {
            foreach (var keyValuePair in controllers)
            {
                keyValuePair.Value.ActivateUnitPresentation(groupToActivate);
            }
        }

        /// <summary>
        /// Same walk as ActivateGroup; callers run it bottom-up, scenarios first.
        /// </summary>
        private static void DeactivateGroup(IDictionary<OrganizationID, IUnitPresentationActivationController> controllers, UnitPresentationGroupID groupToDeactivate)
        {
            foreach (var keyValuePair in controllers)
            {
                keyValuePair.Value.DeactivateUnitPresentation(groupToDeactivate);
            }
        }

        #endregion
    }
}
