using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 160, the part the CD (155) and PMD (156) plug-ins share: a CD file saved as .cdpmd opens again with its
    /// measure, and the verdict of a CD value follows the CD/PMD rule; the PMD plug-in opens a PMD file and judges it
    /// against the factory template's limit.
    /// </summary>
    public class CdPmdTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "fr-cdpmd-" + Guid.NewGuid().ToString("N") + ".cdpmd");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void ACdFileSavedAsCdPmdOpensWithItsMeasure()
        {
            var data = new OpticalData();
            var measure = new CDMeasure { FiberType = FiberType.G652NondispersionShifted, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.6e-6 };
            measure.FiberLength.Value = 25000;
            data.Measures.Add(measure);

            Assert.True(CdPmdSaveAsOperations.SaveAsFile(file, out _, data));
            var (opticalData, sedaData, fileType) = CdPmdFileOperations.GetOpticalDataOrSedaData(file, null);

            Assert.Null(sedaData);
            Assert.Equal(FileType.native, fileType);
            var read = opticalData.CDMeasures[0];
            Assert.Equal(FiberType.G652NondispersionShifted, read.FiberType);
            Assert.Equal(25000, read.FiberLength.Value);
            Assert.Equal(1.6e-6, read.AnalysisRangeLastWavelength);
        }

        [Fact]
        public void APmdFileOpensThroughThePmdPlugInAndFailsAboveTheFactoryLimit()
        {
            var data = new OpticalData();
            var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd();
            pmd.FiberLength.Value = 25000;
            pmd.Pmd.Value = 1.2e-12;
            data.Measures.Add(pmd);
            Ralsanex.Otdr.SedaStorage.Save(data, file, true);
            var host = new Host();
            host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
            host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            var settings = host.GetService<IApplicationSetting>();
            var template = new XmlDocument();
            template.LoadXml("<Project><Pmd><Apply>true</Apply><pmd>0.5</pmd><CoefficientApply>false</CoefficientApply><Warning/><pmdCoefficient>0.1</pmdCoefficient></Pmd></Project>");
            ((Host.Service)RemotingServices.GetRealProxy(settings)).Results["GetProjectTemplate"] = template;
            settings.DistanceUnit = Unit.km;
            // The predefined thresholds the start installs (010's src/Thresholds, copied beside the tests).
            ((Host.Service)RemotingServices.GetRealProxy(settings)).Results["PredefinedThresholdsPath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Thresholds");
            var plug = new Ralsanex.FastReporter.PMDPlug.PlugServices { FastReporterHaServiceProvider = host };
            // They are read under the user's culture that the start gives (the runner's invariant one takes no decimal
            // separator; Mono's Application.CurrentCulture is the UI culture).
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            plug.InitPlug();
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            foreach (var info in plug.SupportedMeasurementInfo)
                settings.SupportedMeasurements[info] = true;

            ITestFile testFile = null;
            var result = plug.FileServices.LoadFile(file, MeasurementDirection.AB, ref testFile);
            var measurement = testFile.Measurements[0];
            measurement.BuildMeasurementData();

            Assert.Equal(LoadFileResult.LoadedSuccessfully, result);
            Assert.Equal("PMD", measurement.MeasurementType);
            Assert.Equal(Verdict.Fail, measurement.Status);

            // A .pmdb as the plug-in's save of a PMD file writes it (160 over 190's PMD-B writer) opens the same way
            // (the plug-in's thresholds are read once a process).
            var pmdB = new Ralsanex.Pmd.PmdB.PmdB { FiberCouplingType = FiberCouplingType.PolarizationMaintaining, UnitA = new Ralsanex.Pmd.PmdB.UnitInformationPmdB(), Thresholds = new Ralsanex.Pmd.PmdB.PmdBThresholds() };
            pmdB.Pmd.Value = 2e-12;
            pmdB.FiberLength.Value = 4000;
            ((IPmdGraphic)pmdB).Points = new double[3];
            string pmdb = Path.ChangeExtension(file, ".pmdb");
            CdPmdFileOperations.SaveDorlerexCdPmdbFile(new OpticalData { Measures = { pmdB } }, pmdb, FileType.pmdB);
            try
            {
                testFile = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(pmdb, MeasurementDirection.AB, ref testFile));
                Assert.Equal("PMDB", testFile.FileType);
                Assert.Equal("PMD", testFile.Measurements.Single().MeasurementType);

                // The same measure in a .cdpmd: its Thresholds page lists its PMD rows, and a predefined set chosen
                // there (read from its file) becomes the measurement's limits.
                Assert.True(CdPmdSaveAsOperations.SaveAsFile(file, out _, data));
                testFile = null;
                plug.FileServices.LoadFile(file, MeasurementDirection.AB, ref testFile);
                var selected = new List<IMeasurement>(testFile.Measurements);
                ((Host.Service)RemotingServices.GetRealProxy(host.GetService<IMeasurementWindowServices>())).Results["SelectedMeasurements"] = selected;
                ((Host.Service)RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>())).Results["GetTabPage"] = null;
                var page = plug.ViewControllerServices.BuildPages(selected, null).Single(tab => tab.Text == "Thresholds");
                ((Ralsanex.FastReporter.ContractLayer.Interfaces.ITabPage)page).UpdateTabPage(selected);
                var grid = (Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid)page.Controls.Find("thresholdGridDispersion", true).Single();
                Assert.Equal(2, grid.ThresholdItems.Count);
                ((System.Windows.Forms.ComboBox)page.Controls.Find("cboPredefinedThresholds", true).Single()).SelectedItem = "G.652.D";
                var coefficient = selected[0].MeasurementThresholds.Cast<Ralsanex.FastReporter.ContractLayer.ThresholdItem>().Last();
                Assert.Equal(0.2, System.Convert.ToDouble(coefficient.FailValue.Value));
                Assert.True((bool)coefficient.IsApply.Value);
            }
            finally
            {
                File.Delete(pmdb);
            }

            // A .cdpmdx PMD graded against its 1.0 ps maximum (245's ComputePassFail: Failed, Passed, Alarm within its
            // uncertainty) reads Fail, Pass and Warning as its status and its Summary value's verdict.
            string sedax = Path.ChangeExtension(file, ".cdpmdx");
            try
            {
                foreach (var (value, verdict) in new[] { (2.40e-12, Verdict.Fail), (0.50e-12, Verdict.Pass), (1.05e-12, Verdict.Warning) })
                {
                    var thresholds = new Ralsanex.Seda.PmdThresholds { Name = Ralsanex.Seda.ThresholdFiberType.Typical, PmdMax = 1e-12, PmdMaxEnabled = true };
                    var sedaData = new Ralsanex.Seda.SedaData { SoftwareVersions = new AssemblyInformationCollection(), SingleEndedPmd = new Ralsanex.Seda.SingleEndedPmd { Pmd = value, Thresholds = thresholds } };
                    new Ralsanex.Seda.SedaStorage().Seda.SaveSedaMeasurement(sedaData, sedax, true);
                    testFile = null;
                    plug.FileServices.LoadFile(sedax, MeasurementDirection.AB, ref testFile);
                    measurement = testFile.Measurements.Single();
                    measurement.BuildMeasurementData();

                    Assert.Equal(verdict, measurement.Status);
                    Assert.Equal(verdict, measurement.MeasurementData["Summary"].GroupsList["Results"].Fields["PMD value"].Verdict);
                }
            }
            finally
            {
                File.Delete(sedax);
            }
        }

        // A file whose custom ID list holds an empty entry still shows its five identifier fields, and a value typed
        // into one of the fields past the end of the list is kept.
        [Fact]
        public void AnEmptyIdentifierEntryOpensAndAValueTypedPastTheListIsKept()
        {
            var seda = new Ralsanex.Seda.SedaData { CustomIDList = new Ralsanex.Seda.CustomIDCollection { null } };
            var identifiers = typeof(CdPmdFileOperations).Assembly.GetType("Ralsanex.FastReporter.CdPmd.CdPmdCustomIdentifiersInformation");

            var group = (Group)identifiers.GetMethod("BuildCustomIdentifiers").Invoke(null, new object[] { seda, file, 0 });
            identifiers.GetMethod("UpdateCustomIdentifiers", new[] { typeof(Ralsanex.Seda.SedaData), typeof(Field) }).Invoke(null, new object[] { seda, new Field("Identifiers4", "Value", "F12") });

            Assert.Equal(5, group.Fields.Count);
            Assert.Equal("F12", seda.CustomIDList[4].Value);
        }

        /// <summary>
        /// The host's services registry: a service nobody registered is a stand-in that keeps what is set on it and
        /// answers defaults (empty collections, nested stand-ins) or the result a test gives a method.
        /// </summary>
        internal sealed class Host : IFastReporterServicesProvider
        {
            private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

            public void AddService(object service, Type key) => services[key] = service;

            public void AddService<T>(T service) => services[typeof(T)] = service;

            public void RemoveService<T>() => services.Remove(typeof(T));

            /// <summary>Opens a file the way the host does: the plug-in joined to the services, initialised, its
            /// measurement types supported, then its file services' LoadFile.</summary>
            internal static ITestFile Open(IPlugService plug, string path)
            {
                var host = new Host();
                host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
                host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
                var settings = host.GetService<IApplicationSetting>();
                settings.DistanceUnit = Unit.km;
                // The result window holds no tab page yet.
                ((Service)RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>())).Results["GetTabPage"] = null;
                plug.FastReporterHaServiceProvider = host;
                plug.InitPlug();
                foreach (var info in plug.SupportedMeasurementInfo)
                    settings.SupportedMeasurements[info] = true;
                ITestFile testFile = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, MeasurementDirection.AB, ref testFile));
                return testFile;
            }

            public T GetService<T>()
            {
                if (!services.TryGetValue(typeof(T), out var service) && typeof(T).IsInterface)
                    services[typeof(T)] = service = new Service(typeof(T)).GetTransparentProxy();
                return (T)service;
            }

            internal sealed class Service : RealProxy
            {
                internal readonly Dictionary<string, object> Results = new Dictionary<string, object>();

                internal Service(Type type) : base(type)
                {
                }

                public override IMessage Invoke(IMessage msg)
                {
                    var call = (IMethodCallMessage)msg;
                    var method = (MethodInfo)call.MethodBase;
                    var name = method.Name.StartsWith("get_") || method.Name.StartsWith("set_") ? method.Name.Substring(4) : method.Name;
                    if (method.Name.StartsWith("set_"))
                        Results[name] = call.Args[call.ArgCount - 1];
                    else if (!Results.TryGetValue(name, out _))
                        Results[name] = Default(method.ReturnType);
                    return new ReturnMessage(method.Name.StartsWith("set_") ? null : Results[name], null, 0, call.LogicalCallContext, call);
                }

                private static object Default(Type type)
                {
                    if (type == typeof(void))
                        return null;
                    if (type == typeof(string))
                        return string.Empty;
                    if (type.IsValueType)
                        return Activator.CreateInstance(type);
                    if (type.IsInterface)
                        return new Service(type).GetTransparentProxy();
                    return !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
                }
            }
        }

        [Fact]
        public void ACdFileOpensThroughTheCdPlugIn()
        {
            var data = new OpticalData();
            var measure = new Ralsanex.Otdr.CD.SingleEndedCD { FiberType = FiberType.G652NondispersionShifted, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.6e-6 };
            measure.FiberLength.Value = 25000;
            data.Measures.Add(measure);
            Assert.True(CdPmdSaveAsOperations.SaveAsFile(file, out _, data));

            var plug = new Ralsanex.FastReporter.CDPlug.PlugServices();
            var measurement = Host.Open(plug, file).Measurements[0];
            measurement.BuildMeasurementData();

            Assert.Equal("CD", measurement.MeasurementType);
            var pages = plug.ViewControllerServices.BuildPages(new List<IMeasurement> { measurement }, null);
            Assert.Equal(new[] { "Summary", "Thresholds", "Results" }, pages.Select(page => page.Text));
            // The summary's lambda zero table reads the thresholds of its fields, which the file's measure has none of.
            ((Ralsanex.FastReporter.ContractLayer.Interfaces.ITabPage)pages[0]).UpdateTabPage(new List<IMeasurement> { measurement });

            // A predefined set picked on the Thresholds page is the name the measure keeps, though it held no thresholds.
            var host = plug.FastReporterHaServiceProvider;
            host.GetService<IMeasurementWindowServices>().SelectedMeasurements = new List<IMeasurement> { measurement };
            host.GetService<IFileWindowServices>().SelectedType = "CDPMD";
            string thr = Path.ChangeExtension(file, ".thr");
            File.WriteAllText(thr, "<Thresholds><Identification>G.652.D</Identification><CD><Dispersion ApplyMax=\"true\" FailMax=\"2000\"/></CD></Thresholds>");
            plug.GetType().Assembly.GetType("Ralsanex.FastReporter.CDPlug.CDProjectSettings").GetMethod("ParsePredefinedFiles", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { thr });
            File.Delete(thr);
            ((Ralsanex.FastReporter.ContractLayer.Interfaces.ITabPage)pages[1]).UpdateTabPage(new List<IMeasurement> { measurement });
            var list = (System.Windows.Forms.ComboBox)pages[1].GetType().GetField("cboPredefinedThresholds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pages[1]);
            list.SelectedItem = "G.652.D";
            Assert.Equal("G.652.D", ((CDMeasure)measurement.MeasurementReaderObject).Thresholds.Name);
            Assert.Equal("G.652.D", list.Text);

            // A .cdpmdx of the SEDA storage opens through the same plug-in (its thresholds are read once a process).
            string sedax = Path.ChangeExtension(file, ".cdpmdx");
            var cd = new Ralsanex.Seda.SingleEndedCD
            {
                FiberLength = 25000, DispersionSlopeAtLambdaZero = 0.09, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.6e-6,
                RgdDatas = new Ralsanex.Seda.RgdDataCollection { new Ralsanex.Seda.RgdData { Wavelength = 1.55e-6 } },
                Fit = new Ralsanex.Seda.CDFit { Type = Ralsanex.Seda.CDEquationFit.ThreeTermSellmeier, Coefficients = new[] { 0.0, 1.1e12, 1.1e-12 } },
                Thresholds = new Ralsanex.Seda.CDThresholds(),
            };
            new Ralsanex.Seda.SedaStorage().Seda.SaveSedaMeasurement(new Ralsanex.Seda.SedaData { SoftwareVersions = new AssemblyInformationCollection(), SingleEndedCD = cd }, sedax, true);
            try
            {
                ITestFile cdx = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(sedax, MeasurementDirection.AB, ref cdx));
                Assert.Equal("CD", cdx.Measurements.Single().MeasurementType);
            }
            finally
            {
                File.Delete(sedax);
            }
        }

        // The fiber characterization report grades a CD fiber's slope at lambda zero against the project's slope limit:
        // a slope above the limit exceeds it.
        [Fact]
        public void TheFiberCharacterizationReportFailsASlopeAboveTheLimit()
        {
            var data = new OpticalData();
            var measure = new Ralsanex.Otdr.CD.SingleEndedCD { FiberType = FiberType.G652NondispersionShifted, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.52e-6 };
            measure.FiberLength.Value = 25000;
            // Delays of a 25 km fiber with zero dispersion at 1310 nm (a three-term Sellmeier law).
            double b = 0.092e-12 / 1e-18 * 25 / 8, c = b * Math.Pow(1310e-9, 4);
            for (int i = 0; i < 5; i++)
            {
                var rgd = new RgdData { Wavelength = 1500e-9 + i * 5e-9 };
                rgd.RelativeGroupDelay.Value = b * rgd.Wavelength * rgd.Wavelength + c / (rgd.Wavelength * rgd.Wavelength);
                measure.RgdDatas.Add(rgd);
            }
            Ralsanex.Kernos.Optical.GenericSignalProcessing.CDSignalProcessing.ChangeCDFitEquation(measure, CDEquationFit.Cubic);
            data.Measures.Add(measure);
            Assert.True(CdPmdSaveAsOperations.SaveAsFile(file, out _, data));
            var plug = new Ralsanex.FastReporter.CDPlug.PlugServices();
            ClearCdThresholds();
            IMeasurement measurement;
            try
            {
                measurement = Host.Open(plug, file).Measurements[0];
            }
            finally
            {
                ClearCdThresholds();
            }
            measurement.BuildMeasurementData();

            var report = new System.Data.DataSet();
            var table = report.Tables.Add("FiberCharacterizationReport");
            foreach (string column in Enum.GetNames(typeof(Ralsanex.FastReporter.CDPlug.Classes.ExcelExport.FiberCharacterizationReport)))
                table.Columns.Add(column);
            report.Tables.Add("MatchIdList").Rows.Add();
            var matched = report.Tables.Add("MatchedMeasurements");
            matched.Columns.Add("MeasurementID");
            matched.Columns.Add("FullFileName");
            matched.Columns.Add("MatchID");
            matched.Rows.Add(measurement.MeasurementWindowInfo.MeasurementId.Value, measurement.TestFile.FileName, 0);
            var settings = plug.GetType().Assembly.GetType("Ralsanex.FastReporter.CDPlug.CDProjectSettings");
            var slope = (Ralsanex.FastReporter.Contracts.Classes.ThresholdItemMinMax)settings.GetProperty("Slope").GetValue(null);
            var (apply, limit) = (slope.IsApplyMax.Value, slope.FailValueMax.Value);
            slope.IsApplyMax.Value = true;
            slope.FailValueMax.Value = 0.01;
            try
            {
                var excel = plug.GetType().Assembly.GetType("Ralsanex.FastReporter.CDPlug.Classes.ExcelExport.FiberCharacterizationExcelReport");
                excel.GetMethod("FillReportDataSet").Invoke(Activator.CreateInstance(excel, new List<IMeasurement> { measurement }, report), null);
            }
            finally
            {
                slope.IsApplyMax.Value = apply;
                slope.FailValueMax.Value = limit;
            }

            Assert.True(System.Convert.ToDouble(table.Rows[0]["Lambda0Slope"]) > 0.01);
            Assert.Equal(((int)Verdict.Fail).ToString(), table.Rows[0]["Lambda0SlopeStatus"]);
        }

        // A .cdpmdx whose measure holds no thresholds opens, and its 1550 nm result, stored as 1550 * 1e-9 m (a hair
        // above 1.55e-6 m), is the one the measurement window shows at 1550 nm and not the secondary wavelength.
        [Fact]
        public void ACdXFileWithoutThresholdsOpensWithItsResultAt1550Nm()
        {
            string sedax = Path.ChangeExtension(file, ".cdpmdx");
            double nm = 1e-9;
            var cd = new Ralsanex.Seda.SingleEndedCD
            {
                FiberLength = 25000, DispersionSlopeAtLambdaZero = 0.09, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.6e-6,
                RgdDatas = new Ralsanex.Seda.RgdDataCollection { new Ralsanex.Seda.RgdData { Wavelength = 1.55e-6 } },
                Fit = new Ralsanex.Seda.CDFit { Type = Ralsanex.Seda.CDEquationFit.ThreeTermSellmeier, Coefficients = new[] { 0.0, 1.1e12, 1.1e-12 } },
                CDResults = new Ralsanex.Seda.CDResultCollection { new Ralsanex.Seda.CDResult { Wavelength = 1550 * nm, Dispersion = 0.4 }, new Ralsanex.Seda.CDResult { Wavelength = 1310 * nm, Dispersion = 0.01 } },
            };
            new Ralsanex.Seda.SedaStorage().Seda.SaveSedaMeasurement(new Ralsanex.Seda.SedaData { SoftwareVersions = new AssemblyInformationCollection(), SingleEndedCD = cd }, sedax, true);
            ClearCdThresholds();
            try
            {
                var measurement = Host.Open(new Ralsanex.FastReporter.CDPlug.PlugServices(), sedax).Measurements.Single();

                Assert.Equal(400.0, (double)measurement.MeasurementWindowInfo.PlugSpecificFields["Dispersion @ 1550 nm"].Value, 6);
                Assert.Equal(1310.0, (double)measurement.MeasurementData["Summary"].GroupsList["Analysis Settings"].Fields["Secondary Wavelength"].Value, 6);
            }
            finally
            {
                ClearCdThresholds();
                File.Delete(sedax);
            }
        }

        // The CD plug-in reads its predefined thresholds once a process, as it starts: a test that starts one clears them
        // before (when one has started already) and after.
        private static void ClearCdThresholds()
        {
            var assembly = typeof(Ralsanex.FastReporter.CDPlug.PlugServices).Assembly;
            if (assembly.GetType("Ralsanex.FastReporter.CDPlug.ServiceRepository").GetProperty("FastReporterHaService").GetValue(null) != null)
                ((System.Collections.IDictionary)assembly.GetType("Ralsanex.FastReporter.CDPlug.CDProjectSettings").GetProperty("PredefinedThresholdsDictionary").GetValue(null)).Clear();
        }

        /// <summary>
        /// The CD limits of the factory template (Custom's Default) and of the predefined sets the start installs, as
        /// the plug-in reads them: each default limit switched on holds a value that grades (a value past it fails),
        /// and each set grades a fiber's dispersion coefficient at 1550 nm by its standard (17.46 ps/(nm*km), a G.652
        /// fiber's, passes all but G.655.D; 21.07 fails them all).
        /// </summary>
        [Fact]
        public void TheCdFactoryDefaultsAndEachPredefinedSetGiveLimitsThatGrade()
        {
            var plugAssembly = typeof(Ralsanex.FastReporter.CDPlug.PlugServices).Assembly;
            var settings = plugAssembly.GetType("Ralsanex.FastReporter.CDPlug.CDProjectSettings");
            var template = new XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.ApplicationSetting).Assembly.GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
                template.Load(stream);
            var host = new Host();
            host.GetService<IApplicationSetting>().DistanceUnit = Unit.km;
            ((Host.Service)RemotingServices.GetRealProxy(host.GetService<IApplicationSetting>())).Results["GetProjectTemplate"] = template;
            var repository = plugAssembly.GetType("Ralsanex.FastReporter.CDPlug.ServiceRepository").GetProperty("FastReporterHaService");
            var plugHost = repository.GetValue(null);
            repository.SetValue(null, host);
            // The sets are read once a process: they are read again when the plug-in has already listed them.
            var sets = (System.Collections.IDictionary)settings.GetProperty("PredefinedThresholdsDictionary").GetValue(null);
            bool listed = sets.Count > 0;
            try
            {
                var defaults = (ThresholdItemCollection)settings.GetMethod("BuildItemsFromPredefinedThresholds").Invoke(null, new object[] { string.Empty });
                Assert.Equal(8, defaults.Count);
                foreach (ThresholdItem item in defaults)
                {
                    var limit = (Ralsanex.FastReporter.Contracts.Classes.ThresholdItemMinMax)item.Clone();
                    limit.IsApplyMin.Value = limit.IsApplyMax.Value = true;
                    Assert.Equal(Verdict.Pass, limit.GetVerdict((limit.FailValueMin.MinValue + limit.FailValueMax.MaxValue) / 2));
                    Assert.Equal(Verdict.Fail, limit.GetVerdict(limit.FailValueMax.MaxValue + 1));
                    Assert.Equal(Verdict.Fail, limit.GetVerdict(limit.FailValueMin.MinValue - 1));
                }

                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Thresholds");
                if (listed)
                    foreach (string thr in Directory.GetFiles(folder, "*.thr"))
                        settings.GetMethod("ParsePredefinedFiles", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { thr });
                else
                    settings.GetMethod("GetPredefinedApplicationThresholds").Invoke(null, new object[] { folder, "*.thr" });
                string coefficientName = (string)plugAssembly.GetType("Ralsanex.FastReporter.CdPlug.Properties.Resource").GetProperty("DispersionCoeffat1550Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                foreach (string set in new[] { "G.652.D", "G.654.C", "G.655.D", "G.657.A" })
                {
                    var coefficient = ((ThresholdItemCollection)sets[set])[coefficientName];
                    Assert.Equal(set == "G.655.D" ? Verdict.Fail : Verdict.Pass, coefficient.GetVerdict(17.46));
                    Assert.Equal(Verdict.Fail, coefficient.GetVerdict(21.07));
                }
            }
            finally
            {
                if (!listed)
                    sets.Clear();
                if (plugHost != null)
                    repository.SetValue(null, plugHost);
            }
        }

        // A CD limit that a project saves on a system writing a decimal comma reads back the same when the project opens.
        [Fact]
        public void ACdLimitSavedUnderADecimalCommaOpensTheSame()
        {
            var settings = typeof(Ralsanex.FastReporter.CDPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.CDPlug.CDProjectSettings");
            var template = new XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.ApplicationSetting).Assembly.GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
                template.Load(stream);
            var host = new Host();
            ((Host.Service)RemotingServices.GetRealProxy(host.GetService<IApplicationSetting>())).Results["GetProjectTemplate"] = template;
            var repository = typeof(Ralsanex.FastReporter.CDPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.CDPlug.ServiceRepository").GetProperty("FastReporterHaService");
            var plugHost = repository.GetValue(null);
            repository.SetValue(null, host);
            var save = settings.GetMethod("GetCDProjectProperties");
            var open = settings.GetMethod("InitCdSettings");
            var before = (XmlDocument)save.Invoke(null, null);
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                ((Ralsanex.FastReporter.Contracts.Classes.ThresholdItemMinMax)settings.GetProperty("Slope").GetValue(null)).FailValueMax.Value = 0.0875;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                open.Invoke(null, new object[] { save.Invoke(null, null) });

                Assert.Equal(0.0875, System.Convert.ToDouble(((Ralsanex.FastReporter.Contracts.Classes.ThresholdItemMinMax)settings.GetProperty("Slope").GetValue(null)).FailValueMax.Value));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                open.Invoke(null, new object[] { before });
                if (plugHost != null)
                    repository.SetValue(null, plugHost);
            }
        }

        [Fact]
        public void AValueInTheUncertaintyBandFailsAndAWarningStaysAWarning()
        {
            Assert.Equal(Verdict.Pass, CdPmdStatusCalculation.GetVerdict(MeasureState.Pass));
            Assert.Equal(Verdict.Warning, CdPmdStatusCalculation.GetVerdict(MeasureState.Warning));
            Assert.Equal(Verdict.Fail, CdPmdStatusCalculation.GetVerdict(MeasureState.Uncertain));
            Assert.Equal(Verdict.Unknown, CdPmdStatusCalculation.GetVerdict(null));
        }

        /// <summary>
        /// Opens a file through the PMD plug-in, on a host that gives the factory template's PMD limit (0.5 ps) and the
        /// predefined thresholds the start installs, with nothing shown in the result window yet; its measurements are
        /// built and selected.
        /// </summary>
        private static ITestFile OpenPmd(Ralsanex.FastReporter.PMDPlug.PlugServices plug, string path)
        {
            var host = new Host();
            host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
            host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            host.GetService<IApplicationSetting>().DistanceUnit = Unit.km;
            var settings = (Host.Service)RemotingServices.GetRealProxy(host.GetService<IApplicationSetting>());
            var template = new XmlDocument();
            template.LoadXml("<Project><Pmd><Apply>true</Apply><pmd>0.5</pmd><CoefficientApply>false</CoefficientApply><Warning/><pmdCoefficient>0.1</pmdCoefficient></Pmd></Project>");
            settings.Results["GetProjectTemplate"] = template;
            settings.Results["PredefinedThresholdsPath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Thresholds");
            ((Host.Service)RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>())).Results["GetTabPage"] = null;
            plug.FastReporterHaServiceProvider = host;
            // The plug-in reads its predefined sets once a process (on the services it is given): they are read afresh
            // here, and left unread for the next start.
            plug.GetType().Assembly.GetType("Ralsanex.FastReporter.PMDPlug.ServiceRepository").GetProperty("FastReporterHaService").SetValue(null, host);
            var sets = (System.Collections.IDictionary)plug.GetType().Assembly.GetType("Ralsanex.FastReporter.PMDPlug.PmdProjectSettings").GetProperty("PredefinedThresholdsDictionary").GetValue(null);
            sets.Clear();
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            plug.InitPlug();
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            sets.Clear();
            foreach (var info in plug.SupportedMeasurementInfo)
                host.GetService<IApplicationSetting>().SupportedMeasurements[info] = true;
            ITestFile testFile = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, MeasurementDirection.AB, ref testFile));
            testFile.Measurements.ForEach(measurement => measurement.BuildMeasurementData());
            ((Host.Service)RemotingServices.GetRealProxy(host.GetService<IMeasurementWindowServices>())).Results["SelectedMeasurements"] = testFile.Measurements;
            return testFile;
        }

        /// <summary>
        /// Two fibers measured twice each in one file: the statistics page gives each fiber its own minimum, maximum,
        /// average and deviation, under its own fiber id, with each value in its named column.
        /// </summary>
        [Fact]
        public void TheStatisticsPageGivesEachFiberOfAFileItsOwnStatistics()
        {
            var data = new OpticalData();
            foreach (var (fiber, value) in new[] { ("F1", 1e-12), ("F1", 2e-12), ("F2", 5e-12), ("F2", 7e-12) })
            {
                var pmdB = new Ralsanex.Pmd.PmdB.PmdB { UnitA = new Ralsanex.Pmd.PmdB.UnitInformationPmdB(), Thresholds = new Ralsanex.Pmd.PmdB.PmdBThresholds() };
                pmdB.Pmd.Value = value;
                pmdB.FiberLength.Value = 25000;
                pmdB.FiberInformation.Id = fiber;
                ((IPmdGraphic)pmdB).Points = new double[3];
                data.Measures.Add(pmdB);
            }
            Ralsanex.Otdr.SedaStorage.Save(data, file, true);
            var plug = new Ralsanex.FastReporter.PMDPlug.PlugServices();
            var measurements = OpenPmd(plug, file).Measurements;

            var page = plug.ViewControllerServices.BuildPages(measurements, null).Last();
            ((Ralsanex.FastReporter.ContractLayer.Interfaces.ITabPage)page).UpdateTabPage(measurements);
            var grid = (C1.Win.C1FlexGrid.C1FlexGridBase)page.Controls.Find("grdPMDStatistics", true).Single();

            var averages = Enumerable.Range(0, grid.Rows.Count).Where(row => "Average".Equals(grid[row, "Test Date Time"]))
                .Select(row => grid[row, "Fiber ID"] + " " + double.Parse((string)grid[row, "PMD delay"]));
            Assert.Equal(new[] { "F1 1.5", "F2 6" }, averages);
        }

        /// <summary>
        /// A measure saved without a PMD value is graded neither pass nor fail in its statistics row, under the factory
        /// limit that grades a 0.2 ps measure a pass.
        /// </summary>
        [Fact]
        public void AMeasureWithoutAPmdValueIsNotGradedAPass()
        {
            var data = new OpticalData();
            foreach (double value in new[] { 0.2e-12, double.NaN })
            {
                var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd();
                pmd.FiberLength.Value = 25000;
                pmd.Pmd.Value = value;
                data.Measures.Add(pmd);
            }
            Ralsanex.Otdr.SedaStorage.Save(data, file, true);

            var verdicts = OpenPmd(new Ralsanex.FastReporter.PMDPlug.PlugServices(), file).Measurements.Select(measurement => measurement.MeasurementResultData[0].Rows[0]["VerdictPMDDelayFail"]);
            Assert.Equal(new object[] { (int)Verdict.Pass, (int)Verdict.Unknown }, verdicts);
        }

        /// <summary>
        /// The PMD plug-in's result pages: an empty selection gets none, and pages built again after an edit are each
        /// listed once.
        /// </summary>
        [Fact]
        public void AnEmptySelectionGetsNoPmdPagesAndAnEditListsEachPageOnce()
        {
            var data = new OpticalData();
            var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd();
            pmd.FiberLength.Value = 25000;
            pmd.Pmd.Value = 0.2e-12;
            data.Measures.Add(pmd);
            Ralsanex.Otdr.SedaStorage.Save(data, file, true);
            var plug = new Ralsanex.FastReporter.PMDPlug.PlugServices();
            OpenPmd(plug, file);

            Assert.Empty(plug.ViewControllerServices.BuildPages(new List<IMeasurement>(), null));
            plug.ViewControllerServices.UpdateResultData(new Field("Fiber ID", "Fiber ID", "F1"));
            var pages = plug.ViewControllerServices.UpdateResultData(new Field("Fiber ID", "Fiber ID", "F2"));
            Assert.Equal(new[] { "Summary", "Thresholds" }, pages.Select(page => page.Text));
        }

        /// <summary>
        /// A comment typed into a measurement's Comments field, in a .cdpmd file and in a .pmdb file, is still shown
        /// once the measurement's data is built again.
        /// </summary>
        [Fact]
        public void AnEditedCommentStaysWhenTheMeasurementIsBuiltAgain()
        {
            var pmd = new Ralsanex.Otdr.Pmd.SingleEndedPmd();
            pmd.FiberLength.Value = 25000;
            pmd.Pmd.Value = 0.2e-12;
            Ralsanex.Otdr.SedaStorage.Save(new OpticalData { Measures = { pmd } }, file, true);
            var pmdB = new Ralsanex.Pmd.PmdB.PmdB { UnitA = new Ralsanex.Pmd.PmdB.UnitInformationPmdB(), Thresholds = new Ralsanex.Pmd.PmdB.PmdBThresholds() };
            pmdB.Pmd.Value = 0.2e-12;
            pmdB.FiberLength.Value = 25000;
            ((IPmdGraphic)pmdB).Points = new double[3];
            string pmdb = Path.ChangeExtension(file, ".pmdb");
            CdPmdFileOperations.SaveDorlerexCdPmdbFile(new OpticalData { Measures = { pmdB } }, pmdb, FileType.pmdB);
            try
            {
                foreach (string path in new[] { file, pmdb })
                {
                    var testFile = OpenPmd(new Ralsanex.FastReporter.PMDPlug.PlugServices(), path);
                    testFile.UpdateTestFile(new List<Field> { new Field("Comments", "Comments", "Splice redone") });
                    var measurement = testFile.Measurements.Single();
                    measurement.BuildMeasurementData();

                    Assert.Equal("Splice redone", measurement.MeasurementData["Identification"].GroupsList["Additional Information"].Fields["Comments"].Value);
                }
            }
            finally
            {
                File.Delete(pmdb);
            }
        }
    }
}
