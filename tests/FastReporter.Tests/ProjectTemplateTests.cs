using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using FastReporter.BL.FileManager;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Olm;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// What the host's factory project template (010's src/FactoryTemplate/FactoryDefault.prjt) gives the
    /// iOLM plug-in for the project jobs behind the licence gate: its project properties, which every project save
    /// writes, and the iOLM configuration that iOLM > Create config copies into a new .iolmcfg.
    /// </summary>
    public class ProjectTemplateTests
    {
        private static XmlDocument FactoryTemplate()
        {
            var template = new XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.Properties.Resources).Assembly
                       .GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
            {
                template.Load(stream);
            }

            return template;
        }

        /// <summary>
        /// The project settings of the host's start (or New Project) from the factory template give the iOLM plug-in
        /// its application standards, none, so the plug-in's project properties, which Save Project, Save As, Save As
        /// Template and FC project export write, hold them.
        /// </summary>
        [Fact]
        public void AProjectFromTheFactoryTemplateWritesTheOlmProjectProperties()
        {
            new PlugServices { FastReporterHaServiceProvider = HostServices.Create() }.InitPlug();
            XmlDocument template = FactoryTemplate();
            OlmProperties.CreateInstance().InitOlmSettings(template, template);

            XmlDocument saved = OlmProperties.CreateInstance().GetOlmProperties();

            Assert.Equal(string.Empty, saved.SelectSingleNode("Project/OLM/ThresholdName").InnerText);
            Assert.Equal(6, saved.SelectSingleNode("Project/OLM/ApplicationThresholds").ChildNodes.Count);
        }

        /// <summary>
        /// iOLM > Create config copies the default project template's iOLM configuration into the new file, named
        /// after it, and the reporting program opens it through its plug-ins in their order: the power meter plug-in
        /// (154) takes the configuration's power meter limits and leaves its iOLM configuration to the iOLM plug-in.
        /// </summary>
        [Fact]
        public void CreateConfigWritesAnIolmConfigurationThatOpensWithItsPowerMeterLimits()
        {
            XmlDocument template = FactoryTemplate();
            Assert.NotNull(template.DocumentElement.SelectSingleNode("OlmData"));
            string folder = Path.Combine(Path.GetTempPath(), "project-template-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string templatePath = Path.Combine(folder, "FactoryDefault.prjt");
            template.Save(templatePath);
            string configPath = Path.Combine(folder, "Site4.iolmcfg");
            IFastReporterServicesProvider services = HostServices.Create();
            var earlier = services.GetService<IApplicationSetting>();
            services.RemoveService<IApplicationSetting>();
            var setting = new Mock<IApplicationSetting> { DefaultValue = DefaultValue.Mock };
            setting.Setup(s => s.DefaultProjectTemplate).Returns(templatePath);
            services.AddService(setting.Object);
            var features = services.GetService<FeatureController>();
            var measurementTypes = features.SupportedMeasurements;
            features.SupportedMeasurements = new List<string> { "iOLM" };
            bool addResources = services.GetService<System.Resources.ResourceManager>() == null;
            if (addResources)
            {
                services.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            }

            try
            {
                var olm = new PlugServices { FastReporterHaServiceProvider = services };
                olm.InitPlug();
                var powerMeter = new Ralsanex.FastReporter.PPMPlug.PlugServices { FastReporterHaServiceProvider = services };
                powerMeter.InitPlug();
                // The project settings of the host's start.
                OlmProperties.CreateInstance().InitOlmSettings(template, template);

                Assert.True((bool)olm.ViewControllerServices.GetType().GetMethod("CreateConfigurationFile", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(olm.ViewControllerServices, new object[] { configPath }));

                Assert.Equal("Site4", OlmStorage.Load(configPath).OlmMeasures.Single().TestName);
                ITestFile file = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully,
                    FileOperations.LoadFileUsingApplicablePlugs(configPath, MeasurementDirection.BA, ref file, new List<IPlugService> { powerMeter, olm }));
                Assert.Equal(new[] { "PM Config", Ralsanex.FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config }, file.Measurements.Select(m => m.MeasurementType));
                var measurement = Assert.IsType<OlmMeasurement>(file.Measurements[1].MeasurementReaderObject);
                Assert.Equal(0.3, Assert.Single(measurement.Thresholds.Otdr).SpliceLoss.Fail);
            }
            finally
            {
                if (addResources)
                {
                    services.RemoveService<System.Resources.ResourceManager>();
                }

                features.SupportedMeasurements = measurementTypes;
                services.RemoveService<IApplicationSetting>();
                services.AddService(earlier);
                Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.FastReporterHaService = services;
                Ralsanex.FastReporter.OLMPlug.ServiceRepository.FastReporterHaService = services;
                Directory.Delete(folder, true);
            }
        }
    }
}
