/*
 * Registers the coupled scenario's UI layout organizer and presentation model publisher for the UI
 * presentation group. It does this through the hooks exposed by the SONET/DSn UI installer.
 */
using Castle.Windsor;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class SonetDsnCoupledScenarioFtb1UIInstaller : SonetDsnScenarioFtb1UIInstaller
    {
        /// <summary>
        /// Adds nothing after the base has registered the adaptive content.
        /// </summary>
        protected override void OnSonetDsnApplicationInstall(IWorkContext wc)
        {
        }

        /// <summary>
        /// Registered without the OrganizationID dependency that the report installer adds.
        /// </summary>
        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnCoupledScenarioLayoutOrganizer>()
                );
        }

        /// <summary>
        /// Publishes to the UI family of the unit presentation groups.
        /// </summary>
        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnCoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family)
                );
        }
    }
}
