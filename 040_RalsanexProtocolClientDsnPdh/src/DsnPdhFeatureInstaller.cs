/*
 * Registers the DSn/PDH feature's core services in the Castle Windsor container reached through
 * the work context. InstallModelContainer adds the model container through the application helper.
 * OnApplicationInstall maps six per-level injection processors, the globalization processor and
 * the fractional T1/E1 settings controller each to its interface.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    [CoverageExcludeAttribute]
    public sealed class DsnPdhFeatureInstaller : ApplicationCoreFeatureInstaller
    {
        private const string Name = "DsnPdh";

        protected override void InstallModelContainer(IWorkContext wc)
        {
            wc.Container()
              .Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<DsnPdhModelContainer>());
        }

        protected override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(Component.For<IDbGlobalE4InjectionProcessor>().ImplementedBy<DbGlobalE4InjectionProcessor>());

			wc.Container().Register(Component.For<IDbGlobalE3InjectionProcessor>().ImplementedBy<DbGlobalE3InjectionProcessor>());

			wc.Container().Register(Component.For<IDbGlobalE2InjectionProcessor>().ImplementedBy<DbGlobalE2InjectionProcessor>());

			wc.Container().Register(Component.For<IDbGlobalE1InjectionProcessor>().ImplementedBy<DbGlobalE1InjectionProcessor>());

			wc.Container().Register(Component.For<IDbGlobalDs3InjectionProcessor>().ImplementedBy<DbGlobalDs3InjectionProcessor>());

			wc.Container().Register(Component.For<IDbGlobalDs1InjectionProcessor>().ImplementedBy<DbGlobalDs1InjectionProcessor>());

			// Resolved through the interface that exposes Translate; Windsor fills the
			// IModelDistributionManagerFactory constructor argument from the container.
			wc.Container().Register(Component.For<IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor>().ImplementedBy<DbDsnPdhGlobalizationProcessor>());
			wc.Container().Register(Component.For<IDbFractionalT1E1SettingsProcessor>().ImplementedBy<DbFractionalT1E1SettingsCtrl>());
        }

        protected override string GetFeatureName()
        {
            // Same string as DsnPdhFeatureUIInstaller.Name, so the core and UI installers report
            // one feature name.
            return "DsnPdhTxRx";
        }
    }
}
