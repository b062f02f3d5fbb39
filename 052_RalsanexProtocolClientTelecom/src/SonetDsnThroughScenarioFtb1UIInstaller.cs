/*
 * Registers the UI-side layout organizer and presentation model publisher for the SONET/DSn
 * through scenario through the base installer's hooks.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    sealed class SonetDsnThroughScenarioFtb1UIInstaller : SonetDsnScenarioFtb1UIInstaller
    {
        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
            // Unlike the report installer, no OrganizationID dependency is bound here, and the
            // publisher below goes to the UI family.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnThroughScenarioLayoutOrganizer>());
        }

        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnThroughScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }
    }
}
