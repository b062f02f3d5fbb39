using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 014: the Ethernet (86x) capability catalog that the FTB-8xx start builds beside the telecom one, from the
    /// options of the demo module.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class Product86xInstrumentTests
    {
        private static ICapabilityCatalog Build(string modelName)
        {
            IProtocolModuleCapabilitiesManager manager = new ModuleCapabilitiesManager86x();
            manager.Initialize((ModuleManifest)new ModuleIdentifier81x880(modelName).IdentifyDemo());
            return manager.CapabilityCatalog;
        }

        [Fact]
        public void Ftb880_GatesEtherSamOnItsOption_AndThroughModeOnOptionAndModel()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "66 0 ETHERSAM EtherSAM\n");
            try
            {
                ICapabilityCatalog catalog = Build(ModuleIdentifier81x880.Ftb880ModelName);

                Assert.False(catalog.GetCapabilities<IEtherSamCapabilities>().EtherSamEnabled);
                Assert.True(catalog.GetCapabilities<IEthernetThroughModeCapabilities>().EthernetThroughModeEnabled);
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void Ftb810G_HasNoEthernetOptions_SoNoEthernetApplicationIsOffered()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            try
            {
                ICapabilityCatalog catalog = Build(ModuleIdentifier81x880.Ftb810GModelName);

                Assert.False(catalog.GetCapabilities<IEtherSamCapabilities>().EtherSamEnabled);
                Assert.False(catalog.GetCapabilities<IEthernetThroughModeCapabilities>().EthernetThroughModeEnabled);
            }
            finally
            {
                File.Delete(store);
            }
        }
    }
}
