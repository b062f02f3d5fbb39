using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 093: the demo product identification, whose application options come from the XML store, matched by ID.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class DetectionTests
    {
        public sealed class OptReportA : ProtocolOptionDescription { public OptReportA() : base("OPT-A", "OPT-A", "Report A", 0) { } }
        public sealed class OptReportB : ProtocolOptionDescription { public OptReportB() : base("OPT-B", "OPT-B", "Report B", 1) { } }

        [Serializable]
        public sealed class ProductOptions : ProtocolOptionsInformation
        {
            protected override void OnFillAvailableOptionListForDemoMode(List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
            {
                availableOptionList.Add(new OptReportA());
                availableOptionList.Add(new OptReportB());
            }
        }

        private sealed class ProductRegistry : IProtocolProductRegistry
        {
            public string SoftwareProductOfficialName { get { return "Test Product"; } }
            public string SoftwareProductShortName { get { return "TP"; } }
            public string PackageVersion { get { return "2.1.3"; } }
            public string BuildVersion { get { return "2.1.3.44"; } }
            public IList<string> NonStandardVersions { get { return new List<string>(); } }
            public IList<string> HotFixVersions { get { return new List<string>(); } }
            public string CopyrightFrom { get { return "2010"; } }
            public string CopyrightTo { get { return "2012"; } }
            public IDictionary<int, IProtocolApplicationRegistry> ApplicationRegistries { get; set; }
        }

        private sealed class ApplicationRegistry : IProtocolApplicationRegistry
        {
            public string ApplicationTitle { get { return "Test Application"; } }
            public string InstallPath { get { return "App.exe"; } }
        }

        private sealed class ProductIdentifier : ProtocolProductIdentifier<ProtocolProductManifest, ProductOptions>
        {
            public ProductIdentifier()
                : base(new ProductIdentificationInfo
                {
                    ModuleFamilyId = 7,
                    SupportedModuleModelNames = new List<string> { "FTB-1" },
                    DemoOptionsFilename = "TestProductDemoOptions.xml",
                    ProductRegistry = new ProductRegistry { ApplicationRegistries = new Dictionary<int, IProtocolApplicationRegistry> { { 1, new ApplicationRegistry() } } }
                }, new ProductManifestParameters())
            {
            }
        }

        [Fact]
        public void IdentifyDemo_BuildsTheProductAndRestoresApplicationOptionsById()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "TestProductDemoOptions.xml");
            File.WriteAllText(store,
                "<ProtocolOptionsInformationStorageXml><OptionsInformationStorageXml><OptionInformationStorageXml>" +
                "<ID>OPT-B</ID><Name>OPT-B</Name><Status>false</Status><OptionIndex>9</OptionIndex>" +
                "</OptionInformationStorageXml></OptionsInformationStorageXml></ProtocolOptionsInformationStorageXml>");
            try
            {
                var identifier = new ProductIdentifier();

                IProtocolProductManifest product = identifier.IdentifyDemo(new ModuleManifest { Id = 7, ModelName = "FTB-1" });

                Assert.Equal("Test Product", ((IProductManifest)product).Name);
                Assert.Equal("2.1 SP3", product.BaselinePackageVersionString);
                var application = (IProtocolApplicationManifest)product.Applications[0];
                Assert.Equal("Test Application", application.Name);
                var options = (IProtocolOptionsInformationCatalog)application.OptionsInformation;
                Assert.True(options.GetOption<OptReportA>().Status);
                Assert.False(options.GetOption<OptReportB>().Status);

                Assert.Null(identifier.IdentifyDemo(new ModuleManifest { Id = 7, ModelName = "FTB-2" }));
            }
            finally
            {
                File.Delete(store);
            }
        }

        [Fact]
        public void DemoTextStoreAppliesALineWithoutADescription()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "TestProductDemoOptions.txt");
            File.WriteAllText(store, "0 0 OPT-A\n1 0 OPT-B Report-B\n");
            try
            {
                var options = new ProductOptions();
                options.Initialize(new ProtocolOptionsInformationStorage(store), (object)null);

                Assert.False(options.GetOption<OptReportA>().Status);
                Assert.False(options.GetOption<OptReportB>().Status);
            }
            finally
            {
                File.Delete(store);
            }
        }
    }
}
