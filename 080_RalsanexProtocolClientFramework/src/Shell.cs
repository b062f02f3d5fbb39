/*
 * Top-level client unit that ties a model publisher, a director database, a director activator and
 * a unit presentation group activator into the ClientUnit lifecycle hooks. Sub-unit initialization
 * creates the default director, gives it to the activator, fills the director database through the
 * factory, and initializes the default and every director. Sub-unit uninitialization undoes those
 * steps in reverse. Activation starts the model publisher and the default presentation group, and
 * sub-unit activation enables the director activator with the model container's activation model.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using System.Collections.Generic;
    using Kernos.Framework.Core;
    using Types;

    internal sealed class Shell : ClientUnit, IShell
    {
        #region Private data
            private readonly IModelPublisher m_modelPublisher;
            private readonly IShellFactory m_shellFactory;
            private readonly IDirectorControllerDatabaseBrowser m_directorDatabaseBrowser;
            private readonly IDirectorDatabasePublisher m_directorDatabasePublisher;
            private readonly IDirectorActivator m_directorActivator;
            private readonly IUnitPresentationGroupActivator m_unitPresentationGroupActivator;
            private readonly UnitPresentationGroupID m_defaultUPGroupToActivate;
            private IDefaultDirector m_defaultDirector;
        #endregion

        #region Construction
            public Shell(OrganizationID shellID, IShellFactory shellFactory,
                         IModelPublisher modelPublisher, IShellModelContainer modelContainer,
                         IUnitPresentationControllerDatabaseBrowser unitPresentationBrowser,
                         IUnitPresentationActivator unitPresentationActivator, IUnitPresentationActivationManager unitPresentationActivationManager, UnitPresentationGroupID defaultUnitPresentationGroup,
                         IDirectorDatabase directorDatabase, IDirectorActivator directorActivator)
                : base(shellID, modelContainer, unitPresentationBrowser, unitPresentationActivator)
            {
                Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
                Guard.ThrowIfParamNull(shellFactory, "shellFactory");
                Guard.ThrowIfParamNull(directorDatabase, "directorDatabase");
                Guard.ThrowIfParamNull(directorActivator, "directorActivator");
                Guard.ThrowIfParamNull(unitPresentationActivationManager, "unitPresentationActivationManager");
                Guard.ThrowIfParamNull(defaultUnitPresentationGroup, "defaultUnitPresentationGroup");

                m_modelPublisher = modelPublisher;
                m_shellFactory = shellFactory;
                // The same directorDatabase object is kept twice, as a browser for reading and as
                // a publisher for filling and clearing.
                m_directorDatabaseBrowser = directorDatabase;
                m_directorDatabasePublisher = directorDatabase;
                m_directorActivator = directorActivator;
                m_unitPresentationGroupActivator = unitPresentationActivationManager;
                m_defaultUPGroupToActivate = defaultUnitPresentationGroup;
                // The model container receives the same activation manager that this shell uses
                // for the default presentation group.
                modelContainer.SetUnitPresentationGroupActivator(unitPresentationActivationManager);
            }
        #endregion

        #region Implementation of IClientUnit.Hook (IClientUnitController.Initialize - Uninitialze - Activate - Deactivate)
            protected override void OnClientUnitInitialize()
            {
                m_modelPublisher.Initialize();
            }

            protected override void OnClientUnitUninitialize()
            {
                m_modelPublisher.Uninitialize();
            }

            protected override void OnClientUnitActivate()
            {
                m_modelPublisher.Activate();
                // The publisher is activated before the default presentation group, and
                // OnClientUnitDeactivate reverses that order.
                m_unitPresentationGroupActivator.Activate(m_defaultUPGroupToActivate);
            }

            protected override void OnActivateSubUnit(IModelContainer modelContainer)
            {
                // The container must implement IDirectorActivationModelBrowser. Otherwise the
                // as-cast gives null and reading DirectorActivationModel on the next line throws.
                IDirectorActivationModelBrowser directorActivationBrowser = modelContainer as IDirectorActivationModelBrowser;
               // Enable makes the activation model activate a director, so the default director
               // must already be set, which OnSubUnitInitialize does.
               m_directorActivator.Enable(directorActivationBrowser.DirectorActivationModel);
            }

            protected override void OnClientUnitDeactivate()
            {
                m_unitPresentationGroupActivator.Deactivate(m_defaultUPGroupToActivate);
                m_modelPublisher.Deactivate();
            }

            protected override void OnDeactivateSubUnit()
            {
                // Disable throws unless the activator was enabled, so this pairs with
                // OnActivateSubUnit.
                m_directorActivator.Disable();
            }
        #endregion

        #region Implementation of IClientUnit.Hook (IClientUnitController.InitializeSubUnit/UninitializeSubUnit)
            protected override void OnSubUnitInitialize()
            {
                // The default director must be handed to the activator while it is disabled,
                // because the setter throws once it is enabled.
                m_defaultDirector = m_shellFactory.CreateDefaultDirector();
                m_directorActivator.DefaultDirector = m_defaultDirector;
                // The database is filled after the default is set, and every director that ends up
                // in it is initialized by the loop below.
                m_shellFactory.FillDirectorDatabase(m_directorDatabasePublisher);
                m_defaultDirector.Initialize();
                foreach (KeyValuePair<OrganizationID, IDirector> directorKvp in m_directorDatabaseBrowser)
                {
                    // Each director is initialized before its own sub-units.
                    directorKvp.Value.Initialize();
                    directorKvp.Value.InitializeSubUnits();
                }
            }

            protected override void OnSubUnitUninitialize()
            {
                // Teardown reverses initialization: sub-units, then the director, then the
                // database is cleared.
                foreach (KeyValuePair<OrganizationID, IDirector> directorKvp in m_directorDatabaseBrowser)
                {
                    directorKvp.Value.UninitializeSubUnits();
                    directorKvp.Value.Uninitialize();
                }
                m_directorDatabasePublisher.Clear();
                // Setting this to null throws if the activator is still enabled, so
                // OnDeactivateSubUnit must already have disabled it.
                m_directorActivator.DefaultDirector = null;
                m_defaultDirector.Uninitialize();
                m_defaultDirector = null;
            }
        #endregion

        #region Implementation of IShellBrowser
            public IDictionary<OrganizationID, IDirectorBrowser> DirectorBrowserCollection
            {
                get
                {
                    // A new dictionary is built on every read, so a caller that modifies the
                    // result leaves the director database unchanged.
                    IDictionary<OrganizationID, IDirectorBrowser> returnedDict = new Dictionary<OrganizationID, IDirectorBrowser>();
                    foreach (KeyValuePair<OrganizationID, IDirector> directorKvp in m_directorDatabaseBrowser)
                    {
                        returnedDict.Add(directorKvp.Key, directorKvp.Value);
                    }
                    return returnedDict;
                }
            }
        #endregion
    }
}
