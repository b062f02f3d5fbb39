using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.Otdr;
using Ralsanex.Otdr.F200.UI;
using Ralsanex.Otdr.F200.UI.Action;
using Ralsanex.Otdr.F200.UI.ListViewControl;
using Ralsanex.Otdr.F200.UI.Reporting;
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
                MainFormTitleBarStyle.Default, MainFormStatusBarStyle.Full);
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
                MainFormTitleBarStyle.Default, MainFormStatusBarStyle.Full);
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

                    // The link fails the default thresholds (its 800 m span is over the 0 km span length): the pass/fail LED (its service prints each change) shows it.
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
            // The file keeps a section's loss and length: its attenuation is the one over the other.
            BidirectionalFiberSection section = trace.EventTable.OfType<BidirectionalFiberSection>().First();
            Assert.Equal(section.Loss / section.Length, section.Attenuation, 12);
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
            Assert.Throws<InvalidOperationException>(() => file.Save(Path.Combine(this.folder, "saved.sor"), FileFormat.DorlerexBellcore200));
        }

        [Fact]
        public void EachDirectionExportsAsAOneWayBellcoreFile()
        {
            BidirectionalTraceFile file = BidirectionalTraceFile.Load(Data("link.mbd"));
            string ab = Path.Combine(this.folder, "link_A2B.sor");
            string ba = Path.Combine(this.folder, "link_B2A.sor");

            file.ExportAB(ab, FileFormat.DorlerexBellcore200);
            file.ExportBA(ba, FileFormat.DorlerexBellcore200);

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
        public void AnAnalysisUnderANewIndexMovesTheEventsAndSections()
        {
            SinglePulseTrace ba = (SinglePulseTrace)BidirectionalTraceFile.Load(Data("link.mbd")).OtdrData.BidirectionalTraces[0].TraceBA;
            double end = ba.EventTable.SpanEndEvent.Position;
            double ior = ba.FirstPhysicalFiberCharacteristics.Ior;

            // As Trace Settings' Ok with a new index and threshold: the positions of the samples follow the index.
            ba.PhysicalFiberCharacteristics[0].Ior = 1.5;
            new EventAnalysis(ba).Analyse();
            Assert.Equal(end * ior / 1.5, ba.EventTable.SpanEndEvent.Position, 3);
            Assert.Equal(ba.EventTable.SpanEndEvent.Position, ba.SpansLength, 6);
            FiberSection last = ba.EventTable.OfType<FiberSection>().Last();
            Assert.Equal(ba.EventTable.SpanEndEvent.CursorA - last.CursorA, last.Length, 6);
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
            Assert.Equal(MeasureState.NotTested, threshold.ValidateSpanLoss(trace, true, true, 3));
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

        [Fact]
        public void OneSerializerReadsASecondFileWithOtherMembers()
        {
            // ConfigurationStorage keeps one SerializeLight for every load.
            MemoryStream one = new MemoryStream(), two = new MemoryStream();
            new SerializeLight().Serialize(one, DefaultValue.CreateThreshold(double.NaN, Ralsanex.Kernos.Optical.FiberCode.SingleMode));
            Ralsanex.Otdr.F200.UI.Configuration.Threshold thresholds = new Ralsanex.Otdr.F200.UI.Configuration.Threshold();
            thresholds.BasicThresholds.Add(DefaultValue.CreateThreshold(double.NaN, Ralsanex.Kernos.Optical.FiberCode.SingleMode));
            new SerializeLight().Serialize(two, thresholds);
            one.Position = two.Position = 0;
            SerializeLight serializer = new SerializeLight();
            serializer.Deserialize(one);
            Ralsanex.Otdr.F200.UI.Configuration.Threshold read = (Ralsanex.Otdr.F200.UI.Configuration.Threshold)serializer.Deserialize(two);
            Assert.Single(read.BasicThresholds);
        }

        // As Program.Main joins the analyser: the mode registered, the extension loaded, the main form shown, link.mbd opened.
        private static TraceManager Open(MainApplication application, OtdrExtension extension)
        {
            ApplicationMode mode = new ApplicationMode();
            mode.IsBidirectional = true;
            mode.ApplicationView = ApplicationView.Bidirectional;
            application.WorkContext.Services.RegisterService(mode, typeof(ApplicationMode), "ApplicationModeService");
            extension.Load(application.WorkContext);
            // The default setup, not one that a run of the program left in $HOME/OTDR/Configuration.
            application.WorkContext.Services.GetService<ConfigurationStorage>("ConfigurationStorageService").LoadDefault();
            application.GetMainForm().Show();
            TraceManager manager = application.WorkContext.Services.GetService<TraceManager>("TraceManagerService");
            manager.LoadBidirectionalTraceFile(Data("link.mbd"));
            return manager;
        }

        private static MainApplication Host()
        {
            return new MainApplication(new Ralsanex.Otdr.F200.UI.ApplicationInfo(), new ManualMainFormConfiguration(new System.Drawing.Size(1024, 768),
                FormWindowState.Normal, MainFormTitleBarStyle.Default, MainFormStatusBarStyle.Full));
        }

        private static T Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void TheHtmlReportOfAnOpenedFileHoldsItsVerdictFailedChecksAndEvents()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                // As the Report menu's action writes it, once its file is picked.
                ReportFormatter formatter = new ReportFormatter();
                formatter.TraceManager = manager;
                formatter.MainConfiguration = application.WorkContext.Services.GetService<ConfigurationStorage>("ConfigurationStorageService").MainConfiguration;
                formatter.GenerateReport();
                string report = Path.Combine(this.folder, "reports", "link.html");
                ReportFormatter.Save(formatter, report);

                string html = File.ReadAllText(report);
                Assert.Contains(Data("link.mbd"), html);
                // Its verdict is under the pass/fail heading; the failed check (the span length, over the default 0 km) is
                // detailed, and the event table lists the splice 300 m from A.
                int heading = html.IndexOf("Pass/Fail Analysis</h2>") + 23;
                string verdict = html.Substring(heading, html.IndexOf("Detailed Status") - heading);
                Assert.Contains("Fail", verdict);
                Assert.DoesNotContain("Pass", verdict);
                Assert.Contains(">Span Length<", html);
                // The columns are titled with what they hold and its unit; the helix factor reads in percent, as its value holds it.
                Assert.Contains(">Loss A->B (dB)<", html);
                Assert.Contains("0.00 %", html);
                // Event 1, the A end, is reflective seen from B: its row shows the reflectance the file holds.
                int table = html.IndexOf("Event Table</h3>");
                Assert.Contains("<span class=\"style4\">-35.0</span>", html.Substring(table, html.IndexOf("Fiber Section End", table) - table));
                Assert.Contains(Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatSpanLength(manager.ActiveTraceFile.OtdrData.BidirectionalTraces[0].BidirectionalPhysicalEvents[1].Position, false), html);
            }
        }

        [Fact]
        public void ClosingAChangedFileAsksToSaveCancelKeepsItAndNoClosesIt()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                manager.ActiveTraceFile.IsDirty = true;
                int asked = 0;
                DialogResult answer = DialogResult.Cancel;
                using (Timer timer = new Timer { Interval = 100 })
                {
                    // The prompt is the framework's modal message box: answered from the UI thread while it waits.
                    timer.Tick += delegate
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            asked++;
                            box.DialogResult = answer;
                        }
                    };
                    timer.Start();
                    CloseActiveTrace close = new CloseActiveTrace(application.WorkContext);

                    close.Execute();
                    Assert.Equal(1, asked);
                    Assert.True(close.Cancel);
                    Assert.NotNull(manager.ActiveTraceFile);

                    answer = DialogResult.No;
                    close.Execute();
                    Assert.Equal(2, asked);
                    Assert.False(close.Cancel);
                    Assert.Null(manager.ActiveTraceFile);
                }
            }
        }

        [Fact]
        public void ClosingAnUnchangedFileClosesItWithoutAskingAndTheMenusFollow()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                Assert.False(manager.ActiveTraceFile.IsDirty);
                CloseActiveTrace close = new CloseActiveTrace(application.WorkContext);

                close.Execute();
                Assert.False(close.Cancel);
                Assert.Null(manager.ActiveTraceFile);
                // With no trace open, saving and the report wait for one again.
                IMenuItemService menu = application.WorkContext.Services.GetService<IMenuItemService>(ApplicationServices.MenuItemService);
                Assert.False(menu.GetMenuItem(new MenuItemID("Home/File/MenuSaveAs")).Enabled);
                Assert.False(menu.GetMenuItem(new MenuItemID("Home/Export/MenuReport")).Enabled);
            }
        }

        [Fact]
        public void JobInfoEnteredForADirectionIsKeptWithTheSavedFile()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                manager.ApplicationView = ApplicationView.UnidirectionalA;
                using (JobInfoSettingsDialog dialog = new JobInfoSettingsDialog(application.WorkContext))
                {
                    dialog.Show();
                    Factory presenters = application.WorkContext.Services.GetService<Factory>("PresenterFactory");
                    IJobInfoSettingsPresenter job = (IJobInfoSettingsPresenter)presenters.GetPresenter("JobInfoSettings");
                    // The page tells the dialog of a change: its Apply, grey until then, is enabled.
                    Control apply = (Control)typeof(JobInfoSettingsDialog).GetField("buttonApply", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    Assert.False(apply.Enabled);
                    job.JobInformation.CustomerName = "Acme Fibre";
                    job.OperatorA = "Ann";
                    job.SetDirty();
                    Assert.True(apply.Enabled);
                    job.ApplyConfiguration();
                }
                Assert.True(manager.ActiveTraceFile.IsDirty);

                string saved = Path.Combine(this.folder, "job.mbd");
                ((BidirectionalTraceFile)manager.ActiveTraceFile).Save(saved);
                SinglePulseTrace read = (SinglePulseTrace)BidirectionalTraceFile.Load(Path.Combine(this.folder, "job_1550.mbd")).OtdrData.BidirectionalTraces[0].TraceAB;
                Assert.Equal("Acme Fibre", read.JobInformation.CustomerName);
                Assert.Equal("Ann", read.OperatorA);
            }
        }

        [Fact]
        public void TheTraceInfoPageShowsTheTraceValuesAndMarksTheFailedOnes()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                application.WorkContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService)
                    .LoadView(new ViewID(typeof(TraceInfoPage), new ViewContext("traceInfoPageViewId")));
                ListView list = Find<ListView>(Find<TraceInfoPage>(application.GetMainForm()));

                BidirectionalTrace trace = (BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace;
                ListViewItem spanLength = list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Distance");
                Assert.Equal(Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatSpanLength(trace.EventTable.SpanEndEvent.Position, true), spanLength.SubItems[2].Text);
                // The span length fails its threshold (the default 0 km): its value is marked in red, the span loss's is not.
                Assert.Equal(System.Drawing.Color.Red, spanLength.SubItems[2].BackColor);
                ListViewItem spanLoss = list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Span Loss");
                Assert.NotEqual(System.Drawing.Color.Red, spanLoss.SubItems[2].BackColor);
                // The traces' pulse is held in seconds; the page shows it in nanoseconds.
                Assert.Equal("100 ns", list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Pulse").SubItems[2].Text);
                // The analysis's splice is counted as one, the span start with it (Include Span Start Loss) is none; a trace's
                // acquisition time is shown in seconds.
                string splice = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatLoss(trace.BidirectionalPhysicalEvents[1].Loss, true);
                Assert.Equal(splice, list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Maximum Splice Loss").SubItems[2].Text);
                Assert.Equal(splice, list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Average Splice Loss").SubItems[2].Text);
                Assert.Equal("15 s", Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatDuration(((SinglePulseTrace)trace.TraceAB).Duration));
            }
        }

        [Fact]
        public void AnEventDeletedInOneDirectionLeavesPairsOfBothThatAreReportedSavedAndOpenedAgain()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                manager.ApplicationView = ApplicationView.UnidirectionalA;
                manager.DeleteEvent(((BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace).TraceAB.PhysicalEvents[1]);

                // The B to A splice, now without a partner from A, is paired with the A to B trace measured at its place.
                BidirectionalTrace trace = (BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace;
                Assert.Equal(3, trace.BidirectionalPhysicalEvents.Count);
                foreach (Event item in trace.EventTable)
                {
                    BidirectionalPhysicalEvent pair = item as BidirectionalPhysicalEvent;
                    BidirectionalFiberSection section = item as BidirectionalFiberSection;
                    Assert.NotNull(pair != null ? pair.EventAB : section.EventAB);
                    Assert.NotNull(pair != null ? pair.EventBA : section.EventBA);
                }
                ReportFormatter formatter = new ReportFormatter();
                formatter.TraceManager = manager;
                formatter.MainConfiguration = application.WorkContext.Services.GetService<ConfigurationStorage>("ConfigurationStorageService").MainConfiguration;
                formatter.GenerateReport();
                manager.SaveActiveTraceFile(Path.Combine(this.folder, "edited.mbd"));
                Assert.Equal(3, manager.LoadBidirectionalTraceFile(Path.Combine(this.folder, "edited_1550.mbd")).OtdrData.BidirectionalTraces[0].BidirectionalPhysicalEvents.Count);
            }
        }

        [Fact]
        public void EditTraceNamesItsEventTypesAndPicksTheModifiedEventsOwn()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                manager.ApplicationView = ApplicationView.UnidirectionalA;
                application.WorkContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService)
                    .LoadView(new ViewID(typeof(EditTracePage), new ViewContext("editTracePageViewId")));
                EditTracePage page = Find<EditTracePage>(application.GetMainForm());
                manager.ActiveEvent = ((BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace).TraceAB.PhysicalEvents[2];
                typeof(EditTracePage).GetMethod("buttonModify_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

                ComboBox types = (ComboBox)typeof(EditTracePage).GetField("comboBoxEventType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.Equal(new[] { "Negative Splice", "Fiber", "Reflection", "Reflection", "Reflection" }, types.Items.Cast<object>().Select(i => i.ToString()));
                // The fiber end: a reflection flagged as the end of the fiber.
                Assert.Equal(3, types.SelectedIndex);
            }
        }

        [Fact]
        public void TheOwnerDrawnListDrawsEachCellInTheRowOfItsItem()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = new Bitmap(200, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                ListViewOwnerDraw list = new ListViewOwnerDraw { View = View.Details, Bounds = new Rectangle(0, 0, 200, 200) };
                list.Columns.Add(string.Empty, 100);
                form.Controls.Add(list);
                form.Show();
                ListViewItem template = new ListViewItem();
                foreach (string text in new[] { "1310 nm", "1650 nm" })
                {
                    template.Text = text;
                    list.Items.Add((ListViewItem)template.Clone());
                }

                // A cell handed in the first row, as Mono hands those of a cloned item, is drawn in its item's row.
                ListViewItem second = list.Items[1];
                typeof(ListViewOwnerDraw).GetMethod("OnDrawSubItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] {
                    new DrawListViewSubItemEventArgs(graphics, new Rectangle(0, 0, 100, second.Bounds.Height), second, second.SubItems[0], 1, 0, list.Columns[0], 0) });
                Assert.Equal(255, bitmap.GetPixel(1, second.Bounds.Y + 1).A);
                Assert.Equal(0, bitmap.GetPixel(1, 1).A);
            }
        }

        [Fact]
        public void TheSummaryDetailsListTheFailedChecksWithTheirValueAndThreshold()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                BidirectionalTraceFile file = (BidirectionalTraceFile)manager.ActiveTraceFile;
                TraceFileInfo info = file.Info.FindByWavelength(file.ActiveWavelength);
                using (SummaryDetailsDialog dialog = new SummaryDetailsDialog(application.WorkContext, info))
                {
                    dialog.Show();
                    // Only the failed checks are listed: the two ends' -35 dB reflectances, over the default -40 dB, and the span
                    // length, over the default 0 km, with its value and threshold.
                    ListViewItem[] items = Find<ListView>(dialog).Items.Cast<ListViewItem>().ToArray();
                    Assert.Equal(new[] { "-35.0 dB", "-35.0 dB" }, items.Where(i => i.SubItems[5].Text == "-40.0 dB").Select(i => i.SubItems[4].Text));
                    // Each is named by the direction that reads it: the A end's from B, the B end's from A.
                    Assert.Equal(new[] { "Max. Reflectance B->A", "Max. Reflectance A->B" }, items.Where(i => i.SubItems[5].Text == "-40.0 dB").Select(i => i.SubItems[3].Text));
                    ListViewItem failed = items.Single(i => i.SubItems[3].Text == "Span Length");
                    BidirectionalTrace trace = (BidirectionalTrace)file.ActiveTrace;
                    Assert.Equal(Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatSpanLength((trace.TraceAB.SpansLength + trace.TraceBA.SpansLength) / 2, true), failed.SubItems[4].Text);
                    Assert.Equal(Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatSpanLength(0, true), failed.SubItems[5].Text);
                }
            }
        }

        [Fact]
        public void TheSummaryDetailsReadAFailedSectionAttenuationInDbPerKm()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                BidirectionalTraceFile file = (BidirectionalTraceFile)manager.ActiveTraceFile;
                // As the threshold page keeps 0.150 dB/km typed under Fiber Section Attenuation: in dB/m.
                BasicThreshold threshold = application.WorkContext.Services.GetService<ConfigurationStorage>("ConfigurationStorageService")
                    .MainConfiguration.Threshold.BasicThresholds.FindByWavelength(file.ActiveWavelength);
                threshold.FiberSectionAttenuation.Applicable = true;
                threshold.FiberSectionAttenuation.Fail = 0.00015;
                manager.UpdateTraceFileThresholdStatus();

                // The link's sections (about 0.2 dB/km) fail, each read with its own attenuation and the threshold.
                Ralsanex.Otdr.F200.UI.Format.SummaryDetailsItem[] rows = Ralsanex.Otdr.F200.UI.Format.SummaryDetailsFormatter.BuildSummaryDetails(file, file.ActiveWavelength, ApplicationView.Bidirectional)
                    .Where(i => i.ThresholdName == "Attenuation").ToArray();
                Assert.NotEmpty(rows);
                Assert.All(rows, i => Assert.Equal("0.150 dB/km", i.Threshold));
                Assert.All(rows, i => Assert.InRange(double.Parse(i.Measurement.Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 0.151, 0.3));
            }
        }

        [Fact]
        public void TheAboutPageShowsTheAmpersandOfItsText()
        {
            using (AboutPage page = new AboutPage())
            {
                new AboutPagePresenter(page, new Ralsanex.Otdr.F200.UI.ApplicationInfo()).InitializeAboutPageViewContents();
                // "Canada & USA" is text, not a mnemonic that hides its "&".
                Label text = Find<Label>(page);
                Assert.Contains("Canada & USA", text.Text);
                Assert.False(text.UseMnemonic);
            }
        }

        [Fact]
        public void TheAlignmentPageCountsTheMatchedEventsAndPutsMarkerAWhereTyped()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                application.WorkContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService)
                    .LoadView(new ViewID(typeof(SpansPage), new ViewContext("spansPageViewId")));
                SpansPage page = Find<SpansPage>(application.GetMainForm());
                BidirectionalTrace trace = (BidirectionalTrace)manager.ActiveTraceFile.ActiveTrace;
                Assert.Contains(trace.NumberOfMacthedEvents + " of " + trace.BidirectionalPhysicalEvents.Count,
                    ((Label)typeof(SpansPage).GetField("labelMatchedEvents", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text);

                // The marker position is typed in the distance unit shown (km) and kept in metres.
                manager.ApplicationView = ApplicationView.UnidirectionalA;
                TextBox position = (TextBox)typeof(SpansPage).GetField("textBoxSpanPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                position.Text = "0.3";
                var validating = new System.ComponentModel.CancelEventArgs();
                typeof(SpansPage).GetMethod("textBoxSpanPosition_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { position, validating });
                Assert.False(validating.Cancel);
                IGraphicPresenter graphic = (IGraphicPresenter)application.WorkContext.Services.GetService<Factory>("PresenterFactory").GetPresenter("Graphic");
                Assert.Equal(300, graphic.MarkerAPosition, 6);
            }
        }

        [Fact]
        public void TheSpanLengthTypedOnTheThresholdPageIsTheOneTheVerdictReads()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                ViewID tabs = new ViewID(typeof(TabWorkspace), 1);
                TabWorkspaceBuilder builder = new TabWorkspaceBuilder(tabs, true, false, TabBarPosition.Top,
                    Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Button, null, BorderStyle.FixedSingle, null, 1);
                using (SetupDialog dialog = new SetupDialog(application.WorkContext, builder))
                {
                    // As ShowSetup opens it, on its threshold tab.
                    builder.ZoneActivationManager = dialog.WorkspaceRoot.ZoneActivationManager;
                    dialog.Show();
                    dialog.WorkspaceRoot.ViewActivation.LoadView(new ViewID(typeof(ThresholdSetupPage), new ViewContext("thresholdSetupViewId")));
                    ThresholdSetupPage page = Find<ThresholdSetupPage>(dialog);
                    TextBox length = (TextBox)typeof(ThresholdSetupPage).GetField("textBoxSpanLength", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                    length.Text = "1";
                    var validating = new System.ComponentModel.CancelEventArgs();
                    typeof(ThresholdSetupPage).GetMethod("textBoxSpanLength_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { length, validating });

                    // 1 km is kept as 1000 m, shown back as 1 km, and the 800 m link meets it.
                    Assert.False(validating.Cancel);
                    Assert.Equal(Ralsanex.Otdr.F200.UI.Format.OtdrFormatter.FormatSpanLength(1000), length.Text);
                    BasicThreshold threshold = (BasicThreshold)typeof(ThresholdSetupPage).GetField("basicThreshold", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                    Assert.Equal(1000, threshold.SpanLength.Fail, 6);
                    Assert.Equal(MeasureState.Pass, threshold.ValidateSpanLength(manager.ActiveTraceFile.ActiveTrace, Ralsanex.Kernos.Unit.km, 4));
                }
            }
        }

        [Fact]
        public void ClosingTheActiveMiddleFileActivatesTheFileThatFollowedIt()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                manager.LoadBidirectionalTraceFile(Data("link.mbd"));
                TraceFile third = manager.LoadBidirectionalTraceFile(Data("link.mbd"));
                manager.PreviousFile();

                manager.CloseActiveTraceFile();
                Assert.Same(third, manager.ActiveTraceFile);
            }
        }

        [Fact]
        public void TheReportOfAFileWithoutFiberInformationIsMade()
        {
            using (MainApplication application = Host())
            using (OtdrExtension extension = new OtdrExtension())
            {
                TraceManager manager = Open(application, extension);
                BidirectionalTrace trace = manager.ActiveTraceFile.OtdrData.BidirectionalTraces[0];
                trace.TraceAB.FiberInformation = null;
                trace.TraceBA.FiberInformation = null;
                ReportFormatter formatter = new ReportFormatter();
                formatter.TraceManager = manager;
                formatter.MainConfiguration = application.WorkContext.Services.GetService<ConfigurationStorage>("ConfigurationStorageService").MainConfiguration;
                formatter.GenerateReport();
                string report = Path.Combine(this.folder, "link.html");
                ReportFormatter.Save(formatter, report);

                Assert.Contains(Data("link.mbd"), File.ReadAllText(report));
            }
        }

        [Fact]
        public void ANewEventToolTipPaintsBeforeItsTextIsGiven()
        {
            using (EventToolTip toolTip = new EventToolTip())
            using (Bitmap bitmap = new Bitmap(100, 100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                typeof(EventToolTip).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(toolTip, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 100, 100)) });
            }
        }

        [Fact]
        public void TheKeyboardButtonWithoutTouchItDoesNothing()
        {
            using (MainApplication application = Host())
            {
                int forms = Application.OpenForms.Count;
                Assert.Null(Record.Exception(() => new VirtualKeyboardAction(application.WorkContext).Execute()));
                Assert.Equal(forms, Application.OpenForms.Count);
            }
        }
    }
}
