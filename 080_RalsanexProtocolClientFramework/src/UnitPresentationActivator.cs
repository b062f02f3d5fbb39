/*
 * Tracks which unit presentations of one unit are active and switches them on and off by group.
 * Enable and Disable hand control to an activation manager and pass this object as the callback
 * controller. The manager is expected to call ActivateUnitPresentation and
 * DeactivateUnitPresentation during those calls. Each callback maps a group ID to the unit's
 * single presentation in that group, activates or deactivates it, and updates the list of active
 * IDs. Guards require at least one active presentation after enabling and none after disabling.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	/// <summary>
	/// 
	/// </summary>
	internal sealed class UnitPresentationActivator : IUnitPresentationActivator, IUnitPresentationActivatorStatus, IUnitPresentationActivationController
	{
		//
		#region Constructor(s)

		/// <summary>
		/// 
		/// </summary>
		public UnitPresentationActivator (OrganizationID unitOrganizationID, IUnitPresentationDatabase unitPresentationDatabase, IUnitPresentationActivationManager unitPresentationActivationManager)
		{
			Guard.ThrowIfParamNull (unitOrganizationID, "unitOrganizationID");
			Guard.ThrowIfParamNull (unitPresentationDatabase, "unitPresentationDatabase");
			Guard.ThrowIfParamNull (unitPresentationActivationManager, "unitPresentationActivationManager");

			m_unitOrganizationID = unitOrganizationID;
			// The same database object serves both roles: its controller view activates
			// presentations, and its access view is scanned for group membership.
			m_unitPresentationControllerBrowser = unitPresentationDatabase;
			m_unitPresentationAccessBrowser = unitPresentationDatabase;
			m_unitPresentationActivationManager = unitPresentationActivationManager;
		}

		#endregion


		//
		#region IUnitPresentationActivator Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		public void Enable ()
		{
			Guard.ThrowIfTrue (Enabled, new ApplicationException ("Trying to enable the UnitPresentationActivator but it is already enabled !"));

			// Set before EnableActivation because the manager activates presentations through the
			// callbacks, which throw unless Enabled is true.
			Enabled = true;

			m_unitPresentationActivationManager.EnableActivation (m_unitOrganizationID, this);

			// Enable succeeds only if the callbacks made during EnableActivation added at least
			// one ID to the list.
			Guard.ThrowIfFalse (m_currentlyActivatedUnitPresentations.Count > 0, new ApplicationException ("The call to EnableActivation on the ActivationModel MUST activate at least one UnitPresentations !!!"));
		}

		/// <summary>
		/// 
		/// </summary>
		public void Disable ()
		{
			Guard.ThrowIfFalse (Enabled, new ApplicationException ("Trying to disable the UnitPresentationActivator but it was not enabled !"));
			Guard.ThrowIfFalse (m_currentlyActivatedUnitPresentations.Count > 0, new ApplicationException ("Normally, at least one UnitPresentation MUST be activated at all times !!!"));

			// The manager must deactivate every presentation through the callbacks here. Enabled
			// is still true, so those callbacks pass their guard, and it is cleared only after the
			// list is confirmed empty.
			m_unitPresentationActivationManager.DisableActivation (m_unitOrganizationID);

			Guard.ThrowIfTrue (m_currentlyActivatedUnitPresentations.Count > 0, new ApplicationException ("All activated UnitPresentations MUST be deactivated during the DisableActivation call !!!"));

			Enabled = false;
		}

		#endregion


		//
		#region IUnitPresentationActivatorStatus Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		public IList<OrganizationID> CurrentlyActivatedUnitPresentation
		{
			// Returns the internal list itself, not a copy, so readers see activations and
			// deactivations as they happen.
			get { return m_currentlyActivatedUnitPresentations; }
		}

		#endregion


		//
		#region IUnitPresentationActivationController Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		void IUnitPresentationActivationController.ActivateUnitPresentation (UnitPresentationGroupID unitPresentationGroupToActivate)
		{
			Guard.ThrowIfFalse (Enabled, new ApplicationException ("The UnitPresentationActivator must be enabled before calling this method !"));

			OrganizationID unitPresentationOrganizationID = FindUnitPresentationOrganizationID (unitPresentationGroupToActivate);

			// A group with no matching presentation for this unit is ignored without error.
			if (unitPresentationOrganizationID != null)
			{
				Guard.ThrowIfTrue (m_currentlyActivatedUnitPresentations.Contains (unitPresentationOrganizationID), new ApplicationException ("The corresponding UnitPresentation is already activated !!!"));

				// The ID is recorded before the presentation's Activate runs.
				m_currentlyActivatedUnitPresentations.Add (unitPresentationOrganizationID);

				m_unitPresentationControllerBrowser[unitPresentationOrganizationID].Activate ();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		void IUnitPresentationActivationController.DeactivateUnitPresentation (UnitPresentationGroupID unitPresentationGroupToDeactivate)
		{
			Guard.ThrowIfFalse (Enabled, new ApplicationException ("The UnitPresentationActivator must be enabled before calling this method !"));

			OrganizationID unitPresentationOrganizationID = FindUnitPresentationOrganizationID (unitPresentationGroupToDeactivate);

			if (unitPresentationOrganizationID != null)
			{
				Guard.ThrowIfFalse (m_currentlyActivatedUnitPresentations.Contains (unitPresentationOrganizationID), new ApplicationException ("The corresponding UnitPresentation is not currently activated !!!"));

				// Deactivate runs before the ID leaves the list, the mirror of the activation
				// order.
				m_unitPresentationControllerBrowser[unitPresentationOrganizationID].Deactivate ();

				m_currentlyActivatedUnitPresentations.Remove (unitPresentationOrganizationID);
			}
		}

		#endregion


		//
		#region Private Method(s)

		/// <summary>
		/// 
		/// </summary>
		private OrganizationID FindUnitPresentationOrganizationID (UnitPresentationGroupID groupID)
		{
			OrganizationID unitPresentationOrganizationID = null;

			// Scans every presentation of the unit instead of stopping at the first match, so a
			// second presentation in the same group is caught and throws.
			foreach (KeyValuePair<OrganizationID, IUnitPresentationAccess> aPair in m_unitPresentationAccessBrowser)
			{
				if (aPair.Value.UnitPresentationGroupID == groupID)
				{
					if (unitPresentationOrganizationID == null)
					{
						unitPresentationOrganizationID = aPair.Key;
					}
					else
					{
						Guard.Throw (new ApplicationException ("A given Unit cannot have multiple UnitPresentations that belong to the same group !!!"));
					}
				}
			}

			// Null means no presentation of this unit belongs to the group.
			return unitPresentationOrganizationID;
		}

		/// <summary>
		/// 
		/// </summary>
		private bool Enabled
		{
			get;
			set;
		}

		#endregion


		//
		#region Private Field(s)

		private readonly OrganizationID m_unitOrganizationID;
		private readonly IUnitPresentationControllerDatabaseBrowser m_unitPresentationControllerBrowser;
		private readonly IUnitPresentationAccessDatabaseBrowser m_unitPresentationAccessBrowser;
		private readonly IUnitPresentationActivationManager m_unitPresentationActivationManager;

		/// <summary>
		/// Holds the IDs activated through the callbacks, in activation order; the Contains guard
		/// keeps duplicates out.
		/// </summary>
		private readonly IList<OrganizationID> m_currentlyActivatedUnitPresentations = new List<OrganizationID> ();

		#endregion
	}
}
