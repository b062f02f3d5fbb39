/*
 * Registers installer components in the work context's container: a Castle typed factory for
 * ISetupOverviewPageModelProvider, and ApplicationDefaultScenarioManagerModelPublisher as the unit
 * model publisher. OnInstall is sealed and runs OnAppCoreInstall after the factory registration,
 * so subclasses add their registrations only through that hook.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    [CoverageExclude]
    public class ApplicationCoreDefaultScenarioManagerInstaller
        : DefaultScenarioManagerInstaller
    {
        protected sealed override void OnInstall(IWorkContext wc)
        {
            wc.Container().Register(Component.For<ISetupOverviewPageModelProvider>().AsFactory());
            OnAppCoreInstall(wc);
        }

		protected override void InstallModelPublisher(IWorkContext wc)
		{
			wc.Container().Register(
				ApplicationWindsorRegistrationHelper.RegisterUnitModelPublisher<ApplicationDefaultScenarioManagerModelPublisher>());
		}

        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        {
        }
    }
}
