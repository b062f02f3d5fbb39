namespace Ralsanex.Protocol.Application.Core
{
    using Castle.MicroKernel.Registration;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    ///     Director installer specific to the application core to install the model
    /// </summary>
    [CoverageExcludeAttribute]
    public abstract class ApplicationCoreDirectorInstaller : DirectorInstaller
    {
        /// <summary>
        ///     Called once for the installation of the selection unit info controller
        /// </summary>
        /// <param name="workContext">WorkContext where root container lives</param>
        /// <param name="id">OrganizationID</param>
        protected abstract void OnInstallSelectionUnitInfoCtrl( IWorkContext workContext, OrganizationID id );

        /// <summary>
        ///     Register the Model Service Resolver for Model Services types. Should be called before
        ///     installing other types who rely on DllInformationModelService
        /// </summary>
        /// <param name="wc">workcontext</param>
        protected override void InstallModelServices( IWorkContext wc )
        {
            // The model services get their own installer, which needs the work context before it
            // is installed.
            IModelServicesDirectorInstaller modelServicesInstaller = new ModelServicesDirectorInstaller( );
            modelServicesInstaller.SetWorkContext( wc );

            // This installs into the root container of the work context.
            wc.Container( ).Install( modelServicesInstaller );
        }

        /// <summary>
        ///     Overridable method where client will perform type registration in the container
        /// </summary>
        /// <param name="wc">WorkContext that contains root container</param>
        protected sealed override void OnDirectorInstall( IWorkContext wc )
        {
            // The factory is Transient, so each model container resolves its own factory instance.
            // That instance is owned through the container's own lock.
            wc.Container( ).Register( Component.For<IDbObjectProcessorFactory>( ).ImplementedBy<DbObjectProcessorFactory>( ).DependsOn( Property.ForKey<IWorkContext>( ).Eq( wc ) ).LifeStyle.Transient );
            // The subclass hook runs after the factory registration, so it can rely on the factory
            // being registered.
            this.OnAppCoreInstall( wc );
        }

        /// <summary>
        ///     Installs the client model. Register all the Component inside of the container.
        /// </summary>
        /// <param name="workContext">The work context that contain the container.</param>
        /// <param name="organizationID">The organization ID of client</param>
        protected override sealed void InstallClientModel( IWorkContext workContext, OrganizationID organizationID )
        {
            // The DB Scenario Mounting Processor finder is an internal implementation of the processor, must register manually.
            workContext.Container( ).Register( Component.For<IDbScenarioMountingProcessorContainerProcessor>( ).ImplementedBy<DbMountedScenarioFinderProcessor>( ).LifeStyle.Transient );

            // The Activator Status Controller is an internal implementation of the processor, must register manually.
            workContext.Container( ).Register( Component.For<IDbApplicationScenarioActivatorStatusCtrl>( ).ImplementedBy<DbApplicationScenarioActivatorStatusCtrl>( ).LifeStyle.Transient );
            // These registrations use the Transient lifestyle, because the Track container does
            // not exist yet.
            workContext.Container( ).Register( Component.For<IDbUnitSelectionModelProcessor>( ).ImplementedBy<DbUnitSelectionModelCtrl>( ).LifeStyle.Transient );
            workContext.Container( ).Register( Component.For<IDbApplicationGlobalizationProcessor>( ).ImplementedBy<DbApplicationGlobalizationProcessor>( ).LifeStyle.Transient );
            workContext.Container( ).Register( Component.For<IDbTestPortalSnapshotProcessor>( ).ImplementedBy<DbTestPortalSnapshotProcessor>( ).LifeStyle.Transient );
            workContext.Container( ).Register( Component.For<IDbSuspendResumeProcessor>( ).ImplementedBy<DbSuspendResumeProcessor>( ).LifeStyle.Transient );

            // The selection unit info controller is left to the subclass, which fits the
            // overridable CreateSelectionUnitInfoCtrl in the model container.
            workContext.Container( ).Register( Component.For<IDbInstrumentFailureProcessor>( ).ImplementedBy<DbInstrumentFailureProcessor>( ).LifeStyle.Transient );
            this.OnInstallSelectionUnitInfoCtrl( workContext, organizationID );

            // The subclass hook runs last, after all the core registrations.
            this.OnAppCoreInstallClientModel( workContext, organizationID );
        }

        /// <summary>
        ///     Implement here any component to register in the root container. Called during installation of Director.
        /// </summary>
        /// <param name="workContext">WorkContext where root container lives</param>
        protected virtual void OnAppCoreInstall( IWorkContext workContext )
        {
        }

        /// <summary>
        ///     Implement here any component to register in the root container. Called during installation of client model.
        ///     It is important to note that only TransientLifestyle should be used at this point, because Track container
        ///     is not existing yet.
        /// </summary>
        /// <param name="workContext">WorkContext where root container lives</param>
        /// <param name="organizationID">The organization ID of client</param>
        protected virtual void OnAppCoreInstallClientModel( IWorkContext workContext, OrganizationID organizationID )
        {
        }
    }
}
