/*
 * Swaps two install steps of the Ftb1 UI installer so that the SONET/DSN scenario gets the
 * decoupled layout organizer and the decoupled presentation model publisher. Each one is
 * registered in the work context's container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetDsnDecoupledScenarioFtb1UIInstaller : SonetDsnScenarioFtb1UIInstaller
    {
        #region -- SonetDsnScenarioFtb1UIInstaller Overrides --

        protected override void InstallSonetDsnLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetDsnDecoupledScenarioLayoutOrganizer>());
        }

        protected override void InstallSonetDsnModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the Ftb1UnitPresentationGroupID.UI.Family group,
            // not a decoupled-specific one.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetDsnDecoupledScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family));
        }

        #endregion
    }
}
