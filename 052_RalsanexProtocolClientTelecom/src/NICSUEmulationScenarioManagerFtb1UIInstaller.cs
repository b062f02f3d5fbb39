/*
 * Registers this scenario manager's Ftb1 UI parts in the work context's Castle Windsor container:
 * the candidate-model-availability adaptive content, the layout organizer and the presentation
 * model publisher.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Excluded from coverage measurement; it only registers components.
    /// </summary>
    [CoverageExclude]
    internal sealed class NICSUEmulationScenarioManagerFtb1UIInstaller : ApplicationScenarioManagerUIInstaller
    {
        protected sealed override void OnApplicationInstall(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<CandidateModelAvailabilityAdaptiveContent>()
                );
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<NICSUEmulationScenarioManagerLayoutOrganizer>()
                );
        }

        /// <summary>
        /// The publisher is tied to the Ftb1 UI family, which matches the Ftb1UI unit presentation
        /// provider that the support provider descriptor hands this installer to.
        /// </summary>
        protected sealed override void InstallModelPublisher(IWorkContext workContext)
        {
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<NICSUEmulationApplicationScenarioManagerPresentationModelPublisher>(
                    Ftb1UnitPresentationGroupID.UI.Family
                    )
                );
        }
    }
}
