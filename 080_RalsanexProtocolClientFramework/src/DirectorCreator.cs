/*
 * Builds director units. Before a director or its presentation is installed, it looks up the
 * resources registered under that unit's name and hands them to the matching installer. When the
 * director's sub-units are created, it builds one scenario manager per supported scenario manager
 * and records each one in the director's scenario manager database. Resource lookups go through
 * the injected IResourcesProvider, while creators and the database come from the director's own
 * work context container.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    using Castle.MicroKernel.Registration;

    internal sealed class DirectorCreator : ClientUnitCreator<IDirector>, IDirectorCreator
    {
        // Dependencies
        private readonly IResourcesProvider m_resourcesProvider;

        public DirectorCreator(IWorkContext parentWorkContext, OrganizationID parentOrgID, ISubUnitPresentationWorkContextFactory subUnitPresentationsWorkContextFactory, IResourcesProvider resourcesProvider)
            : base(parentWorkContext, parentOrgID, subUnitPresentationsWorkContextFactory)
        {
            // Save dependencies
            m_resourcesProvider = resourcesProvider;
        }

        protected override void OnPreUnitInstallation(ISupportedClientUnit supportedClientUnit)
        {
            // Cast the given installer to access a specific interface
            IDirectorInstaller directorInstaller = supportedClientUnit.Installer as IDirectorInstaller;
            // The as-cast yields null when the unit's installer does not implement
            // IDirectorInstaller, and that null reaches the guard before any use.
            Guard.ThrowIfParamNull(directorInstaller, "directorInstaller");

            // Get director resources
            IClientResourcesCtrl directorResources = m_resourcesProvider.GetUnitResources(supportedClientUnit.Name);
            Guard.ThrowIfParamNull(directorResources, "directorResources");

            // Set new resources
            directorInstaller.SetDirectorResources(directorResources);
        }

        /// <summary>
        /// Presentation resources are looked up under the presentation's own name, not the director
        /// unit's, and the same null checks apply.
        /// </summary>
        protected override void OnPreUnitPresentationInstallation(ISupportedUnitPresentation supportedUnitPresentation)
        {
            // Cast the given installer to access a specific interface
            IDirectorPresentationInstaller directorPresentationInstaller = supportedUnitPresentation.Installer as IDirectorPresentationInstaller;
            Guard.ThrowIfParamNull(directorPresentationInstaller, "directorPresentationInstaller");

            // Get director presentation resources
            IClientResourcesCtrl directorPresentationResources = m_resourcesProvider.GetUnitResources(supportedUnitPresentation.Name);
            Guard.ThrowIfParamNull(directorPresentationResources, "directorPresentationResources");

            // Set new resources
            directorPresentationInstaller.SetDirectorResources(directorPresentationResources);
        }

        protected override void OnCreateSubUnit(IWorkContext directorWorkContext, OrganizationID directorID, ISupportedClientUnit supportedClientUnit)
        {
            ISupportedDirector supportedDirector = supportedClientUnit as ISupportedDirector;

            IScenarioManager scenarioManager;
            // The database is resolved once for the whole loop and released only after every
            // scenario manager has been added.
            IScenarioManagerDatabasePublisher database = directorWorkContext.Container().Resolve<IScenarioManagerDatabasePublisher>();
            foreach (ISupportedScenarioManager supportedScenarioManager in supportedDirector.SupportedScenarioManagers)
            {
                // A creator is resolved for each scenario manager and released at the end of the
                // same iteration, so no creator outlives its single Create call.
                IScenarioManagerCreator creator = directorWorkContext.Container().Resolve<IScenarioManagerCreator>();
                scenarioManager = creator.Create(supportedScenarioManager);

                // Each scenario manager is keyed by the OrganizationID read through its
                // IClientUnitServiceAccess view.
                database.Add(((IClientUnitServiceAccess)scenarioManager).OrganizationID, scenarioManager);

                directorWorkContext.Container().Release(creator);
            }

            directorWorkContext.Container().Release(database);
        }
    }
}
