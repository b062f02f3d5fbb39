/*
 * Client unit that also owns a model publisher, a scenario activator, the default scenario manager
 * and the browsable set of scenario managers. Its own initialization brings up the publisher and
 * the default scenario manager and then hands the latter to the activator. Activation enables the
 * scenario activator with the model container's activation model. Sub-unit calls cascade into
 * every scenario manager, and each teardown undoes its steps in reverse order.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class Director
		: ClientUnit, IDirector
	{
		private readonly IScenarioActivator m_scenarioActivator;
		private readonly IScenarioManagerControllerDatabaseBrowser m_scenarioManagerDatabaseBrowser;
		private readonly IDefaultScenarioManager m_defaultScenarioManager;
		private readonly IModelPublisher m_modelPublisher;

		public Director(OrganizationID directorID, IDirectorModelContainer directorModelContainer, IModelPublisher directorModelPublisher, IUnitPresentationControllerDatabaseBrowser unitPresentationBrowser, IUnitPresentationActivator unitPresentationActivator, IScenarioManagerControllerDatabaseBrowser scenarioManagerDatabaseBrowser, IScenarioActivator scenarioActivator, IDefaultScenarioManagerCreator defaultScenarioManagerCreator)
			: base(directorID, directorModelContainer, unitPresentationBrowser, unitPresentationActivator)
		{
			Guard.ThrowIfParamNull(directorModelPublisher, "directorModelPublisher");
			Guard.ThrowIfParamNull(scenarioActivator, "scenarioActivator");
			Guard.ThrowIfParamNull(scenarioManagerDatabaseBrowser, "scenarioManagerDatabaseBrowser");
			Guard.ThrowIfParamNull(defaultScenarioManagerCreator, "defaultScenarioManagerCreator");

			m_modelPublisher  = directorModelPublisher;
			m_scenarioActivator = scenarioActivator;
			m_scenarioManagerDatabaseBrowser = scenarioManagerDatabaseBrowser;
			// The default scenario manager is created once here and kept for the director's
			// lifetime; initialization and teardown reuse the same instance.
			m_defaultScenarioManager = defaultScenarioManagerCreator.Create();
		}

		#region ClientUnit overrides

		protected override void OnClientUnitInitialize()
		{
			((IInitializable) m_modelPublisher).Initialize();
			((IInitializable) m_defaultScenarioManager).Initialize();

			// Assigned only after the default scenario manager is initialized and cleared first on
			// uninitialize, so the activator holds it only while it is initialized.
			m_scenarioActivator.DefaultScenarioManager = m_defaultScenarioManager;
		}

		protected override void OnClientUnitUninitialize()
		{
			m_scenarioActivator.DefaultScenarioManager = null;
			
			((IInitializable) m_defaultScenarioManager).Uninitialize();
			((IInitializable) m_modelPublisher).Uninitialize();
		}

		protected override void OnClientUnitActivate()
		{
			((IActivable) m_modelPublisher).Activate();
		}

		protected override void OnActivateSubUnit(IModelContainer modelContainer)
		{
			// The container passed in is the one given to the constructor, so it must also
			// implement IScenarioActivationModelBrowser.
			IScenarioActivationModelBrowser activationModel = modelContainer as IScenarioActivationModelBrowser;
			m_scenarioActivator.Enable(activationModel.ScenarioActivationModel);
		}

		protected override void OnClientUnitDeactivate()
		{
			((IActivable) m_modelPublisher).Deactivate();
		}

		protected override void OnDeactivateSubUnit()
		{
			m_scenarioActivator.Disable();
		}

		protected override void OnSubUnitInitialize()
		{
			// Each manager is initialized before its own sub-units, and OnSubUnitUninitialize
			// reverses this for each manager.
			foreach (var scenarioManager in m_scenarioManagerDatabaseBrowser)
			{
				var managerInitializable = (IInitializable)scenarioManager.Value;
				managerInitializable.Initialize();

				var managerControllable = (IClientUnitController)scenarioManager.Value;
				managerControllable.InitializeSubUnits();
			}
		}

		protected override void OnSubUnitUninitialize()
		{
			foreach (var scenarioManager in m_scenarioManagerDatabaseBrowser)
			{
				var managerControllable = (IClientUnitController) scenarioManager.Value;
				managerControllable.UninitializeSubUnits();

				var managerInitializable = (IInitializable) scenarioManager.Value;
				managerInitializable.Uninitialize();
			}
		}

		#endregion

		public IDictionary<OrganizationID, IScenarioManagerBrowser> ScenarioManagerBrowsersCollection
		{
			get
			{
				// A new dictionary is built on every get, so callers receive a snapshot; a value
				// that is not an IScenarioManagerBrowser makes the cast throw.
				Dictionary<OrganizationID, IScenarioManagerBrowser> results =
					new Dictionary<OrganizationID, IScenarioManagerBrowser>();
				
				foreach (var scenarioManager in m_scenarioManagerDatabaseBrowser)
				{
					results.Add(scenarioManager.Key, (IScenarioManagerBrowser) scenarioManager.Value);
				}

				return results;
			}
		}
	}
}
