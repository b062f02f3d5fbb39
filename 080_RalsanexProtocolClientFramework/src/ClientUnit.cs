/*
 * Base lifecycle for a client unit that drives its model container, its unit presentation
 * controllers and its unit presentation activator through initialize, activate, deactivate and
 * uninitialize. Each teardown undoes the set-up steps in reverse order, so the model container is
 * the first part up and the last part down. Subclasses add their work through empty virtual hooks
 * placed between these fixed steps. Sub-unit initialization is a separate call from the unit's own
 * initialization. The unit also hands itself out as its own service access.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	internal abstract class ClientUnit
		: IClientUnit, IClientUnitController, IClientUnitBrowser, IClientUnitServiceAccess
	{
		private readonly OrganizationID m_clientUnitID;
		private readonly IModelContainer m_modelContainer;
		private readonly IUnitPresentationControllerDatabaseBrowser m_unitPresentationBrowser;
		private readonly IUnitPresentationActivator m_unitPresentationActivator;
		/// <summary>
		/// Set only after every step of Activate has run and cleared only after every step of
		/// Deactivate, so a step that throws leaves the previous value.
		/// </summary>
		private bool m_isActivated;

		protected ClientUnit(OrganizationID clientUnitId, IModelContainer modelContainer, IUnitPresentationControllerDatabaseBrowser unitPresentationBrowser, IUnitPresentationActivator unitPresentationActivator)
		{
			Guard.ThrowIfParamNull(clientUnitId, "clientUnitId");
			Guard.ThrowIfParamNull(modelContainer, "modelContainer");
			Guard.ThrowIfParamNull(unitPresentationBrowser, "unitPresentationBrowser");
			Guard.ThrowIfParamNull(unitPresentationActivator, "unitPresentationActivator");

			m_clientUnitID = clientUnitId;
			m_modelContainer = modelContainer;
			m_unitPresentationBrowser = unitPresentationBrowser;
			m_unitPresentationActivator = unitPresentationActivator;
		}

		#region IInitializable implementation

		void IInitializable.Initialize()
		{
			((IInitializable)m_modelContainer).Initialize();

			OnClientUnitInitialize();

			// Controllers are initialized after the model container and the subclass hook, so they
			// can rely on both being ready.
			foreach (KeyValuePair<OrganizationID, IUnitPresentationController> controller in m_unitPresentationBrowser)
			{
				((IInitializable)controller.Value).Initialize();
			}
		}

		protected virtual void OnClientUnitInitialize()
		{
		}

		void IInitializable.Uninitialize()
		{
			foreach (KeyValuePair<OrganizationID, IUnitPresentationController> controller in m_unitPresentationBrowser)
			{
				((IInitializable)controller.Value).Uninitialize();
			}

			OnClientUnitUninitialize();

			((IInitializable)m_modelContainer).Uninitialize();
		}

		protected virtual void OnClientUnitUninitialize()
		{
		}

		#endregion

		#region IActivable implementation

		void IActivable.Activate()
		{
			((IActivable)m_modelContainer).Activate();

			OnClientUnitActivate();

			m_unitPresentationActivator.Enable();

			// Runs after the activator is enabled and receives the same model container, so a
			// subclass can start its own sub-unit activation on top of it.
			OnActivateSubUnit(m_modelContainer);

			m_isActivated = true;
		}

		protected virtual void OnClientUnitActivate()
		{
		}

		protected virtual void OnActivateSubUnit(IModelContainer modelContainer)
		{
		}

		void IActivable.Deactivate()
		{
			OnDeactivateSubUnit();

			m_unitPresentationActivator.Disable();

			OnClientUnitDeactivate();

			((IActivable)m_modelContainer).Deactivate();

			m_isActivated = false;
		}

		protected virtual void OnClientUnitDeactivate()
		{
		}

		protected virtual void OnDeactivateSubUnit()
		{
		}

		bool IActivable.IsActivated
		{
			get { return m_isActivated; }
		}

		#endregion

		public OrganizationID OrganizationID
		{
			get { return m_clientUnitID; }
		}

		#region IClientUnitServiceAccess implementation

		IModelContainer IClientUnitServiceAccess.ModelContainer
		{
			get { return m_modelContainer; }
		}

		#endregion

		#region IClientUnitController implementation

		/// <summary>
		/// Only forwards to the hook, and the base hook does nothing, so a unit without sub-units
		/// needs no override.
		/// </summary>
		void IClientUnitController.InitializeSubUnits()
		{
			OnSubUnitInitialize();
		}

		protected virtual void OnSubUnitInitialize()
		{
		}

		void IClientUnitController.UninitializeSubUnits()
		{
			OnSubUnitUninitialize();
		}

		protected virtual void OnSubUnitUninitialize()
		{
		}
		#endregion

		#region IClientUnitBrowser implementation

		IClientUnitServiceAccess IClientUnitBrowser.ServiceAccess
		{
			// Returns this instance, so callers reach the model container through
			// IClientUnitServiceAccess.
			get { return this; }
		}
		#endregion
	}
}
