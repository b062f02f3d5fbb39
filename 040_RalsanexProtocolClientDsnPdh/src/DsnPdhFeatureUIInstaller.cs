/*
 * Registers the DSn/PDH feature's presentation pieces in the Castle Windsor container: a
 * presentation model publisher in the UI presentation family and a layout organizer. Both bind
 * their OrganizationID dependency to this installer's Id, so the resolved publisher and organizer
 * share one organization. The feature name matches the one the core installer returns.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    #pragma warning disable 659,693
    [CoverageExcludeAttribute]
    public sealed class DsnPdhFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        internal const string Name = "DsnPdhTxRx";

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // Property.ForKey<OrganizationID>().Eq(Id) makes Windsor supply the inherited Id for
            // the OrganizationID dependency when it builds the publisher.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                                               .DependsOn(Property.ForKey<OrganizationID>().Eq(Id)));
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            // Same OrganizationID binding as the publisher, so the layout organizer is tied to the
            // same organization.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhLayoutOrganizer>()
                                    .DependsOn(Property.ForKey<OrganizationID>().Eq(Id)));
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
