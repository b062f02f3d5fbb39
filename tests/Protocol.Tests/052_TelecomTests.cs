using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument.ProductManager;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 052: the telecom test applications as the module's options offer them; the dual receive BERT takes the DSn
    /// mappings its pages show (DS3, DS1, DS1 and E1 in DS3).
    /// </summary>
    [Collection("DemoOptionStores")]
    public class TelecomTests
    {
        [Fact]
        public void DualReceive_IsOfferedForTheDsnMappings_WhileItsOptionIsOn()
        {
            var manifest = (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
            IProtocolModuleCapabilitiesManager manager = new ModuleCapabilitiesManager81x880(ModelType81x880.Ftb810);
            manager.Initialize(manifest);
            IDsnPdhCapabilities dsnPdh = manager.CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            Assert.True(dsnPdh.IsDualRxAllowed(DsnPdhMapping.Ds3Ds1));
            Assert.True(dsnPdh.IsDualRxAllowed(DsnPdhMapping.Ds1));
            Assert.False(dsnPdh.IsDualRxAllowed(DsnPdhMapping.E4E3E2E1));

            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "24 0 DUALRX Dual receiver\n");
            try
            {
                manager = new ModuleCapabilitiesManager81x880(ModelType81x880.Ftb810);
                manager.Initialize((ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo());
                Assert.False(manager.CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>().IsDualRxAllowed(DsnPdhMapping.Ds3Ds1));
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void TheCoupledDsnPdhBertPublisherServesTheAutoDetectOfItsGlobalPage()
        {
            // As the Global tab's auto-detect control asks the scenario's container for its model provider.
            using (var container = new Castle.Windsor.WindsorContainer())
            {
                container.Register(Ralsanex.Protocol.Application.Core.ApplicationWindsorRegistrationHelper
                    .RegisterPresentationModelPublisher<Ralsanex.Protocol.Client.Telecom.DsnPdhBertCoupledScenarioPresentationModelPublisher>(default(Ralsanex.Protocol.Application.Core.ApplicationCoreUnitPresentationFamily)));

                Assert.True(container.Kernel.HasComponent(typeof(Ralsanex.Protocol.Client.Telecom.IAutoDetectModelProvider)));
            }
        }
    }
}
