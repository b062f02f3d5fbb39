/*
 * Registers, for the FTB1 UI, the through-mode scenario manager's layout organizer and
 * presentation model publisher, using the generic compatibility-app scenario manager classes
 * rather than through-mode ones.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.A300.Ethernet
{
	[CoverageExcludeAttribute]
	internal sealed class ThroughModeScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
	{
        protected override void InstallLayoutOrganizer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(Kernos.Framework.Core.IWorkContext workContext)
		{
            // The publisher goes in the UI presentation family, the same family the scenario's own
            // UI installer uses.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
		}
	}
}
