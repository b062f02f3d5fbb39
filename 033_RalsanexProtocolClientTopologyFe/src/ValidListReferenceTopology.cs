/*
 * Maps each supported Topology to its localized display name, and maps display names to icons. The
 * constructor registers six topologies in the order the list offers them. GetImageFromEnum
 * converts a value to its name and then looks up the icon by that name.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Application.ModelServices;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public class ValidListReferenceTopology : ValidListReference<Topology>
    {
        public ValidListReferenceTopology()
        {
            Add(Topology.SinglePort, Properties.LanguageResources.Topology_SinglePort);
            Add(Topology.Decouple, Properties.LanguageResources.Topology_Decoupled);
            Add(Topology.SingleThrough, Properties.LanguageResources.Topology_SingleThrough);
            Add(Topology.DualRx, Properties.LanguageResources.Topology_DualRx);
            Add(Topology.DualPort, Properties.LanguageResources.Topology_DualPort);
            Add(Topology.DualThrough, Properties.LanguageResources.Topology_DualThrough);
        }

        public System.Drawing.Image GetImageFromEnum(Topology topology)
        {
            string topologyValue = GetString(topology);
            return GetImageFromString(topologyValue);
        }

        public System.Drawing.Image GetImageFromString(string topology)
        {
            // Names are compared with String.Equals, which is ordinal. SinglePort and DualPort
            // share the coupled icon with the Coupled name, SingleThrough and DualThrough share
            // the through icon, and DualRx has its own icon.
            if (String.Equals(topology, Properties.LanguageResources.Topology_Coupled) ||
                String.Equals(topology, Properties.LanguageResources.Topology_DualPort) ||
                String.Equals(topology, Properties.LanguageResources.Topology_SinglePort))
            {
                return Properties.Resources.Topology_coupled_Icon;
            }
            else if (String.Equals(topology, Properties.LanguageResources.Topology_Decoupled))
            {
                return Properties.Resources.Topology_decoupled_Icon;
            }
            else if (String.Equals(topology, Properties.LanguageResources.Topology_DualRx))
            {
                return Properties.Resources.Topology_dualRx_Icon;
            }
            else if (String.Equals(topology, Properties.LanguageResources.Topology_DualThrough) ||
                String.Equals(topology, Properties.LanguageResources.Topology_SingleThrough))
            {
                return Properties.Resources.Topology_through_Icon;
            }
            else
            {
                // Any string that matches none of these names gets no image, so SetEntryList then
                // gives its button a null image.
                return null;
            }
        }
    }
}
