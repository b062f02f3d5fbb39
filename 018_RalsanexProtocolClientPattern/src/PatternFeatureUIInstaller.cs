/*
 * Registers the pattern feature's presentation-side components in the work context's Windsor
 * container: the Rx live traffic adaptive content, the presentation model publisher for the UI
 * family, and the layout organizer. The publisher and the organizer both receive this installer's
 * Id as their OrganizationID dependency, which ties the two to the same organization.
 * OnGetFeatureName returns Name, the same string the non-UI installer reports.
 */
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;

using Castle.MicroKernel.Registration;
using Castle.Windsor;

namespace Ralsanex.Protocol.Client.Pattern
{
    [CoverageExcludeAttribute]
    public sealed class PatternFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
    {

        internal const string Name = "PatternTxRx";


        protected override void OnApplicationInstall(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<PatternRxLiveTrafficAdaptiveContent>());
        }

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<PatternPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                .DependsOn(Property.ForKey<Client.Framework.Types.OrganizationID>().Eq(this.Id)));
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<PatternLayoutOrganizer>()
                .DependsOn(Property.ForKey<Client.Framework.Types.OrganizationID>().Eq(this.Id)));
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
