using System;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Otdr;
using Ralsanex.Otdr.F200.UI;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using Xunit;

namespace OtdrF200.Tests
{
    /// <summary>
    /// Jobs of the OTDR bidirectional analyser (042) on the trial files of Data (two one-way traces of the 7000
    /// simulator and their bidirectional file): open, create, save, export, thresholds kept in the setup, and its
    /// start on the Kernos host.
    /// </summary>
    public class OtdrF200UITests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "otdrf200-tests-" + Guid.NewGuid().ToString("N"));

        static OtdrF200UITests()
        {
            // As the start script: the FTB-200v2 of the device stand-in, and its pass/fail LED service beside the program.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "native", "bin", "rallelix-device.txt")));
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(bin, "F200LedService.manifest"));
        }

        public OtdrF200UITests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        [Fact]
        public void TheAnalyserStartsOnTheKernosHostWithItsMenusAsProgramMainJoinsThem()
        {
            // As Program.Main: the about content is the application info, the mode is registered, the extension loaded.
            ApplicationMode mode = new ApplicationMode();
            mode.IsBidirectional = true;
            mode.ApplicationView = ApplicationView.Bidirectional;
            ManualMainFormConfiguration configuration = new ManualMainFormConfiguration(new System.Drawing.Size(1024, 768), System.Windows.Forms.FormWindowState.Normal,
                MainFormTitleBarStyle.AutoHideButtonMaximizeEnabled, MainFormStatusBarStyle.Visible);
            using (MainApplication application = new MainApplication(new Ralsanex.Otdr.F200.UI.ApplicationInfo(), configuration))
            {
                application.WorkContext.Services.RegisterService(mode, typeof(ApplicationMode), "ApplicationModeService");
                using (OtdrExtension extension = new OtdrExtension())
                {
                    extension.Load(application.WorkContext);

                    IMenuItemService menu = application.WorkContext.Services.GetService<IMenuItemService>(ApplicationServices.MenuItemService);
                    // With no trace open, saving and the report wait for one.
                    Assert.False(menu.GetMenuItem(new MenuItemID("Home/File/MenuSaveAs")).Enabled);
                    Assert.False(menu.GetMenuItem(new MenuItemID("Home/Export/MenuReport")).Enabled);
                    Assert.Equal("MaxTester 500 OTDR - Bidirectional", application.GetMainForm().Text);
                }
            }
        }

        [Fact]
        public void AnOpenedFileShowsItsWholeTraceOnTheGraphAndItsVerdictOnThePassFailLed()
        {
            ApplicationMode mode = new ApplicationMode();
            mode.IsBidirectional = true;
            mode.ApplicationView = ApplicationView.Bidirectional;
            ManualMainFormConfiguration configuration = new ManualMainFormConfiguration(new System.Drawing.Size(1024, 768), System.Windows.Forms.FormWindowState.Normal,
                MainFormTitleBarStyle.AutoHideButtonMaximizeEnabled, MainFormStatusBarStyle.Visible);
            using (MainApplication application = new MainApplication(new Ralsanex.Otdr.F200.UI.ApplicationInfo(), configuration))
            {
                application.WorkContext.Services.RegisterService(mode, typeof(ApplicationMode), "ApplicationModeService");
                using (OtdrExtension extension = new OtdrExtension())
                {
                    extension.Load(application.WorkContext);
                    TraceManager manager = application.WorkContext.Services.GetService<TraceManager>("TraceManagerService");
                    Factory presenters = application.WorkContext.Services.GetService<Factory>("PresenterFactory");
                    application.GetMainForm().Show();

                    // The file's view holds no manual zoom, so the graph keeps the whole 800 m link and its dB height.
                    manager.ApplicationView = ApplicationView.UnidirectionalA;
                    TextWriter console = Console.Out;
                    StringWriter leds = new StringWriter();
                    Console.SetOut(leds);
                    try
                    {
                        manager.LoadBidirectionalTraceFile(Data("link.mbd"));
                    }
                    finally
                    {
                        Console.SetOut(console);
                    }

                    // The link's 15 dB span loss fails the default thresholds: the pass/fail LED (its service prints each change) shows it.
                    Assert.Equal(MeasureState.Fail, manager.ActiveTraceFile.GlobalThresholdStatus);
                    Assert.EndsWith("F200 LED PassFail: LedStateFail", leds.ToString().Trim());
                    manager.ApplicationView = ApplicationView.Bidirectional;
                    IGraphicPresenter graphic = (IGraphicPresenter)presenters.GetPresenter("Graphic");
                    Assert.InRange(graphic.MaxX - graphic.MinX, 800, 2000);
                    Assert.True(graphic.MaxY > graphic.MinY);

                    // The toolbar steps from the file's first wavelength to the next, and back round from the last.
                    manager.NextWavelength();
                    Assert.Equal(1310e-9, ((BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace).Wavelength, 12);
                    manager.NextWavelength();
                    Assert.Equal(1550e-9, manager.ActiveTraceFile.ActiveWavelength, 12);
                }
            }
        }

        [Fact]
        public void OpeningTheBidirectionalFileGivesItsTraceAndEvents()
        {
            BidirectionalTraceFile file = BidirectionalTraceFile.Load(Data("link.mbd"));

            BidirectionalTrace trace = file.OtdrData.BidirectionalTraces.FindByWavelength(1550e-9);
            Assert.NotNull(trace);
            Assert.Equal(3, trace.BidirectionalPhysicalEvents.Count);
            Assert.InRange(trace.BidirectionalPhysicalEvents[1].Position, 290, 310);
        }

        [Fact]
        public void TwoOneWayFilesMakeABidirectionalTraceAndAMissingWavelengthIsTold()
        {
            TraceFile a = TraceFile.Load(Data("a2b.sor"));
            TraceFile b = TraceFile.Load(Data("b2a.sor"));
            BidirectionalAnalysis analysis = new BidirectionalAnalysis { ThrowOnBuildError = true };

            BidirectionalTraceCollection built = analysis.BuildBidirectionalTrace(a.OtdrData.OtdrTraces, b.OtdrData.OtdrTraces);
            Assert.Single(built);
            // The B to A splice, 500 m from B, pairs with the A to B one 300 m from A.
            Assert.Equal(3, built[0].BidirectionalPhysicalEvents.Count);

            ((SinglePulseTrace)b.OtdrData.OtdrTraces[0]).Wavelength = 1310e-9;
            BuildBidirectionalTraceException refused = Assert.Throws<BuildBidirectionalTraceException>(() => analysis.BuildBidirectionalTrace(a.OtdrData.OtdrTraces, b.OtdrData.OtdrTraces));
            Assert.Empty(refused.BuiltTraces);
        }

        [Fact]
        public void SavingKeepsTheBidirectionalFileWhichOnlyTheNativeFormatHolds()
        {
            BidirectionalTraceFile file = BidirectionalTraceFile.Load(Data("link.mbd"));
            string saved = Path.Combine(this.folder, "saved.mbd");

            // Each wavelength is saved to a file of its own, named with it.
            file.Save(saved);
            Assert.Equal(3, BidirectionalTraceFile.Load(Path.Combine(this.folder, "saved_1310.mbd")).OtdrData.BidirectionalTraces[0].BidirectionalPhysicalEvents.Count);
            Assert.Throws<InvalidOperationException>(() => file.Save(Path.Combine(this.folder, "saved.sor"), FileFormat.Bellcore));
        }

        [Fact]
        public void EachDirectionExportsAsAOneWayBellcoreFile()
        {
            BidirectionalTraceFile file = BidirectionalTraceFile.Load(Data("link.mbd"));
            string ab = Path.Combine(this.folder, "link_A2B.sor");
            string ba = Path.Combine(this.folder, "link_B2A.sor");

            file.ExportAB(ab, FileFormat.Bellcore);
            file.ExportBA(ba, FileFormat.Bellcore);

            // A Bellcore file holds one wavelength: each direction gives a file a wavelength, named with it.
            FileFormat format;
            OtdrData exported = new FileConverter().Load(Path.Combine(this.folder, "link_B2A_1310.sor"), out format);
            Assert.Equal(FileFormat.DorlerexBellcore200, format & FileFormat.DorlerexBellcore200);
            Assert.Equal(1310e-9, Assert.Single(exported.SinglePulseTraces).Wavelength);
            Assert.True(File.Exists(Path.Combine(this.folder, "link_A2B_1550.sor")));
            Assert.Throws<ArgumentException>(() => file.ExportAB(ab, FileFormat.Competitor));
        }

        [Fact]
        public void AnEventIsDeletedFromACopyOfTheTraceAndNoneIsInsertedOverAnother()
        {
            BidirectionalTrace trace = BidirectionalTraceFile.Load(Data("link.mbd")).OtdrData.BidirectionalTraces[0];
            PhysicalEvent splice = trace.TraceAB.PhysicalEvents[1];
            EventAnalysis analysis = new EventAnalysis { Trace = (SinglePulseTrace)trace.TraceAB.Clone() };

            Assert.False(EventAnalysis.CanDeleteEvent(trace.TraceAB.PhysicalEvents[0]));
            analysis.DeleteEvent(splice);
            Assert.Equal(2, analysis.Trace.PhysicalEvents.Count);

            PhysicalEvent probe = new PhysicalEvent { Position = 300, CursorA = 300, CursorB = 300, SubCursorA = 300, SubCursorB = 300 };
            analysis.InsertEvent(probe, false);
            Assert.Equal(3, analysis.Trace.PhysicalEvents.Count);
            Assert.Throws<OverlappingPhysicalEventsException>(() => analysis.InsertEvent(probe, false));
        }

        [Fact]
        public void NewAnalysisSettingsInOneDirectionStillPairTheTracesAndSaySo()
        {
            BidirectionalTrace trace = BidirectionalTraceFile.Load(Data("link.mbd")).OtdrData.BidirectionalTraces[0];
            SinglePulseTrace ab = (SinglePulseTrace)trace.TraceAB;
            ab.PhysicalFiberCharacteristics[0].Ior = 1.47;
            BidirectionalAnalysis analysis = new BidirectionalAnalysis { CheckCompatiblePulse = true, CheckDifferentIorHelixRbs = true, ThrowOnBuildError = true };

            BuildBidirectionalTraceException told = Assert.Throws<BuildBidirectionalTraceException>(() => analysis.BuildBidirectionalTrace(ab, trace.TraceBA));
            Assert.Single(told.BuiltTraces);
            ((SinglePulseTrace)trace.TraceBA).Pulse = ab.Pulse * 2;
            Assert.Empty(Assert.Throws<BuildBidirectionalTraceException>(() => analysis.BuildBidirectionalTrace(ab, trace.TraceBA)).BuiltTraces);
        }

        [Fact]
        public void TheSpanLossPassesUnderItsThresholdAndFailsOverIt()
        {
            BidirectionalTraceFile file = BidirectionalTraceFile.Load(Data("link.mbd"));
            BidirectionalTrace trace = file.OtdrData.BidirectionalTraces[0];
            BasicThreshold threshold = DefaultValue.CreateThreshold(1550e-9, Ralsanex.Kernos.Optical.FiberCode.SingleMode);
            double loss = (trace.TraceAB.SpansLoss + trace.TraceBA.SpansLoss) / 2;

            threshold.SpanLoss.Fail = loss + 0.5;
            Assert.Equal(MeasureState.Pass, threshold.ValidateSpanLoss(trace, true, true, 3));
            threshold.SpanLoss.Fail = loss - 0.5;
            Assert.Equal(MeasureState.Fail, threshold.ValidateSpanLoss(trace, true, true, 3));
            threshold.SpanLoss.Applicable = false;
            Assert.Equal(MeasureState.NotPerformed, threshold.ValidateSpanLoss(trace, true, true, 3));
        }

        [Fact]
        public void TheSetupThresholdsAreStoredAndReadBackByWavelength()
        {
            Ralsanex.Otdr.F200.UI.Configuration.Threshold thresholds = new Ralsanex.Otdr.F200.UI.Configuration.Threshold();
            BasicThreshold nominal = DefaultValue.CreateThreshold(double.NaN, Ralsanex.Kernos.Optical.FiberCode.SingleMode);
            nominal.NominalWavelength = 1550;
            nominal.SpliceLoss.Applicable = false;
            thresholds.BasicThresholds.Add(nominal);

            MemoryStream stream = new MemoryStream();
            new SerializeLight().Serialize(stream, thresholds);
            stream.Position = 0;
            Ralsanex.Otdr.F200.UI.Configuration.Threshold read = (Ralsanex.Otdr.F200.UI.Configuration.Threshold)new SerializeLight().Deserialize(stream);

            // A trace's exact wavelength finds the set of its nominal one.
            BasicThreshold found = read.BasicThresholds.FindByWavelength(1551.2e-9);
            Assert.NotNull(found);
            Assert.False(found.SpliceLoss.Applicable);
            Assert.True(found.ConnectorLoss.Applicable);
            Assert.Null(read.BasicThresholds.FindByWavelength(1310e-9));
        }
    }
}
