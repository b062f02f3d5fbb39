using System;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManager;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Ralsanex.Protocol.ModuleDetection81x880Types;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 058 and 061: a module's capability catalog is built from the options of its manifest, and an option counts only
    /// when present and enabled.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class CapabilityTests
    {
        public interface IRateCapabilities : ICapabilities
        {
            bool Rate52MEnabled { get; }
            bool Rate40GEnabled { get; }
        }

        private sealed class RateCapabilities : Capabilities, IRateCapabilities
        {
            private readonly IProtocolOption m_52M;
            private readonly IProtocolOption m_40G;
            public RateCapabilities(IProtocolOption rate52M, IProtocolOption rate40G) { m_52M = rate52M; m_40G = rate40G; }
            public bool Rate52MEnabled { get { return IsOptionEnabled(m_52M); } }
            public bool Rate40GEnabled { get { return IsOptionEnabled(m_40G); } }
        }

        private sealed class RateCapabilitiesManager : ProtocolModuleCapabilitiesManager
        {
            protected override void OnAddModuleCapabilities(IProtocolOptionsInformationCatalog softwareOptionCatalog, IConfigurableCapabilityCatalog capabilityCatalog)
            {
                capabilityCatalog.AddCapabilities<IRateCapabilities>(new RateCapabilities(softwareOptionCatalog.GetOption<OptSK52M>(), softwareOptionCatalog.GetOption<OptSK40G>()));
            }
        }

        [Fact]
        public void Initialize_BuildsTheCatalogFromTheManifestOptions()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "77 0 52M 52 Mbit/s rate\n");
            try
            {
                IProtocolModuleManifest manifest = new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810GModelName).IdentifyDemo();
                IProtocolModuleCapabilitiesManager manager = new RateCapabilitiesManager();

                manager.Initialize((ModuleManifest)manifest);

                IRateCapabilities rates = manager.CapabilityCatalog.GetCapabilities<IRateCapabilities>();
                Assert.False(rates.Rate52MEnabled);
                Assert.True(rates.Rate40GEnabled);
                Assert.Same(manifest, manager.ProtocolModuleManifest);
                Assert.Null(manager.CapabilityCatalog.GetCapabilities<ICapabilities>());
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void Initialize_RefusesAManifestThatIsNoProtocolModuleManifest()
        {
            IProtocolModuleCapabilitiesManager manager = new RateCapabilitiesManager();

            Assert.Throws<InvalidCastException>(() => manager.Initialize(new ModuleManifest()));
        }

        [Fact]
        public void Catalog_TakesOneCapabilitySetPerInterface()
        {
            IConfigurableCapabilityCatalog catalog = new CapabilityFrameworkFactory().CreateCatalog();
            catalog.AddCapabilities<IRateCapabilities>(new RateCapabilities(null, null));

            Assert.False(catalog.GetCapabilities<IRateCapabilities>().Rate52MEnabled);
            Assert.Throws<ArgumentException>(() => catalog.AddCapabilities<IRateCapabilities>(new RateCapabilities(null, null)));
        }
    }
}
