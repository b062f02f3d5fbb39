/*
 * Registers the generic compatibility layout organizer and presentation model publisher for the
 * Smart Loopback scenario manager UI. These are the two UI hooks this installer overrides.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Castle.MicroKernel.Registration;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System.Diagnostics.CodeAnalysis;

    [CoverageExcludeAttribute]
    internal sealed class SmartLoopbackScenarioManagerFtb1UIInstaller : CompatibilityAppScenarioManagerUIInstaller
    {
        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<CompatibilityAppScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // The publisher is registered under the UI presentation family.
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppScenarioManagerPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI));
        }
    }
}
