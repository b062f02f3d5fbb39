/*
 * Factory that builds the shell's directors. The default director comes straight from the injected
 * creator. FillDirectorDatabase resolves every director support provider from the work context's
 * container and publishes a director for each one its own resources support. A provider's
 * resources are initialized for the support check and director creation, then uninitialized
 * whether or not a director was made.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    [CoverageExclude]
    internal sealed class ShellFactory : IShellFactory
    {
        private IWorkContext WorkContext { get; set; }
        private IResourcesProvider ResourcesProvider { get; set; }
        private IDefaultDirectorCreator DefaultDirectorCreator { get; set; }
        public ShellFactory( IWorkContext workContext, IDefaultDirectorCreator defaultDirectorCreator, IResourcesProvider resourcesProvider )
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(defaultDirectorCreator, "defaultDirectorCreator");
            Guard.ThrowIfParamNull(resourcesProvider, "resourcesProvider");

            WorkContext = workContext;
            DefaultDirectorCreator = defaultDirectorCreator;
            ResourcesProvider = resourcesProvider;
        }

        #region Implementation of IShellFactory

        IDefaultDirector IShellFactory.CreateDefaultDirector()
        {
            return DefaultDirectorCreator.Create();
        }

        void IShellFactory.FillDirectorDatabase(IDirectorDatabasePublisher databasePublisher)
        {
            var supportProviderDataBaseBrowser = WorkContext.Container().Resolve<IDirectorSupportProviderBrowser>();
            foreach (var supportProvider in supportProviderDataBaseBrowser)
            {
                IClientResourcesCtrl supportProviderResourcesCrtl = ResourcesProvider.GetSupportProviderResources(supportProvider.Name);

                supportProviderResourcesCrtl.Initialize();

                if (supportProvider.DetermineIfSupported(supportProviderResourcesCrtl))
                {
                    // A creator is resolved for each supported provider and released to the
                    // container right after use, so the container stops tracking it.
                    var directorCreator = WorkContext.Container().Resolve<IDirectorCreator>();
                    var newDirector = directorCreator.Create(supportProvider);

                    // Directors are keyed by their own OrganizationID, not by the provider name
                    // used to fetch resources.
                    databasePublisher.Add(newDirector.OrganizationID, newDirector);

                    WorkContext.Container().Release(directorCreator);
                }

                supportProviderResourcesCrtl.Uninitialize();
            }
        }

        #endregion
    }
}
