namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Client.Framework.Types;

    using Castle.MicroKernel.Registration;
    using Castle.Windsor;

    [CoverageExcludeAttribute]
    public abstract class DirectorInstaller : ClientUnitInstaller, IDirectorInstaller
    {
        /// <summary>
        /// Null until SetDirectorResources is called; DirectorCreator sets it before installation.
        /// </summary>
        protected IClientResourcesCtrl Resources { get; private set; }

        void IDirectorInstaller.SetDirectorResources(IClientResourcesCtrl resources)
        {
            this.Resources = resources;
        }

        /// <summary>
        /// The call order matters: services, default manager, activation model, resources, then the
        /// publisher, because the publisher may need the resources.
        /// </summary>
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            //Register director
            workContext.Container().Register(Component.For<IDirector>().ImplementedBy<Director>().LifeStyle.Transient);

            //Register scenario manager creator
            workContext.Container().Register(Component.For<IScenarioManagerCreator>().ImplementedBy<ScenarioManagerCreator>().DependsOn(Property.ForKey<IWorkContext>().Eq(workContext)).LifeStyle.Transient);

            // Register default scenario manager creator
            workContext.Container().Register(Component.For<IDefaultScenarioManagerCreator>()
                                                        .ImplementedBy<DefaultScenarioManagerCreator>()
                                                        .DependsOn(Property.ForKey<IWorkContext>().Eq(workContext))
                                                        .DependsOn(Property.ForKey<ISupportedUnitPresentation>().Eq(GetDefaultScenarioManagerSupportedPresentation(workContext)))
                                                        .LifeStyle.Transient);

            // Register child scenario manager database as main scenario mgr database browser for ease of access
            workContext.Container().Register(Component.For<IScenarioManagerDatabasePublisher, IScenarioManagerControllerDatabaseBrowser, IScenarioManagerServiceAccessDatabaseBrowser>().ImplementedBy<ScenarioManagerDatabase>());

            // Register services
            workContext.Container().Register(Component.For<IScenarioActivatorStatus, IScenarioActivator>().ImplementedBy<ScenarioActivator>());

            // Allow derived classes to intervene in installation in a uniform way
            InstallModelServices(workContext);

            // Obligatory model settings
            InstallDefaultScenarioManagerInstaller(workContext);

            // Optional model services settings
            this.InstallScenarioActivationModel(workContext);

            // Install resources for any required client unit
            this.InstallResources(workContext);

            // Install message broker only now because its installation may require the resources to exist
            this.InstallModelPublisher(workContext);

            // Allow derived classes to intervene in the installation of the overall model just after this method normally finished installing it
            OnDirectorInstall(workContext);
        }

        protected virtual void OnDirectorInstall(IWorkContext workContext)
        {
        }

        #region Abstract methods

        protected abstract void InstallModelPublisher(IWorkContext workContext);

        protected abstract void InstallDefaultScenarioManagerInstaller(IWorkContext workContext);

        protected abstract void InstallModelServices(IWorkContext wc);

        protected abstract void InstallScenarioActivationModel(IWorkContext workContext);

        protected abstract ISupportedUnitPresentation GetDefaultScenarioManagerSupportedPresentation(IWorkContext workContext);

        protected abstract void InstallResources(IWorkContext workContext);

        #endregion
    }
}
