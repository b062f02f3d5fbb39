using System;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Ralsanex.Protocol.ModuleDetection81x880Types;
using Ralsanex.Protocol.ModuleDetection86xTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 105: the demo module the FTB-8xx application starts on, with the options of the demo store beside 093.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class ModuleDetection81x880Tests
    {
        internal static string DetectionDirectory
        {
            get { return Path.GetDirectoryName(new Uri(typeof(ProtocolOptionsInformation).Assembly.CodeBase).LocalPath); }
        }

        [Fact]
        public void IdentifyDemo_Ftb880_TakesOptionStatesFromTheDemoStoreAndWritesThemBack()
        {
            string store = Path.Combine(DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "77 0 52M 52 Mbit/s rate\n");
            try
            {
                IProtocolModuleManifest manifest = new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb880ModelName).IdentifyDemo();

                Assert.Equal("FTB-880 NetBlazer", manifest.Name);
                Assert.Equal(ModuleIdentifier81x880.ModuleFamilyId, manifest.Id);
                Assert.Equal("Ralsanex.Product81x880.Instrument.InstrumentDotNet81x880", manifest.InstrumentClassName);
                Assert.Equal(ModelType81x880.Ftb880, ((ModuleManifest)manifest).GetModelType());

                var options = (IProtocolOptionsInformationCatalog)manifest.OptionsInformation;
                Assert.False(options.GetOption<OptSK52M>().Status);
                Assert.True(options.GetOption<OptSK10GLAN>().Status);
                Assert.True(options.GetOption<OptSKOTU2>().Status);
                // 12 Ethernet, 15 telecom and 19 demo options, all written back to the store.
                Assert.Equal(46, File.ReadAllLines(store).Length);
                Assert.Contains("77 0 52M 52 Mbit/s rate", File.ReadAllLines(store));
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void IdentifyDemo_Ftb810_HasTheTelecomOptionsOnly_AndAnUnknownModelIsRefused()
        {
            string store = Path.Combine(DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            try
            {
                var options = (IProtocolOptionsInformationCatalog)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo().OptionsInformation;

                Assert.Null(options.GetOption<OptSK10GLAN>());
                Assert.True(options.GetOption<OptSK155M>().Status);
                Assert.Throws<NotSupportedException>(() => new ModuleIdentifier81x880("FTB-999").IdentifyDemo());
            }
            finally
            {
                File.Delete(store);
            }
        }
    }
}
