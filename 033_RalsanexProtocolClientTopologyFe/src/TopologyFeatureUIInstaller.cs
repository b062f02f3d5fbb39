using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    /// <summary>
    /// Installs the screen side of the topology feature in a telecom scenario manager's UI presentation: its layout
    /// organizer, which the scenario manager layout organizer takes as ITopologyLayoutOrganizer and hands the
    /// confirmation form builder. The topology models come from the scenario manager's own model publisher.
    /// </summary>
    // Declared nowhere; written from the scenario manager descriptors of 052 and the feature UI installers beside it
    // (ClockSyncFeatureUIInstaller).
    public sealed class TopologyFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        internal const string Name = "Topology";

        protected override string OnGetFeatureName()
        {
            return Name;
        }

        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            IWindsorContainer container = wc.Container();
            container.Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TopologyLayoutOrganizer>().DependsOn(
                    Property.ForKey<OrganizationID>().Eq(base.Id)));
        }
    }
}
