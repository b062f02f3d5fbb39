namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;

    using Castle.MicroKernel.Registration;
    using Castle.Windsor;

    [CoverageExcludeAttribute]
    public abstract class ScenarioManagerInstaller : ClientUnitInstaller, IScenarioManagerInstaller
    {
        #region Methods

        /// <summary>
        /// Sealed so the base registrations always happen; subclasses extend through
        /// OnScenarioManagerInstall.
        /// </summary>
        protected sealed override void OnInstall(IWorkContext workContext)
        {
            // Register scenario manager
            workContext.Container().Register(Component.For<IScenarioManager>().ImplementedBy<ScenarioManager>());

            // Register scenario creator
            workContext.Container().Register(Component.For<IScenarioCreator>().ImplementedBy<ScenarioCreator>().DependsOn(Property.ForKey<IWorkContext>().Eq(workContext)).LifeStyle.Transient);

            // Register child scenario database as main database browser for ease of access
            workContext.Container().Register(Component.For<IScenarioDatabasePublisher, IScenarioControllerDatabaseBrowser, IScenarioServiceAccessDatabaseBrowser>().ImplementedBy<ScenarioDatabase>());

            // Allow derived classes to intervene in installing the scenario manager
            OnScenarioManagerInstall(workContext);
        }

        protected virtual void OnScenarioManagerInstall(IWorkContext workContext)
        {
        }

        #endregion Methods
    }
}
