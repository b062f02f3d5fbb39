/*
 * Registers the Logger feature with the Castle Windsor container. The feature's model container,
 * LoggerModelContainer, is registered through the application registration helper, and four logger
 * controller interfaces are each mapped to their concrete class when the application installs.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class LoggerFeatureInstaller : ApplicationCoreFeatureInstaller
    {
        private const string LoggerFeatureName = "Logger";

        protected override void InstallModelContainer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<LoggerModelContainer>());
        }

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            // No lifestyle is specified, so Windsor's default singleton lifestyle applies. Each
            // interface resolves to one shared controller per container, whose constructor
            // arguments the container supplies.
            wc.Container().Register(Component.For<IDbLoggerCtrl>().ImplementedBy<DbLoggerCtrl>());
            wc.Container().Register(Component.For<IDbLoggerRangeCtrl>().ImplementedBy<DbLoggerRangeCtrl>());
            wc.Container().Register(Component.For<IDbLoggerSettingsCtrl>().ImplementedBy<DbLoggerSettingsCtrl>());
            wc.Container().Register(Component.For<IDbLoggerStatisticCtrl>().ImplementedBy<DbLoggerStatisticCtrl>());
        }

        protected override string GetFeatureName()
        {
            // This is the feature name reported to the base installer.
            return LoggerFeatureName;
        }
    }
}
