using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Xunit;
using IolmResources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace FastReporter.Tests
{
    /// <summary>
    /// The rules of the iOLM plug-in (157) that its summary page and reports show: the acquisition status text of a
    /// measurement and the verdict of a measure state.
    /// </summary>
    public class OlmPlugTests
    {
        /// <summary>The host's iOLM plug-in opens the OLM trial file (Olm.Tests/Data/make-data.sh) with its measurement.</summary>
        [Fact]
        public void TheHostsPlugOpensAnIolmFile()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            ITestFile file = null;

            Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), MeasurementDirection.None, ref file));

            Assert.Same(plug, file.PrimaryPlugService);
            Assert.IsType<OlmMeasurement>(Assert.Single(file.Measurements).MeasurementReaderObject);
        }

        private static ITestFile Open(PlugServices plug, Ralsanex.Olm.OlmData data, string extension)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "olm-plug-" + System.Guid.NewGuid().ToString("N") + extension);
            Ralsanex.Olm.OlmStorage.Save(data, path);
            try
            {
                ITestFile file = null;
                Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, MeasurementDirection.None, ref file));
                return file;
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        private static Ralsanex.Olm.OlmData TrialData()
        {
            return Ralsanex.Olm.OlmStorage.Load(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
        }

        /// <summary>
        /// A measurement that found no link length (NaN, as the OLM simulator's measurements of an undefined link give) opens:
        /// its receive fiber field parses the formatted length back.
        /// </summary>
        [Fact]
        public void AMeasurementWithoutLinkLengthOpens()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var data = TrialData();
            data.OlmMeasures[0].LinkLength = double.NaN;

            Assert.True(double.IsNaN(((OlmMeasurement)Assert.Single(Open(plug, data, ".iolm").Measurements).MeasurementReaderObject).LinkLength));
        }

        /// <summary>An analysed measurement (its analysis version set as Analyze sets it) saved and opened again keeps that version.</summary>
        [Fact]
        public void AnAnalysedMeasurementOpensAgainWithItsAnalysisVersion()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var data = TrialData();
            data.OlmMeasures[0].SetProductVersion(new AssemblyInformation { AssemblyName = "FastReporter", FileVersion = new System.Version(3, 1, 0, 7) });

            var measurement = (OlmMeasurement)Assert.Single(Open(plug, data, ".iolm").Measurements).MeasurementReaderObject;
            Assert.Equal(new System.Version(3, 1, 0, 7), measurement.GetProductVersion().FileVersion);
        }

        /// <summary>
        /// A bidirectional file (207's measurement over both directions) opens as iOLM BDR, and a test configuration (a measure
        /// without link elements) as the configuration type the plug-in's pages compare with the common resources.
        /// </summary>
        [Fact]
        public void BidirectionalAndConfigurationFilesOpen()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var bidir = new Ralsanex.Olm.OlmData();
            bidir.OlmBidirectionalMeasures.Add(new Ralsanex.Olm.OlmBidirectionalMeasurement(TrialData().OlmMeasures[0], TrialData().OlmMeasures[0]) { LinkLength = 800 });
            var config = TrialData();
            config.OlmMeasures[0].LinkElements.Clear();

            var bdr = Open(plug, bidir, ".iolmbdr");
            var cfg = Open(plug, config, ".iolmcfg");

            Assert.Equal("iOLM BDR", bdr.FileType);
            Assert.IsType<Ralsanex.Olm.OlmBidirectionalMeasurement>(Assert.Single(bdr.Measurements).MeasurementReaderObject);
            Assert.Equal(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config, Assert.Single(cfg.Measurements).MeasurementType);
        }

        /// <summary>iOLM > Create bidirectional files names the new file with the extension of the plug-in's bidirectional files.</summary>
        [Fact]
        public void TheBidirectionalFileToCreateIsAnIolmbdrFile()
        {
            using (var form = BidirectionalCreation())
            {
                Assert.Equal(".iolmbdr", form.Controls.Find("lbl_extension", true).Single().Text);
            }
        }

        /// <summary>
        /// iOLM > Create bidirectional files with auto naming, its saved suffix (00012) restored: clicked into for editing,
        /// the suffix shows its number (12) and, left, the same padded suffix the next file takes.
        /// </summary>
        [Fact]
        public void TheRestoredAutoNamingSuffixIsKeptWhenEdited()
        {
            string type = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.FileNameType;
            string suffix = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.AutoNameSuffix;
            Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.FileNameType = "AutoName";
            Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.AutoNameSuffix = "00012";
            try
            {
                using (var form = BidirectionalCreation())
                {
                    var box = form.Controls.Find("txtSuffix", true).Single();
                    void raise(string focusEvent) => typeof(System.Windows.Forms.Control).GetMethod(focusEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { System.EventArgs.Empty });

                    raise("OnEnter");
                    Assert.Equal("12", box.Text);
                    raise("OnLeave");
                    Assert.Equal("00012", box.Text);
                }
            }
            finally
            {
                Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.FileNameType = type;
                Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBiDirectionalFileCreatorObject.AutoNameSuffix = suffix;
            }
        }

        /// <summary>
        /// A bidirectional file's Summary reads its link length (157.53 m) in the report settings' unit shown beside it (km),
        /// whatever unit the thread's formatter is in (metres, as a new one starts).
        /// </summary>
        [Fact]
        public void ABidirectionalFilesLinkLengthReadsInTheUnitBesideIt()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var bidir = new Ralsanex.Olm.OlmData();
            bidir.OlmBidirectionalMeasures.Add(new Ralsanex.Olm.OlmBidirectionalMeasurement(TrialData().OlmMeasures[0], TrialData().OlmMeasures[0]) { LinkLength = 157.53 });
            var formatter = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter;
            Ralsanex.Otdr.OtdrFormatter.CurrentFormatter = new Ralsanex.Otdr.OtdrFormatter();
            try
            {
                IMeasurement measurement = Assert.Single(Open(plug, bidir, ".iolmbdr").Measurements);

                Field length = measurement.MeasurementData[IolmResources.Summary].GroupsList["Results"].Fields["LinkLength"];
                Assert.Equal("km", length.Unit);
                Assert.Equal(0.1575.ToString("F4", System.Globalization.CultureInfo.CurrentCulture), length.Value);
            }
            finally
            {
                Ralsanex.Otdr.OtdrFormatter.CurrentFormatter = formatter;
            }
        }

        /// <summary>
        /// A test configuration keeps its type when its measurement data is built again, as Csv import's splitter type does:
        /// its summary keeps the link definition's splitter type, which the Summary tab reads.
        /// </summary>
        [Fact]
        public void AConfigurationBuiltAgainKeepsItsLinkDefinition()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var config = TrialData();
            config.OlmMeasures[0].LinkElements.Clear();
            IMeasurement measurement = Assert.Single(Open(plug, config, ".iolmcfg").Measurements);
            string standard = Ralsanex.FastReporter.Common.Properties.Resources.StandardSplitterType;

            measurement.UpdateMeasurements(new Field("SplitterType", standard, standard));

            Assert.Equal(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config, measurement.TestFile.FileType);
            Assert.Equal(standard, measurement.MeasurementData[IolmResources.Summary].GroupsList["Link Defintion"].Fields["SplitterType"].Value);
        }

        /// <summary>
        /// The Summary tab's test settings name the wavelength of the index and backscatter they show: a single-mode
        /// measurement's read 1550 nm.
        /// </summary>
        [Fact]
        public void TheTestSettingsNameTheWavelengthOfTheirIndexAndBackscatter()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            IMeasurement measurement = Assert.Single(Open(plug, TrialData(), ".iolm").Measurements);

            var settings = measurement.MeasurementData[IolmResources.Summary].GroupsList["Test Settings"].Fields;

            Assert.Equal("IOR (1550 nm)", settings["IOR1550"].Caption);
            Assert.Equal("Backscatter (1550 nm)", settings["Backscatter1550"].Caption);
        }

        /// <summary>
        /// A single-mode test configuration shows the index and backscatter of its 1550 nm settings (a wavelength in
        /// metres, 1.55e-06, as 167 adds it).
        /// </summary>
        [Fact]
        public void ASingleModeConfigurationShowsItsIndexAndBackscatterAt1550()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var config = TrialData();
            config.OlmMeasures[0].LinkElements.Clear();
            config.OlmMeasures[0].FiberInformation.Code = Ralsanex.Kernos.Optical.FiberCode.SingleMode;
            IMeasurement measurement = Assert.Single(Open(plug, config, ".iolmcfg").Measurements);

            var settings = measurement.MeasurementData[IolmResources.Summary].GroupsList["Test Settings"].Fields;

            Assert.Equal("IOR (1550 nm)", settings["IOR1550"].Caption);
            Assert.Equal("Backscatter (1550 nm)", settings["Backscatter1550"].Caption);
        }

        /// <summary>
        /// The iOLM Elements tab's table (175's element table, with the plug-in's display settings) has a column for each
        /// fiber section between two elements, with its loss at each wavelength.
        /// </summary>
        [Fact]
        public void TheElementTableHasTheFiberSectionsBetweenElements()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var data = TrialData();
            foreach (LinkElement element in data.OlmMeasures[0].LinkElements)
                foreach (OlmPhysicalEvent e in element.PhysicalEvents)
                    if (element.PreviousFiberSection != null)
                        e.PreviousFiberSection = new Ralsanex.Otdr.FiberSection { Length = element.PreviousFiberSection.Length, Loss = 0.1, Attenuation = 0.35e-3 };
            var measurements = System.Linq.Enumerable.ToList(Open(plug, data, ".iolm").Measurements);

            var table = Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.OtdrOlmElementTable.GetInstance().GetMergeTableWithoutLoadingFileInApplication(measurements, measurements,
                Ralsanex.FastReporter.OLMPlug.ServiceRepository.OlmSettings, null, OlmProperties.CreateInstance(), null, plug.FastReporterHaServiceProvider.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IReportSettings>());

            var sections = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<System.Data.DataColumn>(table.Columns), c => c.ColumnName.StartsWith("Section_")));
            Assert.Equal(2, sections.Count);
            var first = Assert.IsType<Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table.SectionDetails>(table.Rows[0][sections[0]]);
            Assert.Equal(2, first.AttenuationLoss.Count);
        }

        /// <summary>Export to SOR (176's utilities behind the iOLM ribbon's button): the trial measurement gives a SOR file of each wavelength's trace.</summary>
        [Fact]
        public void ExportToSorWritesASorFileForEachWavelength()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "olm-sor-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                bool acceptAll = true, done = true, okToAll = false, showOkToAll = false;
                string overwrite = string.Empty, exportPath = string.Empty;
                var opened = new System.Collections.Generic.List<string>();
                var export = new Ralsanex.FastReporter.OtdrOlm.UI.Classes.ExportToSorUtilities(ref acceptAll, ref overwrite, ref done, ref okToAll, ref showOkToAll, null, null,
                    new System.Collections.Generic.List<ITestFile>(), new System.Collections.Generic.List<ITestFile>(), new System.Collections.Generic.List<IMeasurement>(), ref opened);

                export.GenerateSor(folder, (System.IO.Path.Combine(folder, "link.iolm"), TrialData(), string.Empty), Ralsanex.FastReporter.iOLM.Classes.IolmFileExportMode.SaveOnly, ref exportPath);

                Assert.Equal(2, System.IO.Directory.GetFiles(folder, "*.sor").Length);
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Export to SOR of a measurement with a test identifier (as a job's test gives) lists for opening the files it
        /// wrote, one a wavelength, each with one ".sor".
        /// </summary>
        [Fact]
        public void ExportToSorWithATestIdentifierListsTheFilesItWrote()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "olm-sor-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                bool acceptAll = true, done = true, okToAll = false, showOkToAll = false;
                string overwrite = string.Empty, exportPath = string.Empty;
                var opened = new System.Collections.Generic.List<string>();
                var export = new Ralsanex.FastReporter.OtdrOlm.UI.Classes.ExportToSorUtilities(ref acceptAll, ref overwrite, ref done, ref okToAll, ref showOkToAll, null, null,
                    new System.Collections.Generic.List<ITestFile>(), new System.Collections.Generic.List<ITestFile>(), new System.Collections.Generic.List<IMeasurement>(), ref opened);

                export.GenerateSor(folder, (System.IO.Path.Combine(folder, "link.iolm"), TrialData(), "Fiber7"), Ralsanex.FastReporter.iOLM.Classes.IolmFileExportMode.SaveOnly, ref exportPath);

                Assert.Equal(System.IO.Directory.GetFiles(folder, "*.sor").OrderBy(f => f), opened.OrderBy(f => f));
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        /// <summary>The fiber view the iOLM plug-in shows for several measurements (176's base over 209's link view) is built around its link view.</summary>
        [Fact]
        public void TheFiberViewIsBuiltAroundItsLinkView()
        {
            var services = HostServices.Create();
            var window = new Moq.Mock<IHaViewControllerServices>();
            window.Setup(w => w.GraphContextMenu).Returns(new System.Windows.Forms.ContextMenuStrip());
            services.RemoveService<IHaViewControllerServices>();
            services.AddService(window.Object);
            new PlugServices { FastReporterHaServiceProvider = services }.InitPlug();

            var view = Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmFiberView.GetOlmGraphInstance();

            System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control c) => System.Linq.Enumerable.SelectMany(System.Linq.Enumerable.Cast<System.Windows.Forms.Control>(c.Controls), x => System.Linq.Enumerable.Prepend(All(x), x));
            Assert.Contains(All(view), c => c is Ralsanex.Olm.UI.LinkView.LinkFiberView);
        }

        /// <summary>
        /// Add element on a section: the position typed in the application's unit (km) is stored as the element's
        /// position in meters (0.15 km: 150 m).
        /// </summary>
        [Fact]
        public void AnElementAddedOnASectionStandsAtThePositionTyped()
        {
            new PlugServices { FastReporterHaServiceProvider = HostServices.Create() }.InitPlug();
            Ralsanex.Olm.OlmMeasurement measure = TrialData().OlmMeasures[0];

            Assert.Equal(150.0, Ralsanex.FastReporter.OLMPlug.Classes.UI.AddElementDecider.GetElementPositionToAdd(measure, 0.15, null), 6);
        }

        /// <summary>The Custom elements dialog (Summary tab) places its grid, panels and buttons from its resources: with
        /// only its texts there, all four buttons stood at the form's corner and no grid showed.</summary>
        [Fact]
        public void TheCustomElementsDialogPlacesItsGridAndButtons()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralsanex.FastReporter.OLMPlug.Classes.UI.CustomElements));
            var places = new System.Collections.Generic.HashSet<object>();
            foreach (var name in new[] { "btnAdd", "btnDelete", "btnOK", "buttonCancel" }) Assert.True(places.Add(resources.GetObject(name + ".Location")), name);

            Assert.DoesNotContain(null, places);
            Assert.Equal(System.Windows.Forms.DockStyle.Fill, resources.GetObject("panel2.Dock"));
            Assert.Equal(System.Windows.Forms.DockStyle.Bottom, resources.GetObject("panel1.Dock"));
        }

        /// <summary>
        /// Job validation, iOLM tab, Custom elements confirmed with the coupler C1 deleted and C10 kept: only C1's
        /// thresholds go, C10 keeps its coupler loss and reflectance limits and its limit per fiber type.
        /// </summary>
        [Fact]
        public void ADeletedCustomElementTakesOnlyItsOwnThresholds()
        {
            var tab = JobValidatorTab();
            var thresholds = tab.OlmJobValidator.Thresholds;
            var perFiber = new System.Collections.Generic.List<Ralsanex.FastReporter.iOLM.Classes.CustomElementThresholdInfo>();
            foreach (var name in new[] { "C1", "C10" })
            {
                foreach (var limit in new[] { IolmResources.MAXIMUM_COUPLER_LOSS, IolmResources.MAXIMUM_COUPLER_REFLECTANCE })
                {
                    thresholds.ElementThresholds.Add(new ThresholdItem(limit + ";" + name, string.Empty, new Field("IsApply", true, true), new RangeField(string.Empty, 0.5, "dB", 3, 0, 5, 0.5), null, 1550));
                }
                perFiber.Add(new Ralsanex.FastReporter.iOLM.Classes.CustomElementThresholdInfo { Name = name, Type = LinkElementType.Coupler, FailValue = 0.5 });
            }
            typeof(Ralsanex.FastReporter.OLMPlug.Classes.JobValidator.Thresholds).GetProperty("CustomElementThresholds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(thresholds, new System.Collections.Generic.Dictionary<Ralsanex.Otdr.FiberTypes, System.Collections.Generic.Dictionary<double, System.Collections.Generic.List<Ralsanex.FastReporter.iOLM.Classes.CustomElementThresholdInfo>>>
                {
                    { Ralsanex.Otdr.FiberTypes.OS2, new System.Collections.Generic.Dictionary<double, System.Collections.Generic.List<Ralsanex.FastReporter.iOLM.Classes.CustomElementThresholdInfo>> { { 1550, perFiber } } },
                });
            var elements = new System.Collections.Generic.List<Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmCustomElement>
            {
                new Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmCustomElement("C1", LinkElementType.Coupler, new CustomElementDataCollection(), null) { CustomElementState = Ralsanex.FastReporter.OLMPlug.Classes.UI.CustomElementState.Deleted },
                new Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmCustomElement("C10", LinkElementType.Coupler, new CustomElementDataCollection(), null),
            };

            // What Custom elements' OK hands on (UpdateCustomElementField) with the dialog's elements.
            tab.GetType().GetMethod("UpdateElementThresholdsList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tab, new object[] { elements, false });

            Assert.Equal(new[] { IolmResources.MAXIMUM_COUPLER_LOSS + ";C10", IolmResources.MAXIMUM_COUPLER_REFLECTANCE + ";C10" },
                thresholds.ElementThresholds.Cast<ThresholdItem>().Select(item => item.Name).Where(name => name.Contains(";C1")));
            Assert.Equal("C10", Assert.Single(perFiber).Name);
        }

        /// <summary>
        /// iOLM Project properties, partial load: a count typed with more digits than an int holds leaves Apply disabled
        /// (the box takes digits only).
        /// </summary>
        [Fact]
        public void APartialLoadCountTooLargeForANumberLeavesApplyDisabled()
        {
            StartPlugWithTemplate();
            using (var dialog = new Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages.OlmProjectProperties())
            {
                dialog.Controls.Find("partialLoadFileActivationCount", true).Single().Text = "99999999999";

                Assert.False(dialog.Controls.Find("btnApplyPartialLoad", true).Single().Enabled);
            }
        }

        [Fact]
        public void EachAcquisitionEndHasItsOwnStatusText()
        {
            Assert.Equal(IolmResources.Completed, OlmFileProcessing.GetAquisitionStatus(CompletionStatus.Completed));
            Assert.Equal(IolmResources.StoppedByUser, OlmFileProcessing.GetAquisitionStatus(CompletionStatus.Aborted));
            Assert.Equal(IolmResources.HardwareError, OlmFileProcessing.GetAquisitionStatus(CompletionStatus.HardwareError));
            Assert.Equal(IolmResources.NotCompleted, OlmFileProcessing.GetAquisitionStatus(CompletionStatus.NotDone));
            // A status with no text of its own shows nothing.
            Assert.Equal(string.Empty, OlmFileProcessing.GetAquisitionStatus(CompletionStatus.InvalidResults));
        }

        [Fact]
        public void OnlyAPassingMeasureStatePassesAndDoubtfulOnesFail()
        {
            Assert.Equal(Verdict.Pass, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.Pass));
            Assert.Equal(Verdict.Fail, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.Fail));
            // 207's validator gives a link loss or length past its limit as ExceedThresholdFail (the report's status).
            Assert.Equal(Verdict.Fail, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.ExceedThresholdFail));
            Assert.Equal(Verdict.Fail, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.PassWithRisk));
            Assert.Equal(Verdict.Fail, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.NotTested));
            Assert.Equal(Verdict.Unknown, OlmFileProcessing.GetVerdictFromMeasureState(MeasureState.Incomplete));
        }

        /// <summary>
        /// The thresholds an opened measurement lists (167, 175) keep the comparison that fails a value: a maximum (losses,
        /// reflectances, attenuation, link length) fails above its limit, a minimum (link ORL, minimum link loss or length)
        /// below it.
        /// </summary>
        [Fact]
        public void TheMeasurementsThresholdsFailAMaximumAboveItsLimitAndAMinimumBelowIt()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            int graded = 0;
            foreach (ThresholdItem item in Assert.Single(Open(plug, TrialData(), ".iolm").Measurements).MeasurementThresholds)
            {
                double limit = System.Convert.ToDouble(item.FailValue.Value);
                if (item.ComparisonOperator == ThresholdComparator.None || limit == 0 || double.IsNaN(limit)) continue;
                item.IsApply.Value = true;
                bool minimum = item.Name.StartsWith("Min", System.StringComparison.OrdinalIgnoreCase) || item.Name.Contains("ORL");
                double step = System.Math.Abs(limit) / 2;
                Assert.True((minimum ? Verdict.Pass : Verdict.Fail) == item.GetVerdict(limit + step), item.Name + " above " + limit);
                Assert.True((minimum ? Verdict.Fail : Verdict.Pass) == item.GetVerdict(limit - step), item.Name + " below " + limit);
                graded++;
            }
            Assert.True(graded >= 5, graded.ToString());
        }

        /// <summary>
        /// Thresholds tab: the maximum link loss an opened measurement lists (167), typed in 162's threshold grid, is
        /// taken within its range (10 dB) and refused "Out of Range" beyond it (20 dB), the grid's threshold keeping 10 dB.
        /// </summary>
        [Fact]
        public void AMaximumLinkLossTypedWithinItsRangeIsTakenAndOneBeyondItRefused()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            ThresholdItem item = Assert.Single(Open(plug, TrialData(), ".iolm").Measurements).MeasurementThresholds
                .Cast<ThresholdItem>().First(threshold => threshold.Name == IolmResources.MAXIMUM_LINK_LOSS);
            using (var form = new System.Windows.Forms.Form())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                var grid = new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid { Dock = System.Windows.Forms.DockStyle.Fill, ThresholdItems = new ThresholdItemCollection { item } };
                form.Controls.Add(grid);
                form.Show();
                int refusals = 0;
                // The grid's "Out of Range" message box, closed as the user's OK does.
                timer.Tick += (s, e) =>
                {
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(open => open != form).ToList())
                    {
                        refusals++;
                        box.Close();
                    }
                };
                timer.Start();
                var flex = grid.grdThreshold;
                int row = Enumerable.Range(flex.Rows.Fixed, flex.Rows.Count - flex.Rows.Fixed).Single(r => flex.GetDataDisplay(r, grid.ThresholdTitle) == item.Name);
                int col = Enumerable.Range(0, flex.Cols.Count).Single(c => flex.Cols[c].Caption == "Fail");
                System.Action<string> type = text =>
                {
                    Assert.True(flex.StartEditing(row, col));
                    flex.Editor.Text = text;
                    // The grid changes the NaN symbol of the culture (Mono: the UI culture) while it checks an entry: the runner's invariant one
                    // is read-only, a user's is not.
                    var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)culture.Clone();
                    try
                    {
                        flex.FinishEditing();
                    }
                    finally
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                    }
                };

                type("10");
                Assert.Equal(0, refusals);
                Assert.Equal(10.0, System.Convert.ToDouble(grid.ThresholdItems.Single().FailValue.Value));

                type("20");
                Assert.Equal(1, refusals);
                Assert.Equal(10.0, System.Convert.ToDouble(grid.ThresholdItems.Single().FailValue.Value));
            }
        }

        /// <summary>
        /// Thresholds tab, a minimum link length typed (1 km, the program's unit): the page hands the row the measurement
        /// lists (175's) to 167's threshold operations, which write it to the measurement as its minimum link length.
        /// </summary>
        [Fact]
        public void AMinimumLinkLengthSetOnItsListedRowReachesTheMeasurement()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            IMeasurement measurement = Assert.Single(Open(plug, TrialData(), ".iolm").Measurements);
            ThresholdItem item = measurement.MeasurementThresholds.Cast<ThresholdItem>()
                .Single(threshold => threshold.Name == Ralsanex.FastReporter.Common.Properties.Resources.MinLinkLength);
            item.FailValue.Value = 1.0;
            item.IsApply.Value = true;

            new OlmThresholdOperations().UpdateWavelengthIndependentThresholds(item, measurement, Ralsanex.Otdr.FiberTypes.OS2, "iOLM");

            Assert.Equal(1000, ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds.MinimumLinkLength.Fail, 6);
        }

        /// <summary>
        /// Thresholds tab, a maximum link loss typed on the 1550 nm row of the trial file (its 1550 nm set, 1.359 dB measured,
        /// its thresholds applied): the row carries its set's wavelength (the Wavelengths list shows it), the page hands it to
        /// 167's threshold operations, and the Summary tab, made again as its page does, shows the loss over 1.0 dB as failed.
        /// </summary>
        [Fact]
        public void AMaximumLinkLossTypedOnItsWavelengthsRowFailsTheSummarysLinkLoss()
        {
            var plug = new PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var data = TrialData();
            data.OlmMeasures[0].Thresholds.Enabled = true;
            IMeasurement measurement = Assert.Single(Open(plug, data, ".iolm").Measurements);
            ThresholdItem item = measurement.MeasurementThresholds.Cast<ThresholdItem>()
                .Single(threshold => threshold.Name == IolmResources.MAXIMUM_LINK_LOSS && threshold.WaveLength == 1550);
            item.FailValue.Value = 1.0;

            OlmThresholdOperations.UpdateWavelengthDependentThresholds(item, measurement, false, Ralsanex.Otdr.FiberTypes.OS2, "iOLM");
            measurement.BuildMeasurementData();

            Assert.Equal(Verdict.Fail, measurement.MeasurementData[IolmResources.Summary].GroupsList["Results"].Fields["LinkLoss1550"].Verdict);
        }

        /// <summary>
        /// The host's Results window on the plug-in's pages: the trial file's Summary shown, then the Identification tab (as a
        /// close leaves it) while another file (0.5000 km) is selected and its pages built; its Summary, once chosen, reads it.
        /// </summary>
        [Fact]
        public void ASummaryBuiltAgainBesideTheShownTabReadsTheSelectedFileOnceChosen()
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var host = HostServices.Create();
            // The host's services are shared by the assembly's tests (the first registration wins): this test's stand-ins
            // take their place and the earlier ones are put back after it.
            var restore = new System.Collections.Generic.List<System.Action>();
            void standIn<T>()
            {
                T earlier = host.GetService<T>();
                host.RemoveService<T>();
                host.AddService((T)new CdPmdTests.Host.Service(typeof(T)).GetTransparentProxy());
                restore.Add(() => { host.RemoveService<T>(); if (earlier != null) host.AddService(earlier); });
            }
            standIn<IMeasurementWindowServices>();
            standIn<IFileWindowServices>();
            standIn<IIdentifiersWindowServices>();
            standIn<Ralsanex.FastReporter.ContractLayer.Interfaces.IMeasurementSelectionService>();
            standIn<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>();
            var plug = new PlugServices { FastReporterHaServiceProvider = host };
            plug.InitPlug();
            ITestFile first = Open(plug, TrialData(), ".iolm");
            var data = TrialData();
            data.OlmMeasures[0].LinkLength = 500;
            ITestFile second = Open(plug, data, ".iolm");
            var mainForm = (Ralsanex.FastReporter.HostApplication.MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Ralsanex.FastReporter.HostApplication.MainForm));
            System.GC.SuppressFinalize(mainForm);
            services.AddService(mainForm);
            try
            {
                using (var window = new Ralsanex.FastReporter.HostApplication.DockContent.ResultWindow())
                {
                    void select(ITestFile file)
                    {
                        host.GetService<IMeasurementWindowServices>().SelectedMeasurements = file.Measurements.ToList();
                        host.GetService<IFileWindowServices>().SelectedFiles = new System.Collections.Generic.List<ITestFile> { file };
                        ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IMeasurementSelectionService>())).Results["OrderedSelectedMeasurements"] = file.Measurements.ToList();
                        Ralsanex.FastReporter.HostApplication.UIConroller.ViewController.BuildPages(file.Measurements.ToList(), false, window, plug.ViewControllerServices);
                    }

                    window.Show();
                    select(first);
                    System.Windows.Forms.TabPage summary = window.GetTabPage("Summary");
                    window.SelectedTabPage = summary;
                    window.SelectedTabPage = window.tabpageIdentification;
                    select(second);
                    window.SelectedTabPage = summary;

                    var results = summary.Controls.Find("grdResults", true).Single().Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                    Assert.Contains(0.5.ToString("F4", System.Globalization.CultureInfo.CurrentCulture) + " km",
                        ((System.Data.DataView)results.DataSource).Cast<System.Data.DataRowView>().SelectMany(row => row.Row.ItemArray).OfType<string>());
                }
            }
            finally
            {
                services.RemoveService<Ralsanex.FastReporter.HostApplication.MainForm>();
                restore.ForEach(action => action());
            }
        }

        /// <summary>
        /// A modal dialog disables the main form and enables it again (Mono raises each ribbon panel's EnabledChanged): while
        /// it is up the iOLM buttons stay grey, whatever selection its work leaves; enabled again, each takes its rule
        /// (Analyze on for an iOLM measurement, Bidir element details off with no bidirectional element selected).
        /// </summary>
        [Fact]
        public void TheIolmButtonsStayGreyUnderAModalDialogAndTakeTheirRulesAfter()
        {
            var host = HostServices.Create();
            // The measurement and file windows are stand-ins for this test (the host's services are shared, see above).
            var restore = new System.Collections.Generic.List<System.Action>();
            void standIn<T>()
            {
                T earlier = host.GetService<T>();
                host.RemoveService<T>();
                host.AddService((T)new CdPmdTests.Host.Service(typeof(T)).GetTransparentProxy());
                restore.Add(() => { host.RemoveService<T>(); if (earlier != null) host.AddService(earlier); });
            }
            standIn<IMeasurementWindowServices>();
            standIn<IFileWindowServices>();
            try
            {
                var plug = new PlugServices { FastReporterHaServiceProvider = host };
                plug.InitPlug();
                ITestFile file = Open(plug, TrialData(), ".iolm");
                host.GetService<IMeasurementWindowServices>().SelectedMeasurements = file.Measurements.ToList();
                host.GetService<IFileWindowServices>().SelectedFiles = new System.Collections.Generic.List<ITestFile> { file };
                var ribbon = ((Ralsanex.FastReporter.OlmPlug.ViewControllerServices)plug.ViewControllerServices).OlmRibbonTab;
                bool enabled(string button) => ((DevComponents.DotNetBar.BaseItem)ribbon.GetType()
                    .GetField(button, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ribbon)).Enabled;
                using (var mainForm = new System.Windows.Forms.Form())
                {
                    mainForm.Controls.Add(plug.ViewControllerServices.GetRibbonTab().RibbonPanel);
                    mainForm.Show();
                    mainForm.Enabled = false;
                    Assert.DoesNotContain(new[] { "btnSetAsLinkStart", "btnChangeElement", "btnProperties", "btnAnalyse" }, enabled);
                    mainForm.Enabled = true;
                    Assert.True(enabled("btnAnalyse"));
                    Assert.False(enabled("btnBidirElementDetails"));
                }
            }
            finally
            {
                restore.ForEach(action => action());
            }
        }

        /// <summary>
        /// The loopback wizard's summary grid (170's BaseLoopbackGrid, as LoopbackSummary fills it) shows each value of
        /// the summary table on the first row under the grid column of its own name, beside the grid's fixed column.
        /// </summary>
        [Fact]
        public void TheLoopbackSummaryGridShowsEachValueUnderItsOwnColumn()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Pair");
            table.Columns.Add("Status");
            table.Rows.Add("1", "Pass");
            using (var summary = new Ralsanex.FastReporter.Loopback.UI.BaseLoopbackGrid())
            {
                summary.SetDataSource(table);
                var grid = summary.Controls.OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
                Assert.Equal("1", grid[1, grid.Cols["Pair"].Index]);
                Assert.Equal("Pass", grid[1, grid.Cols["Status"].Index]);
            }
        }

        /// <summary>
        /// The loopback wizard's first step with thresholds from a configuration on (as it was last left) while the
        /// configuration chosen earlier in the session has since been deleted: its panel opens, drops the missing file and
        /// holds Next until another is chosen.
        /// </summary>
        [Fact]
        public void TheLoopbackConfigurationPanelOpensWhenItsChosenFileIsGone()
        {
            var data = Loopback();
            data.CommonData.AutoDocumentationData.ApplyThresholdsFromConfig = true;
            SessionSettings.LoopbackConfigInformation = new Ralsanex.FastReporter.iOLM.Winforms.Classes.ConfigFileInfo
            {
                FileName = "gone.iolmcfg",
                FullFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".iolmcfg"),
            };
            try
            {
                using (var panel = new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.LoopbackConfiguration(data))
                {
                    Assert.Null(SessionSettings.LoopbackConfigInformation);
                    Assert.False(panel.EnableNextButton);
                }
            }
            finally
            {
                SessionSettings.LoopbackConfigInformation = null;
            }
        }

        /// <summary>
        /// Custom pulses, under a culture whose decimal separator is a comma: a first trace of 2.5 µs opens on the list's
        /// "2.5 µs" entry, and OK keeps it at 2.5 µs.
        /// </summary>
        [Fact]
        public void ACustomPulseOf2Point5MicrosecondsOpensAndIsKeptUnderACommaCulture()
        {
            StartPlug();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            string port = Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SORSeletedPort;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var pulses = new Ralsanex.Olm.CustomSorPulseCollection { new Ralsanex.Olm.CustomSorPulse { Wavelength = double.NaN, Pulse = 2.5e-6, AcquisitionTime = System.TimeSpan.FromSeconds(5) } };
                using (var form = new Ralsanex.FastReporter.OLMPlug.Classes.UI.AddCustomPulseForm(pulses))
                {
                    form.Show();
                    Assert.Equal("2.5 µs", form.Controls.Find("cmbPulseList", true).Single().Text);

                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();

                    Assert.Equal(2.5e-6, Assert.Single(form.CustomSorPulseCollection).Pulse, 12);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.SORSeletedPort = port;
            }
        }

        /// <summary>
        /// The element matching tolerance (loopback summary's Set tolerance): Default, then Apply, stores the default 5 m
        /// in place of the tolerance set before (20 m).
        /// </summary>
        [Fact]
        public void TheDefaultToleranceIsStoredOnApply()
        {
            StartPlug();
            var properties = OlmProperties.CreateInstance();
            double tolerance = properties.ElementTolerance;
            properties.ElementTolerance = 20;
            try
            {
                using (var dialog = new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.SetTolerance())
                {
                    dialog.Show();
                    ((System.Windows.Forms.Button)dialog.Controls.Find("btnEventMatchingDefault", true).Single()).PerformClick();
                    ((System.Windows.Forms.Button)dialog.Controls.Find("btnApply", true).Single()).PerformClick();

                    Assert.Equal(5, properties.ElementTolerance, 6);
                }
            }
            finally
            {
                properties.ElementTolerance = tolerance;
            }
        }

        // The plug-in's dialogs and pages that ReporterDialogLayoutTests opens, each made as its caller makes it once the
        // plug-in has started on the host's services (the common resources, a measurement window with nothing selected).
        private static void StartPlug()
        {
            var services = HostServices.Create();
            services.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            var window = new Moq.Mock<IMeasurementWindowServices>();
            window.Setup(w => w.SelectedMeasurements).Returns(new System.Collections.Generic.List<IMeasurement>());
            services.AddService(window.Object);
            new PlugServices { FastReporterHaServiceProvider = services }.InitPlug();
        }

        // The data of a unidirectional loopback that PlugServices.CreateLoopBackUniDirFile_Click hands to the wizard's steps.
        private static Ralsanex.FastReporter.OLMPlug.Classes.Loopback.PlugData Loopback()
        {
            StartPlug();
            var process = new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.ManualLoopbackProcess<OlmMeasurementCollection>(
                Ralsanex.FastReporter.OLMPlug.ServiceRepository.CommonResourceManager, Ralsanex.FastReporter.Loopback.LoopbackCreationType.Unidirectional,
                new System.Collections.Generic.Dictionary<Ralsanex.FastReporter.Loopback.LoopbackCreationType, string>());
            process.PlugSpecificData.CommonData = process.CommonData;
            return process.PlugSpecificData;
        }

        internal static System.Windows.Forms.Control BidirectionalCreation()
        {
            StartPlug();
            return new Ralsanex.FastReporter.OLMPlug.Classes.UI.OlmBidirectionalCreationForm(new System.Collections.Generic.List<MatchedFilePair>());
        }

        internal static System.Windows.Forms.Control LoopLocalizationStep() => new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.LoopbackBefore(Loopback());

        internal static System.Windows.Forms.Control LoopbackSummaryStep() => new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.LoopbackSummary(Loopback());

        internal static System.Windows.Forms.Control LoopbackConfigurationPanel() =>
            new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.LoopbackConfiguration(Loopback()) { Dock = System.Windows.Forms.DockStyle.Fill };

        internal static System.Windows.Forms.Control ToleranceDialog()
        {
            StartPlug();
            return new Ralsanex.FastReporter.OLMPlug.Classes.Loopback.SetTolerance();
        }

        internal static System.Windows.Forms.Control AddCustomElementDialog()
        {
            StartPlug();
            return new Ralsanex.FastReporter.OtdrPlug.UI.AddCustomElementForm(false);
        }

        internal static System.Windows.Forms.Control CustomElementSelectionDialog()
        {
            StartPlug();
            return new Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.CustomElementSelection(new System.Collections.Generic.List<Ralsanex.FastReporter.iOLM.Classes.CustomElementInfo>
            {
                new Ralsanex.FastReporter.iOLM.Classes.CustomElementInfo { ElementName = "Patch", IsApply = true },
            });
        }

        // The iOLM tab of the job validation dialog: the host's dialog shows its panel; the factory template gives the
        // plug-in's settings (thresholds per fiber type) as the host's start does.
        internal static System.Windows.Forms.Control JobValidatorPanel() => JobValidatorTab().superTabControlPanelOLM;

        private static Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.JobValidatorOlmTab JobValidatorTab()
        {
            StartPlugWithTemplate();
            return new Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls.JobValidatorOlmTab();
        }

        private static void StartPlugWithTemplate()
        {
            StartPlug();
            var template = new System.Xml.XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.Properties.Resources).Assembly
                       .GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
            {
                template.Load(stream);
            }

            OlmProperties.CreateInstance().InitOlmSettings(template, template);
        }
    }
}
