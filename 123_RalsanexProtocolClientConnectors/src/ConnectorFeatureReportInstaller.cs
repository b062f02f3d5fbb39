/*
 * Registers a connector report feature with the work context's Windsor container. It adds a model
 * publisher for the Report presentation family and a layout organizer, and binds each one's
 * OrganizationID dependency to this installer's Id. It reports the feature under a fixed name.
 */
using Castle.Windsor;
using Castle.MicroKernel.Registration;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    [CoverageExcludeAttribute]
    public sealed class ConnectorFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        /// <summary>
        /// OnGetFeatureName returns this value, so changing it changes the name under which the
        /// feature is reported.
        /// </summary>
        public const string Name = "ConnectorCoupledReport";

        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // Binding OrganizationID to this.Id ties the resolved publisher to this installer
            // instance rather than to any other registered organization.
            wc.Container()
                .Register(ApplicationWindsorRegistrationHelper.
                RegisterPresentationModelPublisher<ConnectorModelPublisher>(ApplicationCoreUnitPresentationFamily.Report)
                .DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            // The layout organizer gets the same OrganizationID binding as the publisher, so both
            // resolve against the same Id.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ConnectorFeatureReportLayoutOrganizer>()
                .DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
        }

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
