/*
 * Adds the application-level capabilities for this product: it looks up the full-report software
 * option in the options catalog and registers a FullReportCapability wrapping that option item
 * under IFullReportCapability in the configurable capability catalog.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManager;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ProductOptions;

namespace Ralsanex.Protocol.Ftb8xx
{
    public class Ftb8xxApplicationCapabilitiesManager : ProtocolApplicationCapabilitiesManager
    {
        protected override void OnAddApplicationCapabilities(IProtocolOptionsInformationCatalog softwareOptionsCatalog, IConfigurableCapabilityCatalog capabilityCatalog)
        {
            softwareOptionsCatalog.GetOption<OptFtb1UserInterface>();

            IProtocolOption fullReportOptionItem = softwareOptionsCatalog.GetOption<OptFullReport>();
            capabilityCatalog.AddCapabilities<IFullReportCapability>(new FullReportCapability(fullReportOptionItem));
        }
    }
}
