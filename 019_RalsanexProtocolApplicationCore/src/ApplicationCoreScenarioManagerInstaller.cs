namespace Ralsanex.Protocol.Application.Core
{
    //////////////////////////////////////////////////////////////////////////

    using Castle.MicroKernel.Lifestyle;
    using Castle.MicroKernel.Registration;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.CastleWindsorIntegration;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///   A type that assists in installing application core scenario level managers.
    /// </summary>
    [CoverageExclude]
    public abstract class ApplicationCoreScenarioManagerInstaller : ScenarioManagerInstaller
    {
        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///  Called when installing the selection unit info control.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="id">The organization identifier of the scenario or layer.</param>
        protected abstract void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id);

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Called when installing the client model, this method should register the Db object processors
        ///   and the other processors of the scenario or layer.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="organizationID">The id of the scenario or layer installing the model.</param>
        protected abstract void OnInstallClientModel(IWorkContext workContext, OrganizationID organizationID);

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Creates a new OrganizationID to be registered for default scenario mounting processor and returns.
        /// </summary>
        /// <param name="organizationID">The organization ID for the scenario/layer.</param>
        /// <returns>The OrganizationID for the default scenario mounting processor.</returns>
        protected abstract OrganizationID InstallDefaultScenarioOrganizationID(OrganizationID organizationID);

        /// <summary>
        /// Sealed so every derived installer gets the same factory and formatter registration
        /// before its own OnAppCoreInstall hook runs.
        /// </summary>
        protected sealed override void OnScenarioManagerInstall(IWorkContext wc)
        {
            // Typed factories from the derived installer's assembly, including non-public ones,
            // are registered so processors there can be created through them.
            wc.Container().Register(AllTypedFactories.FromAssemblyContaining(GetType()).IncludeNonPublicTypes().BasedOn<ITypedFactory>());

            // Register the DbObjectProcessor factory.
            wc.Container().Register(Component.For<IDbObjectProcessorFactory>()
                .ImplementedBy<DbObjectProcessorFactory>()
                .DependsOn(Property.ForKey<IWorkContext>().Eq(wc))
                .LifeStyle.Transient);

            // Register Text formatters
            wc.Container().Register(Classes.FromAssemblyContaining(GetType())

                                               // Even if the classes are defined in non public, need to add this line
                                               .IncludeNonPublicTypes()
                                               .BasedOn<IDbObjectBinaryFormatter>()
                                               .WithService.FromInterface()
                                               .OrBasedOn(typeof(IDbObjectTextFormatter))
                                               .WithService.FromInterface());

            // Runs last, so derived code can rely on the factories and formatters already being
            // registered.
            OnAppCoreInstall(wc);
        }

        /// <summary>
        /// The default scenario mounting processor is registered before the derived hooks, so their
        /// registrations can depend on it.
        /// </summary>
        protected sealed override void InstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        {
            // Install the default scenario mounting processor
            OrganizationID defaultScenarioOrganizationID = InstallDefaultScenarioOrganizationID(organizationID);
            // One component serves both interfaces, so resolving either returns the same
            // registration, bound to the ID the derived installer supplied.
            workContext.Container().Register(Component.For<IDbDefaultScenarioMountingProcessor, IDbScenarioMountingProcessor>()
                .ImplementedBy<DbDefaultScenarioMountingProcessor>()
                .DependsOn(
                    Property.ForKey<OrganizationID>().Eq(defaultScenarioOrganizationID)));

            // Registered before OnInstallSelectionUnitInfoCtrl, which may need this processor.
            workContext.Container().Register(Component.For<IDbUnitSelectionModelProcessor>().ImplementedBy<DbUnitSelectionModelCtrl>());

            // Install the SelectionUnitInfoCtrl
            OnInstallSelectionUnitInfoCtrl(workContext, organizationID);

            OnInstallClientModel(workContext, organizationID);
        }

        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        {
        }
    }
}
