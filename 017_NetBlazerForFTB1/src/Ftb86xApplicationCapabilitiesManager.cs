/*
 * Supplies an application capabilities manager whose capability hook adds nothing, so its catalog
 * holds only what the base class builds.
 */
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManager;

namespace NetBlazerForFTB1
{
    public class Ftb86xApplicationCapabilitiesManager : ProtocolApplicationCapabilitiesManager
    {
        protected override void OnAddApplicationCapabilities(IProtocolOptionsInformationCatalog softwareOptionsCatalog, IConfigurableCapabilityCatalog capabilityCatalog)
        {
        }
    }
}
