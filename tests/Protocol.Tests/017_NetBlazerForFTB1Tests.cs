using System.IO;
using Microsoft.Win32;
using NetBlazerForFTB1;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.DetectionTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 017's start (NetBlazerForA300.exe /demo) as Main makes its application info: an FTB-860G demo module with its
    /// Ethernet options, the product read from its registry key, and the module catalog the resources manager hands
    /// to the datacom director, which offers the Ethernet test applications of that model.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class NetBlazerForFTB1Tests
    {
        private const string ProductKey = @"SOFTWARE\Ralsanex\Installed Products\Ralsanex\FTB-1\Ftb1NB86x\1.0";

        [Fact]
        public void TheDemoStartGivesAnFtb860GWhoseCatalogOffersTheEthernetBert()
        {
            // The product's key as stubs/start-netblazer.sh seeds it from stubs/registry/netblazer.reg.txt.
            string seed = Path.Combine(Path.GetDirectoryName(typeof(NetBlazerForFTB1Tests).Assembly.Location), "..", "..", "..", "..", "..", "stubs", "registry", "netblazer.reg.txt");
            foreach (string line in File.ReadAllLines(seed))
            {
                string[] parts = line.Split('|');
                if (!line.StartsWith("#") && parts[0].EndsWith(ProductKey))
                {
                    Registry.LocalMachine.CreateSubKey(ProductKey).SetValue(parts[1], parts[2]);
                }
            }
            try
            {
                ILocalInProcClientApplicationInfo info = ApplicationProgramContext<ILocalInProcClientApplicationInfo>
                    .CreateFromCommandLine<LocalInProcApplicationInfoCreator, NetBlazerForA300ApplicationInfoFactory>(new[] { "/demo" }).ApplicationInfo;
                var capabilities = new Ftb86xProductCapabilitiesManager();
                capabilities.Initialize(info.ProductManifest);

                Assert.Equal("FTB-860G", Assert.Single(info.ModuleManifests).ModelName);
                Assert.Equal("FTB-86x NetBlazer", info.ApplicationManifest.Name);
                Assert.True(capabilities.ModuleCatalog.GetCapabilities<IEthernetBertCapabilities>().EthernetBertEnabled);
                Assert.True(capabilities.ModuleCatalog.GetCapabilities<IElvoNixCapabilities>().ElvoNixSupportEnabled);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ProductKey, false);
            }
        }
    }
}
