using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Moq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm;
using Ralsanex.Olm.Cuif.ApplicationLayer;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Reports;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Otdr;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// 064's file jobs on Data/link.iolm (an 800 m link measured at 1550 and 1310 nm, with its traces), opened as the window opens a file
    /// (FileManager's open: OlmStorage.Load, then the measure model takes it as a measurement from a file), with the
    /// models the application builder registers; the instrument manager, the application builder and the status strip
    /// are mocks.
    /// </summary>
    public class OlmFilesTests
    {
        private static readonly string LinkFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm");

        private static IWorkContext Open(string file, Mock<IApplicationBuilder> applicationBuilder)
        {
            IWorkContext workContext = new WorkContext<ServicesFactory>();
            workContext.Services.RegisterService(Mock.Of<IInstrumentManager>(manager => manager.SupportedWavelengths == new SortedList<double, string>()),
                typeof(IInstrumentManager), "InstrumentManager");
            OLMAppModel appModel = new OLMAppModel(workContext);
            appModel.OlmData = appModel.DefaultOlmData;
            workContext.Services.RegisterService(appModel, typeof(IAppModel), "OLMAppModel");
            OlmAppPreferenceModel preferenceModel = new OlmAppPreferenceModel(workContext);
            preferenceModel.SetData();
            workContext.Services.RegisterService(preferenceModel, typeof(IAppPreferenceModel), "OLMAppPrefModel");
            workContext.Services.RegisterService(new OtdrBellcoreOperation(workContext), typeof(IOtdrBellcoreOperation), "OtdrBellcoreOperation");
            workContext.Services.RegisterService(applicationBuilder.Object, typeof(IApplicationBuilder), "ApplicationBuilderService");
            // The status strip shows the opened file's name, which the report writes.
            workContext.Services.RegisterService(Mock.Of<IStatusStripMessageService>(strip => strip.FullFileNameText == Path.GetFileName(file)),
                typeof(IStatusStripMessageService), "StatusStripMessage");
            new OLMMeasureModel(workContext).SetOlmMeasureDataObject(OlmStorage.Load(file), ETraceMode.EAcquisitionModeFromFile);
            return workContext;
        }

        [Fact]
        public void OpenedFileBecomesTheMeasurementAndEnablesSave()
        {
            var applicationBuilder = new Mock<IApplicationBuilder>();

            MeasureModel measureModel = Open(LinkFile, applicationBuilder).Services.GetService<MeasureModel>();

            Assert.Equal(800, measureModel.OLMMeasurement.LinkLength);
            Assert.Equal(new[] { 1550e-9, 1310e-9 }, measureModel.OLMMeasurement.WavelengthsUsed);
            applicationBuilder.Verify(builder => builder.EnableDisableSaveMenu(true));
        }

        /// <summary>
        /// File > Open of a good file, then of one that is no .iolm (refused, its message box closed): File > Save writes
        /// the file still on screen and leaves the refused one as it was.
        /// </summary>
        [Fact]
        public void SaveAfterARefusedOpenWritesTheFileOnScreen()
        {
            string folder = Path.Combine(Path.GetTempPath(), "OlmFilesTestsRefusedOpen");
            Directory.CreateDirectory(folder);
            string good = Path.Combine(folder, "goodA.iolm"), refused = Path.Combine(folder, "victimB.iolm");
            File.Copy(LinkFile, good, true);
            File.SetLastWriteTimeUtc(good, new DateTime(2000, 1, 1));
            File.WriteAllText(refused, "this is not an iolm file at all\n");
            IWorkContext workContext = Open(LinkFile, new Mock<IApplicationBuilder>());
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            using (System.Windows.Forms.Form mainForm = new System.Windows.Forms.Form())
            using (System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 200 })
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                workContext.Services.RegisterService(Mock.Of<Ralsanex.Kernos.UI.Framework.IMainFormService>(service => service.GetMainForm() == mainForm), typeof(Ralsanex.Kernos.UI.Framework.IMainFormService), "MainForm");
                workContext.Services.RegisterService(Mock.Of<IUIManager>(), typeof(IUIManager), "UIManager");
                workContext.Services.RegisterService(Mock.Of<ISoundNotification>(), typeof(ISoundNotification), "SoundNotification");
                FileManager files = new FileManager(workContext);
                MethodInfo open = typeof(FileManager).GetMethod("checkAndOpenFile", BindingFlags.NonPublic | BindingFlags.Instance);
                boxes.Tick += (sender, e) => Ralsanex.Kernos.UI.Framework.Controls.MessageBox.CloseAll();
                boxes.Start();
                try
                {
                    // As File > Open does once its dialog gives the file.
                    open.Invoke(files, new object[] { good });
                    open.Invoke(files, new object[] { refused });
                    bool cancel = false;
                    files.SaveFile(ref cancel);
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                }
            }

            string text = File.ReadAllText(refused);
            DateTime written = File.GetLastWriteTimeUtc(good);
            Directory.Delete(folder, true);
            Assert.Equal("this is not an iolm file at all\n", text);
            Assert.True(written.Year > 2000);
        }

        [Fact]
        public void SavedFileKeepsTheTracesExportReads()
        {
            OlmData data = OlmStorage.Load(LinkFile);
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTests.iolm");

            // As the window's save does (FileManager's save worker).
            OlmStorage.Save(data, file, true);

            SinglePulseTraceCollection traces = OlmStorage.Load(file).OlmMeasures[0].ReportingTraces;
            File.Delete(file);
            Assert.Equal(2, traces.Count);
            Assert.Equal(data.OlmMeasures[0].ReportingTraces[1].Wavelength, traces[1].Wavelength);
            Assert.Equal(data.OlmMeasures[0].ReportingTraces[1].RawSamples, traces[1].RawSamples);
            Assert.IsAssignableFrom<ModuleInformation>(traces[1].UnitA);
        }

        /// <summary>
        /// link.iolm was written without identifiers and opens with none; the identifiers a test configuration gives the
        /// measurement are in the saved file.
        /// </summary>
        [Fact]
        public void SavedFileKeepsItsIdentifiers()
        {
            OlmData data = OlmStorage.Load(LinkFile);
            Assert.Empty(data.OlmMeasures[0].CustomIDList);
            data.OlmMeasures[0].CustomIDList.Add(new Ralsanex.Kernos.Optical.CustomID("OLT", "3"));
            data.OlmMeasures[0].CustomIDList.Add(new Ralsanex.Kernos.Optical.CustomID("ONT", "2"));
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTestsIdentifiers.iolm");

            OlmStorage.Save(data, file, true);

            Ralsanex.Kernos.Optical.CustomIDCollection identifiers = OlmStorage.Load(file).OlmMeasures[0].CustomIDList;
            File.Delete(file);
            Assert.Equal(new[] { "OLT 3", "ONT 2" }, identifiers.Select(identifier => identifier.Name + " " + identifier.Value));
        }

        /// <summary>
        /// A saved element keeps the status flags of the file's 32 bits (the link end, the user's deletion) and none of the
        /// analysis' in-memory flags above them, and reads none set that it did not hold.
        /// </summary>
        [Fact]
        public void SavedElementKeepsItsStoredStatusFlagsAndNoInMemoryOnes()
        {
            OlmData data = OlmStorage.Load(LinkFile);
            LinkElement end = data.OlmMeasures[0].LinkElements[data.OlmMeasures[0].LinkElements.Count - 1];
            end.Status = LinkElementStatus.LinkEnd | LinkElementStatus.Deleted | LinkElementStatus.SendBack;
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTestsStatus.iolm");

            OlmStorage.Save(data, file, true);

            LinkElementCollection elements = OlmStorage.Load(file).OlmMeasures[0].LinkElements;
            File.Delete(file);
            Assert.Equal(LinkElementStatus.LinkEnd | LinkElementStatus.Deleted, elements[elements.Count - 1].Status);
        }

        /// <summary>
        /// Tc element on a splice failing its limit (the link's splice under SimulatedLink's 0.300 dB), its type list's
        /// "unknown" picked: the page asks for the candidate 208 offers as an unknown element, which is one the list shows
        /// (its Unknown entries are the groups that hide an element, which the list leaves out); applied as the presenter
        /// applies it, the splice is retyped in place, and the saved file holds that element and passes, as the view shows.
        /// </summary>
        [Fact]
        public void PickingUnknownForAFailingSpliceRetypesItInPlaceAndTheLinkPasses()
        {
            OlmData data = OlmStorage.Load(LinkFile);
            OlmMeasurement measurement = data.OlmMeasures[0];
            measurement.Thresholds = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm")).OlmMeasures[0].Thresholds;
            LinkElementType picked = LinkElementType.Unknown;
            Mock<IMvpPresenterLinkView> presenter = new Mock<IMvpPresenterLinkView>();
            presenter.Setup(p => p.ChangeElementType(It.IsAny<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement>(), It.IsAny<LinkElementType>(), It.IsAny<int>()))
                .Callback<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement, LinkElementType, int>((element, type, ratio) => picked = type);
            using (LinkViewPage page = new LinkViewPage { linkView = new LinkView() })
            {
                typeof(LinkViewPage).GetField("presenter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, presenter.Object);
                page.ChangeElement(new Ralsanex.Olm.Cuif.MvpBase.VariableDataElement<string>(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_UNKNOWN, string.Empty));
            }

            LinkAnalysis analysis = new LinkAnalysis(measurement);
            LinkElement change = analysis.GetAllowedLinkElementChanges(measurement.LinkElements[1]).Cast<LinkElement>().First(candidate => candidate.Type == picked);
            analysis.ChangeLinkElement(measurement.LinkElements[1], change);
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTestsRetyped.iolm");
            OlmStorage.Save(data, file, true);
            OlmMeasurement saved = OlmStorage.Load(file).OlmMeasures[0];
            File.Delete(file);

            Assert.Equal(0, saved.LinkElements[1].SubLinkElements.Count);
            Assert.Equal(LinkElementType.UndefinedCandidate, saved.LinkElements[1].Type);
            Assert.Equal(Ralsanex.Kernos.MeasureState.WellPerformed, new ThresholdsValidator(saved.Thresholds, double.NaN, saved).Validate(saved));
        }

        /// <summary>
        /// A key pressed on the link page before any measurement has been shown on it (no link view made yet) is no error.
        /// </summary>
        [Fact]
        public void AKeyOnTheLinkPageBeforeAnyLinkIsShownIsNoError()
        {
            using (LinkViewPage page = new LinkViewPage())
            {
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(page, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Right) });

                Assert.Null(page.linkView);
            }
        }

        [Fact]
        public void ReportPacksTheFieldsTheLinkViewAndTheOtdrGraph()
        {
            string report = Path.Combine(Path.GetTempPath(), "OlmFilesTests.mht");
            IWorkContext workContext = Open(LinkFile, new Mock<IApplicationBuilder>());

            // As the window's report does with the OTDR graphic enabled (the default).
            Assert.True(MhtmlReportFactory.Create(report).SaveFile(workContext, OlmAcquisitionImageFormat.OTDRBellcoreGraph));

            string text = File.ReadAllText(report);
            File.Delete(report);
            Assert.Contains("FileName:\tlink.iolm", text);
            Assert.Contains("OLMLinkLoss:\t", text);
            Assert.Matches("LinkViewIcon:\t<img src=\"cid:[^\"]*LinkView.png\"/>", text);
            Assert.Matches("Content-ID: <[^>]*LinkView.png>", text);
            Assert.Matches("OtdrGraphIcon:\t<img src=\"cid:[^\"]*OTDRGraph.png\"/>", text);
            Assert.Matches("Content-ID: <[^>]*OTDRGraph.png>", text);
        }

        [Fact]
        public void ReportColoursALinkLossPastItsMaximumRed()
        {
            // link.iolm with its thresholds enabled and its 1550 nm maximum link loss at 0.6 dB (its loss there is 1.342 dB;
            // 1310 nm has no limit).
            OlmData data = OlmStorage.Load(LinkFile);
            data.OlmMeasures[0].Thresholds.Enabled = true;
            ((Ralsanex.Otdr.Threshold.BasicThreshold)data.OlmMeasures[0].Thresholds.Otdr[0]).MaximumSpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 0.6, Applicable = true };
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTestsLossLimit.iolm"), report = Path.ChangeExtension(file, ".mht");
            OlmStorage.Save(data, file);
            IWorkContext workContext = Open(file, new Mock<IApplicationBuilder>());

            Assert.True(MhtmlReportFactory.Create(report).SaveFile(workContext, OlmAcquisitionImageFormat.OTDRBellcoreGraph));

            string text = File.ReadAllText(report);
            File.Delete(report);
            File.Delete(file);
            Assert.Contains("OLMLinkLossStatus:\tRed", text);
            Assert.Contains("OLMLinkLossStatus:\tGreen", text);
        }

        [Fact]
        public void ReportColoursALinkOrlAndALengthPastTheirLimitsRedAndWithinThemGreen()
        {
            // link.iolm (800 m) with its thresholds enabled, a minimum ORL of 40 dB and a maximum link length at 1550 nm:
            // an ORL of 20 dB and a 0.5 km maximum fail, an ORL of 45 dB and a 1 km maximum pass.
            foreach (var expected in new[] { Tuple.Create(20.0, 500.0, "Red"), Tuple.Create(45.0, 1000.0, "Green") })
            {
                OlmData data = OlmStorage.Load(LinkFile);
                data.OlmMeasures[0].Thresholds.Enabled = true;
                var threshold = (Ralsanex.Otdr.Threshold.BasicThreshold)data.OlmMeasures[0].Thresholds.Otdr[0];
                threshold.SpanOrl = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 40, Applicable = true };
                threshold.MaximumSpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = expected.Item2, Applicable = true };
                foreach (Ralsanex.Olm.LinkResult result in data.OlmMeasures[0].LinkResults)
                {
                    result.Orl = expected.Item1;
                }

                string file = Path.Combine(Path.GetTempPath(), "OlmFilesTestsOrlLengthLimit.iolm"), report = Path.ChangeExtension(file, ".mht");
                OlmStorage.Save(data, file);
                IWorkContext workContext = Open(file, new Mock<IApplicationBuilder>());

                Assert.True(MhtmlReportFactory.Create(report).SaveFile(workContext, OlmAcquisitionImageFormat.OTDRBellcoreGraph));

                string text = File.ReadAllText(report);
                File.Delete(report);
                File.Delete(file);
                Assert.Contains("OLMLinkOrlStatus:\t" + expected.Item3, text);
                Assert.Contains("LinklengthStatus:\t" + expected.Item3, text);
            }
        }

        [Fact]
        public void ExportWritesABellcoreFileAWavelength()
        {
            IWorkContext workContext = Open(LinkFile, new Mock<IApplicationBuilder>());
            // The reporting traces the file keeps, one a wavelength.
            OlmData data = OlmStorage.Load(LinkFile);
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTests.sor");
            string error;

            Assert.True(workContext.Services.GetService<IOtdrBellcoreOperation>().Save(data, file, FileFormat.Bellcore200, out error, true));

            foreach (double wavelength in data.OlmMeasures[0].WavelengthsUsed)
            {
                string written = Path.Combine(Path.GetTempPath(), string.Format("OlmFilesTests_{0:F0}.sor", wavelength * 1e9));
                Assert.Equal(wavelength, new FileConverter().Load(written).SinglePulseTraces[0].Wavelength, 12);
                File.Delete(written);
            }
        }

        [Fact]
        public void ExportOfAMeasurementWithoutTracesIsRefusedAsInsufficient()
        {
            IWorkContext workContext = Open(LinkFile, new Mock<IApplicationBuilder>());
            string file = Path.Combine(Path.GetTempPath(), "OlmFilesTests.sor");
            string error;

            OlmData data = OlmStorage.Load(LinkFile);
            data.OlmMeasures[0].ReportingTraces.Clear();

            bool saved = workContext.Services.GetService<IOtdrBellcoreOperation>().Save(data, file, FileFormat.Bellcore200, out error, true);

            Assert.False(saved);
            Assert.Equal("InsufficientData", error);
        }

        /// <summary>
        /// File > Save, once more, of power-meter readings taken without an OLM acquisition or an opened file: the data the
        /// save writes holds no OLM measurement, and no trace file is made from it, as on the first save.
        /// </summary>
        [Fact]
        public void ResaveOfPowerMeterReadingsAloneWritesNoTraceFile()
        {
            IWorkContext workContext = new WorkContext<ServicesFactory>();
            workContext.Services.RegisterService(Mock.Of<Ralsanex.Kernos.UI.Framework.IMainFormService>(), typeof(Ralsanex.Kernos.UI.Framework.IMainFormService), "MainForm");
            workContext.Services.RegisterService(Mock.Of<IAppPreferenceModel>(), typeof(IAppPreferenceModel), "OLMAppPrefModel");
            MeasureModel measureModel = new OLMMeasureModel(workContext);
            measureModel.PMMeasurement = new List<Ralsanex.Umm.IMeasure> { new Ralsanex.Kernos.Optical.PMMeasure() };
            // As the first save leaves it.
            new FileManager(workContext).IsFileSavedFirstTime = false;
            // As the save builds the data it writes.
            OlmData data = new OlmData();
            data.OlmMeasures.Add(measureModel.OLMMeasurement);
            data.PMMeasures.Add((Ralsanex.Kernos.Optical.PMMeasure)measureModel.PMMeasurement[0]);
            string error;

            bool saved = new OtdrBellcoreOperation(workContext).Save(data, Path.Combine(Path.GetTempPath(), "OlmFilesTestsPowerMeter.sor"), FileFormat.Bellcore200, out error, true);

            Assert.False(saved);
            Assert.Equal(string.Empty, error);
        }
    }
}
