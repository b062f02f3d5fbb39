using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;
using Steema.TeeChart.Styles;
using Ralsanex.Otdr;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.MiniSeda;
using Pmd = Ralsanex.Otdr.Pmd;
using Ralsanex.Otdr.Seda.AppModel;
using Xunit;

namespace Seda.Tests
{
    /// <summary>
    /// 089, the CD/PMD test program: keeping the fiber result (Add to cable) in automatic acquisition, where
    /// no dialog is shown: the fiber test tab saves the current fiber in the data folder under the name the
    /// fiber number gives, marks the acquisition saved and moves to the next fiber number.
    /// </summary>
    public class MiniSedaTests
    {
        [Fact]
        public void AddToCableSavesTheFiberAndMovesToTheNextNumber()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dataPath = AppModel.GetDataPath();
            bool automatic = AppModel.Setup.SetupApplication.AutomaticAcquisition;
            try
            {
                AppModel.SetDataPath(folder);
                AppModel.Setup.SetupApplication.AutomaticAcquisition = true;
                using (MainFormFiberTest fiberTest = new MainFormFiberTest())
                {
                    SingleEndedCD cd = new SingleEndedCD();
                    AppModel.FillAcquisitionWithSetup(cd);
                    AppModel.CurrentFiber.AcquisitionCd = cd;
                    string number = AppModel.FiberNameManager.UserInterfaceSuffix;

                    Assert.True(fiberTest.AddToCable());

                    string saved = Directory.GetFiles(folder).Single();
                    Assert.StartsWith(number + "(", Path.GetFileName(saved));
                    Assert.EndsWith(".aods", saved);
                    Assert.Equal(AcquisitionState.AcquistionStopSaved, AppModel.ApplicationState.AcquistionState);
                    Assert.NotEqual(number, AppModel.FiberNameManager.UserInterfaceSuffix);
                    MiniSedaFiberJobsTests.Detach(fiberTest);
                }
            }
            finally
            {
                AppModel.Setup.SetupApplication.AutomaticAcquisition = automatic;
                AppModel.SetDataPath(dataPath);
                AppModel.ResetFiber();
                Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>
    /// 089's jobs on a fiber measured on the module stand-in (once, saved to a temporary file that each test copies):
    /// discard, redo, open, measure details, edit and delete, and the setup page's export, import and reset.
    /// Modal dialogs are left out: a test calls what the handler calls once the dialog has answered.
    /// </summary>
    public class MiniSedaFiberJobsTests
    {
        private static readonly Lazy<string> Measured = new Lazy<string>(Measure);

        static MiniSedaFiberJobsTests()
        {
            MiniSedaModuleTests.UseTheModuleStandIn();
        }

        /// <summary>
        /// A CD measure on the module stand-in, whose relative group delays the Edit recompute fits (the simulator
        /// gives dispersions only), filled as MainForm's CD completion fills it.
        /// </summary>
        private static string Measure()
        {
            var done = new ManualResetEvent(false);
            MiniSedaModuleTests.StartOnTheModule();
            try
            {
                AppModel.Instrument.CDMeasureCompleted += (s, e) => done.Set();
                AppModel.ApplicationState.Cd = true;
                AppModel.Instrument.StartMeasureCd();
                Assert.True(done.WaitOne(60000));
                SingleEndedCD cd = AppModel.Instrument.CDMeasureResults;
                AppModel.FillAcquisitionWithSetup(cd);
                SetupThreshold threshold = AppModel.Setup.SetupThresholds.SetupListOfThresholds[AppModel.Setup.SetupThresholds.SelectedIndex];
                cd.FiberInformation.Type = AppModel.Setup.SetupFiberType.SetupFibers[AppModel.Setup.SetupFiberType.SelectedIndex].Name;
                cd.Thresholds = new CDThresholds { Name = threshold.Name, Dispersion = threshold.Dispersion1550, DispersionEnabled = threshold.Dispersion1550Active };
                string path = Path.Combine(Path.GetTempPath(), "miniseda-measure-" + Guid.NewGuid().ToString("N") + AppModel.GetFileAppExtension());
                new SerializeLightFile().Save(path, new OpticalData { Measures = { cd } }, true);
                AppDomain.CurrentDomain.DomainUnload += (s, e) => File.Delete(path);
                return path;
            }
            finally
            {
                AppModel.DisposeInstrument();
            }
        }

        /// <summary>A copy of the measured fiber's file, in a folder of its own.</summary>
        private static void CopyOfTheMeasure(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(Measured.Value, path);
        }

        private static Fiber Open(string path)
        {
            var fibers = new Fibers();
            AppModel.FileManager.OpenFile(path, fibers);
            return fibers.Single();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
        }

        /// <summary>
        /// The controls subscribe to the application model's static objects: a disposed one is unhooked, and its timers
        /// (which no container disposes) stopped, so that a later test's message loop does not tick them.
        /// </summary>
        internal static void Detach(object control)
        {
            foreach (FieldInfo timer in control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(System.Windows.Forms.Timer)))
            {
                ((System.Windows.Forms.Timer)timer.GetValue(control)).Stop();
            }
            foreach (object source in new object[] { AppModel.FileManager, AppModel.ApplicationState, AppModel.FiberNameManager, AppModel.CableInformation })
            {
                foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                {
                    Delegate handlers = (Delegate)field.GetValue(source);
                    foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
                    {
                        if (handler.Target == control)
                        {
                            handlers = Delegate.Remove(handlers, handler);
                        }
                    }
                    field.SetValue(source, handlers);
                }
            }
        }

        [Fact]
        public void DiscardDropsTheFiberAndKeepsItsNumber()
        {
            AppModel.ResetFiber();
            using (MainFormFiberTest fiberTest = new MainFormFiberTest())
            {
                try
                {
                    AppModel.CurrentFiber.AcquisitionCd = Open(Measured.Value).AcquisitionCd;
                    AppModel.ApplicationState.IsCdCompleted = true;
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopNotSaved;
                    Assert.True(Field<Control>(fiberTest, "btnDiscard").Enabled);
                    string number = AppModel.FiberNameManager.UserInterfaceSuffix;

                    // btnDiscard_Click once its confirmation is answered Yes.
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquistionStopDiscard;
                    AppModel.ApplicationState.IsCdCompleted = false;
                    AppModel.ResetFiber();

                    Assert.False(Field<Control>(fiberTest, "btnDiscard").Enabled);
                    Assert.False(Field<Control>(fiberTest, "btnAddToCable").Enabled);
                    Assert.Null(AppModel.CurrentFiber.AcquisitionCd);
                    Assert.Equal(number, AppModel.FiberNameManager.UserInterfaceSuffix);
                }
                finally
                {
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                    Detach(fiberTest);
                }
            }
        }

        [Fact]
        public void RedoOverwritesTheSelectedFiberWithTheNewMeasure()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(folder, "F007" + AppModel.GetFileAppExtension());
            string dataPath = AppModel.GetDataPath();
            AppModel.ResetFiber();
            using (MainFormResults results = new MainFormResults())
            using (MainFormFiberTest fiberTest = new MainFormFiberTest())
            {
                try
                {
                    CopyOfTheMeasure(path);
                    AppModel.FileManager.OpenFile(path, AppModel.FileManager.Fibers);
                    results.CreateControl();
                    results.FillListView(true);
                    Fiber redone = results.GetSelectedFiber();
                    redone.AcquisitionCd.CableInformation.Id = "C7";
                    bool redo = false, resultTab = false;
                    results.Redo += (s, e) => redo = true;
                    EventHandler toResults = (s, e) => resultTab = true;
                    AppModel.ApplicationState.ChangedToResultTab += toResults;

                    Call(results, "buttonRedo_Click", results, EventArgs.Empty);
                    Assert.True(redo);
                    Assert.Same(redone, AppModel.RedoFiber);

                    // The new measure, filled from the redone fiber as MainForm's CD completion does, then Add to cable.
                    CDMeasure cd = Open(Measured.Value).AcquisitionCd;
                    cd.Dispersion = new MeasureValue(1e-9);
                    AppModel.FillAcquisitionWithFiber(cd);
                    AppModel.CurrentFiber.AcquisitionCd = cd;
                    string number = AppModel.FiberNameManager.UserInterfaceSuffix;
                    Call(fiberTest, "btnAddToCable_Click", fiberTest, EventArgs.Empty);
                    AppModel.ApplicationState.ChangedToResultTab -= toResults;

                    Assert.True(resultTab);
                    Assert.Null(AppModel.CurrentFiber.AcquisitionCd);
                    Assert.Equal(number, AppModel.FiberNameManager.UserInterfaceSuffix);
                    Assert.Equal(path, Directory.GetFiles(folder).Single());
                    Fiber reopened = Open(path);
                    Assert.Equal(1e-9, reopened.AcquisitionCd.Dispersion.Value);
                    Assert.Equal("C7", reopened.AcquisitionCd.CableInformation.Id);
                    // Open of the file again (menuFileOpen_Click) lists the fiber as it was last saved.
                    AppModel.FileManager.OpenFile(path, AppModel.FileManager.Fibers);
                    results.FillListView(true);
                    Assert.Equal(1e-9, results.GetSelectedFiber().AcquisitionCd.Dispersion.Value);
                }
                finally
                {
                    AppModel.RedoFiber = null;
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                    AppModel.FileManager.Fibers.RemoveAll(f => f.FileName == path);
                    AppModel.SetDataPath(dataPath);
                    Detach(results);
                    Detach(fiberTest);
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                }
            }
        }

        /// <summary>
        /// Start on 096's simulator (/NOSHELL), which reports its run as Acquiring where the module reports Measuring:
        /// while it runs, a fiber selected in the results list leaves Close, Delete and Report greyed, and the window
        /// refuses to close.
        /// </summary>
        [Fact]
        public void ASimulatorRunIsTheMeasurementInProgress()
        {
            bool pmd = AppModel.ApplicationState.Pmd;
            var done = new ManualResetEvent(false);
            Func<Func<bool>, bool> pumpUntil = condition =>
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                while (!condition() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return condition();
            };
            using (MainForm form = new MainForm(new[] { "/NOSHELL" }))
            {
                try
                {
                    form.Show();
                    AppModel.Instrument.CDMeasureCompleted += (s, e) => done.Set();
                    Assert.True(pumpUntil(() => AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Ready));
                    AppModel.ApplicationState.Cd = true;
                    AppModel.ApplicationState.Pmd = false;

                    Call(form, "StartAcquisition", false);
                    Assert.True(pumpUntil(() => AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Acquiring));
                    Call(form, "mainFormResults_ItemSelected", form, EventArgs.Empty);
                    form.Close();

                    Assert.All(new[] { "menuCloseFile", "menuDeleteFile", "menuReport" }, item => Assert.False(Field<Ralsanex.Kernos.Windows.Forms.MenuItem>(form, item).Enabled));
                    Assert.True(form.Visible);
                    Assert.True(pumpUntil(() => done.WaitOne(0)));
                }
                finally
                {
                    AppModel.DisposeInstrument();
                    AppModel.ApplicationState.Pmd = pmd;
                    AppModel.ApplicationState.AcquistionState = AcquisitionState.AcquisitionStop;
                    AppModel.ResetFiber();
                    foreach (object control in new object[] { form, Field<object>(form, "mainFormResults"), Field<object>(form, "mainFormFiberTest") })
                    {
                        Detach(control);
                    }
                }
            }
        }

        [Fact]
        public void OpenedFileIsListedOnceAndClosedWithoutDeletingIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(folder, "F007" + AppModel.GetFileAppExtension());
            string dataPath = AppModel.GetDataPath();
            using (MainFormResults results = new MainFormResults())
            {
                try
                {
                    CopyOfTheMeasure(path);
                    // menuFileOpen_Click once the file is chosen, twice.
                    for (int i = 0; i < 2; i++)
                    {
                        AppModel.SetDataPath(Path.GetDirectoryName(path) + "\\");
                        AppModel.FileManager.OpenFile(path, AppModel.FileManager.Fibers);
                        results.CreateControl();
                    results.FillListView(true);
                    }

                    Assert.Single(AppModel.FileManager.Fibers, f => f.FileName == path);
                    Fiber opened = results.GetSelectedFiber();
                    Assert.Equal(path, opened.FileName);
                    Assert.Equal(Open(Measured.Value).AcquisitionCd.Dispersion.Value, opened.AcquisitionCd.Dispersion.Value);

                    results.Close();
                    Assert.DoesNotContain(opened, AppModel.FileManager.Fibers);
                    Assert.Null(results.GetSelectedFiber());
                    Assert.True(File.Exists(path));
                }
                finally
                {
                    AppModel.FileManager.Fibers.RemoveAll(f => f.FileName == path);
                    AppModel.SetDataPath(dataPath);
                    Detach(results);
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                }
            }
        }

        [Fact]
        public void DetailsListTheCDValuesAndChartTheDispersionPerWavelength()
        {
            Fiber fiber = Open(Measured.Value);
            using (MeasureDetailsForm details = new MeasureDetailsForm(fiber))
            {
                ListView values = Field<ListView>(details, "listViewCdResults");
                string dispersion = string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.MaxDispersion + "}", UnitConverterTools.ConvertToPsByNm(fiber.AcquisitionCd.Dispersion.Value));
                Assert.Contains(dispersion, values.Items[0].SubItems[1].Text);

                ListView perWavelength = Field<ListView>(details, "listViewLambdaResults");
                Assert.True(perWavelength.Items.Count > 1);

                FastLine line = Field<FastLine>(details, "fastLineCD");
                RgdDataCollection rgd = SignalProcessing.GetRgdDatas((SingleEndedCD)fiber.AcquisitionCd, SetupApplication.DispalyCd.CalculatedRange);
                Assert.Equal(rgd.Count, line.XValues.Count);
                Assert.Equal(UnitConverterTools.ConvertToNm(rgd[0].Wavelength), line.XValues[0], 6);
                Assert.Equal(UnitConverterTools.ConvertToPsByNm(rgd[0].Dispersion.Value), line.YValues[0], 6);
            }
        }

        [Fact]
        public void EditSetsTheCustomFitAndThresholdThenDeleteRemovesTheFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(folder, "F007" + AppModel.GetFileAppExtension());
            string dataPath = AppModel.GetDataPath();
            using (MainFormResults results = new MainFormResults())
            {
                try
                {
                    CopyOfTheMeasure(path);
                    AppModel.FileManager.OpenFile(path, AppModel.FileManager.Fibers);
                    results.CreateControl();
                    results.FillListView(true);
                    Fiber fiber = results.GetSelectedFiber();
                    double dispersion = UnitConverterTools.ConvertToPsByNm(fiber.AcquisitionCd.Dispersion.Value);

                    // buttonEdit_Click: the form on a clone of the setup, the Custom fiber type with a quadratic fit and
                    // the custom threshold set below the measured dispersion, closed with OK, then saved.
                    using (EditFiberForm form = new EditFiberForm(fiber, (Setup)AppModel.Setup.Clone()))
                    {
                        form.SetupFiberType = AppModel.Setup.SetupFiberType;
                        ComboBox fiberType = Field<ComboBox>(form, "comboBoxFiberType");
                        fiberType.SelectedIndex = AppModel.Setup.SetupFiberType.SetupFibers.FindIndex(f => f.Name == "Custom");
                        ComboBox fit = Field<ComboBox>(form, "comboBoxCurveFitting");
                        Assert.True(fit.Enabled);
                        fit.SelectedItem = fit.Items.Cast<SetupAcquisitionCtrl.LinkTextWithEnumFitEquation>().Single(f => f.Fit == CDEquationFit.Quadratic);
                        ComboBox thresholds = Field<ComboBox>(form, "comboBoxThresholds");
                        thresholds.SelectedIndex = thresholds.Items.Count - 1;
                        Field<CheckBox>(form, "checkBoxDispersion1550").Checked = true;
                        Field<TextBox>(form, "txtDispersion1550Value").Text = (dispersion / 2).ToString("F1");

                        form.DialogResult = DialogResult.OK;
                        var closing = new CancelEventArgs();
                        Call(form, "OnClosing", closing);
                        Assert.False(closing.Cancel);
                    }
                    fiber.AcquisitionCd.State = ComputeThreshold.ValidGlobalChromaticDispersion(fiber.AcquisitionCd);
                    AppModel.FileManager.SaveAs(fiber, fiber.FileName);

                    Fiber edited = Open(path);
                    Assert.Equal("Custom", edited.AcquisitionCd.FiberInformation.Type);
                    Assert.Equal(CDEquationFit.Quadratic, edited.AcquisitionCd.Fit.Type);
                    Assert.Equal(dispersion / 2, UnitConverterTools.ConvertToPsByNm(edited.AcquisitionCd.Thresholds.Dispersion), 0);
                    Assert.InRange(UnitConverterTools.ConvertToPsByNm(edited.AcquisitionCd.Dispersion.Value), dispersion * 0.95, dispersion * 1.05);
                    Assert.Equal(MeasureState.Fail, edited.AcquisitionCd.State);

                    // menuDeleteFile_Click once its confirmation is answered Yes.
                    results.Delete();
                    Assert.False(File.Exists(path));
                    Assert.DoesNotContain(fiber, AppModel.FileManager.Fibers);
                }
                finally
                {
                    AppModel.FileManager.Fibers.RemoveAll(f => f.FileName == path);
                    AppModel.SetDataPath(dataPath);
                    Detach(results);
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                }
            }
        }

        [Fact]
        public void IntermediateDataIsSavedWithTheFiberAndDroppedWithoutTheSetting()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            string kept = Path.Combine(folder, "F001" + AppModel.GetFileAppExtension());
            string dropped = Path.Combine(folder, "F002" + AppModel.GetFileAppExtension());
            string dataPath = AppModel.GetDataPath();
            try
            {
                // "Keep intermediate data" ticked: the measures keep what the module acquired (a PMD measure's states
                // of polarization, one frequency each, stand for the module's).
                CopyOfTheMeasure(kept);
                AppModel.FileManager.OpenFile(kept, AppModel.FileManager.Fibers);
                Fiber fiber = AppModel.FileManager.Fibers.Single(f => f.FileName == kept);
                SingleEndedCD measured = (SingleEndedCD)fiber.AcquisitionCd;
                var pmd = new Pmd.SingleEndedPmd { Thresholds = new PmdThresholds() };
                Func<Pmd.SopAcquisition> sop = () => new Pmd.SopAcquisition { PmdAcquisitionDatas = { new Pmd.PmdAcquisitionData { Frequency = 193e12, Px1 = new Pmd.PolarizationData { SummedSamples = new float[] { 1, 2 } }, Px2StartTime = TimeSpan.FromSeconds(3) } } };
                pmd.PrescanAcquisitions.Add(sop());
                pmd.PrescanAcquisitionsPolarizationTimeVariation.Add(new Pmd.SopAcquisitionCollection { sop(), sop() });
                for (int i = 0; i < 8; i++)
                {
                    pmd.ScanAcquisitions.Add(sop());
                }
                pmd.FiberCheckAcquisitions = (SinglePulseTraceCollection)measured.FiberCheckAcquisitions.Clone();
                fiber.AcquisitionPmd = pmd;
                AppModel.FileManager.SaveAs(fiber, kept);

                Fiber reopened = Open(kept);
                SingleEndedCD cd = (SingleEndedCD)reopened.AcquisitionCd;
                Assert.Equal(8, cd.CDAcquisitionDatas.Count);
                Assert.Equal(measured.CDAcquisitionDatas[7].SummedSamples, cd.CDAcquisitionDatas[7].SummedSamples);
                Assert.Equal(measured.CDAcquisitionDatas[7].Wavelength, cd.CDAcquisitionDatas[7].Wavelength);
                Pmd.SingleEndedPmd reopenedPmd = (Pmd.SingleEndedPmd)reopened.AcquisitionPmd;
                Assert.Single(reopenedPmd.PrescanAcquisitions);
                Assert.Equal(2, reopenedPmd.PrescanAcquisitionsPolarizationTimeVariation.Single().Count);
                Assert.Equal(8, reopenedPmd.ScanAcquisitions.Count);
                Pmd.PmdAcquisitionData frequency = reopenedPmd.ScanAcquisitions[7].PmdAcquisitionDatas.Single();
                Assert.Equal(193e12, frequency.Frequency);
                Assert.Equal(new float[] { 1, 2 }, frequency.Px1.SummedSamples);
                Assert.Null(frequency.Py1);
                Assert.Equal(TimeSpan.FromSeconds(3), frequency.Px2StartTime);
                // The module's fiber check OTDR traces, with their samples, fiber and end event.
                SinglePulseTrace check = measured.FiberCheckAcquisitions.Last();
                foreach (SinglePulseTraceCollection traces in new[] { cd.FiberCheckAcquisitions, reopenedPmd.FiberCheckAcquisitions })
                {
                    Assert.Equal(measured.FiberCheckAcquisitions.Count, traces.Count);
                    Assert.Equal(check.RawSamples, traces.Last().RawSamples);
                    Assert.Equal(check.FirstPhysicalFiberCharacteristics.Ior, traces.Last().FirstPhysicalFiberCharacteristics.Ior);
                    Assert.Equal(check.EventTable.FiberEndEvent.Position, traces.Last().EventTable.FiberEndEvent.Position);
                }

                // Not ticked: MainForm drops them once the measures complete; the file is smaller and opens without them.
                cd.RemoveUnneededData();
                reopenedPmd.RemoveUnneededData(6);
                AppModel.FileManager.SaveAs(reopened, dropped);
                Assert.True(new FileInfo(dropped).Length < new FileInfo(kept).Length);
                Fiber trimmed = Open(dropped);
                Assert.Empty(((SingleEndedCD)trimmed.AcquisitionCd).CDAcquisitionDatas);
                Assert.Empty(((Pmd.SingleEndedPmd)trimmed.AcquisitionPmd).PrescanAcquisitions);
                Assert.Empty(((SingleEndedCD)trimmed.AcquisitionCd).FiberCheckAcquisitions);
                Assert.Empty(((Pmd.SingleEndedPmd)trimmed.AcquisitionPmd).FiberCheckAcquisitions);
                Assert.Equal(6, ((Pmd.SingleEndedPmd)trimmed.AcquisitionPmd).ScanAcquisitions.Count);
            }
            finally
            {
                AppModel.FileManager.Fibers.RemoveAll(f => f.FileName == kept || f.FileName == dropped);
                AppModel.SetDataPath(dataPath);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SetupIsExportedResetAndImportedBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N") + ".seda");
            // The setup pages show what the instrument measures: the program's instrument, here the simulator.
            AppModel.StartInstrument(string.Empty);
            AppModel.CreateDone();
            using (SetupForm form = new SetupForm((Setup)AppModel.Setup.Clone()))
            {
                try
                {
                    SetupConfigurationCtrl configuration = Field<SetupConfigurationCtrl>(form, "setupConfiguration");
                    TextBox company = Field<TextBox>(Field<SetupPreferencesCtrl>(form, "setupPreferences"), "txtCompany");
                    company.Text = "Span 7 Telecom";

                    // buttonExportConfiguration_Click once the file is chosen.
                    configuration.GetType().GetField("setupIsValid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(configuration, true);
                    Call(configuration, "OnSetupValidation", EventArgs.Empty);
                    Assert.True(Field<bool>(configuration, "setupIsValid"));
                    Call(configuration, "OnUpdateSetup", EventArgs.Empty);
                    SetupForm.setup.Export(file);

                    Call(configuration, "buttonDefaultConfiguration_Click", configuration, EventArgs.Empty);
                    Assert.NotEqual("Span 7 Telecom", SetupForm.setup.SetupPreferences.Company);
                    Assert.NotEqual("Span 7 Telecom", company.Text);

                    // buttonImportConfiguration_Click once the file is chosen.
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        SetupForm.setup.ReadSetup(stream);
                        Call(configuration, "OnUpdateSetupForms", EventArgs.Empty);
                    }
                    Assert.Equal("Span 7 Telecom", SetupForm.setup.SetupPreferences.Company);
                    Assert.Equal("Span 7 Telecom", company.Text);
                }
                finally
                {
                    AppModel.DisposeInstrument();
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void TheDefaultSetupsCustomThresholdIsEditedOnTheThresholdsPage()
        {
            Setup setup = new Setup();
            setup.Default();
            AppModel.StartInstrument(string.Empty);
            AppModel.CreateDone();
            using (SetupForm form = new SetupForm(setup))
            {
                try
                {
                    // The custom profile is the last (EditFiberForm) and the third.
                    SetupThresholdsCtrl page = Field<SetupThresholdsCtrl>(form, "setupThresholds");
                    ComboBox profiles = Field<ComboBox>(page, "comboBoxThresholds");
                    Assert.Equal(3, profiles.Items.Count);
                    profiles.SelectedIndex = 2;
                    TextBox coefficient = Field<TextBox>(page, "txtPmdCoefficient");
                    Assert.True(coefficient.Enabled);
                    coefficient.Text = "0.1";

                    // A change of profile keeps the values of the one shown.
                    profiles.SelectedIndex = 0;
                    Assert.False(coefficient.Enabled);
                    SetupThreshold custom = SetupForm.setup.SetupThresholds.SetupListOfThresholds[2];
                    Assert.Equal(0.1, AppModel.SetupInfo.ConvertToPsBySqrtKm(custom.PmdCoefficient), 6);
                }
                finally
                {
                    AppModel.DisposeInstrument();
                }
            }
        }

        [Fact]
        public void AnEmptyDispersionLimitIsRefusedOnTheThresholdsPage()
        {
            Setup setup = new Setup();
            setup.Default();
            AppModel.StartInstrument(string.Empty);
            AppModel.CreateDone();
            using (SetupForm form = new SetupForm(setup))
            {
                try
                {
                    SetupThresholdsCtrl page = Field<SetupThresholdsCtrl>(form, "setupThresholds");
                    Field<ComboBox>(page, "comboBoxThresholds").SelectedIndex = 2;
                    Field<Ralsanex.Kernos.Windows.Forms.CheckBox>(page, "checkBoxDispersionMax").Checked = true;
                    Field<TextBox>(page, "txtLimitMin").Text = string.Empty;

                    // What OK and a change of profile check before the boxes are converted into the profile.
                    ErrorList errors = new ErrorList();
                    page.SetupThresholdsValidation(errors);
                    Assert.True(errors.HasError);
                }
                finally
                {
                    AppModel.DisposeInstrument();
                }
            }
        }
    }

    /// <summary>
    /// 089 on the CD/PMD module of the device stand-in (/URL:rallelix:0.0.0.0), where 096's InstrumentSeda reaches
    /// 068's Instrument5700 in process on the module controller stand-in (a 30 km fiber, as in the 068 tests).
    /// </summary>
    public class MiniSedaModuleTests
    {
        static MiniSedaModuleTests()
        {
            UseTheModuleStandIn();
        }

        internal static void UseTheModuleStandIn()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Module5700Server.manifest"));
            Environment.SetEnvironmentVariable("MODULE5700_FIBER", "30000,0.5");
        }

        internal static void StartOnTheModule()
        {
            var ready = new ManualResetEvent(false);
            AppModel.StartInstrument("rallelix:0.0.0.0", true, null);
            AppModel.Instrument.InitializationCompleted += (s, e) => ready.Set();
            Assert.True(ready.WaitOne(20000) || AppModel.Instrument.InstrumentState == Ralsanex.Kernos.Instrument.State.Ready);
        }

        [Fact]
        public void AboutShowsTheModulesModelSerialNumberAndFirmware()
        {
            StartOnTheModule();
            try
            {
                using (AboutForm about = new AboutForm())
                {
                    Func<string, string> label = name => ((Control)typeof(AboutForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(about)).Text;
                    Assert.Equal("5200451", label("lblSerialNumber"));
                    Assert.Equal("5700 stand-in 1.0", label("lblVersionFirmwareDisplay"));
                    Assert.Equal("FTB-5700-CD-PMD-EI-EUI", label("lblModel"));
                }
            }
            finally
            {
                AppModel.DisposeInstrument();
            }
        }

        [Fact]
        public void UserAssistedFiberLengthGoesOnWithTheChosenEnd()
        {
            var estimated = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            double fiberLength = double.NaN;
            StartOnTheModule();
            try
            {
                // MainForm.Start with "User-assisted fiber length detection" on, then its FiberLengthEstimated handler
                // with the end that ManualFiberLength preselects (the candidate flagged as the fiber end) chosen.
                Ralsanex.Otdr.Instrument.Instrument5700 module = ((InstrumentSeda)AppModel.Instrument).Instrument;
                module.ManualFiberEndEventSelection = true;
                AppModel.Instrument.FiberLengthEstimated += (s, e) => estimated.Set();
                AppModel.Instrument.FiberLengthFound += (s, e) => fiberLength = e.FiberLength;
                AppModel.Instrument.CDMeasureCompleted += (s, e) => done.Set();
                AppModel.Instrument.StartMeasureCd();
                Assert.True(estimated.WaitOne(30000));

                PhysicalEvent end = module.ManualFiberEndEvents.Cast<PhysicalEvent>().Single(e => (e.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber);
                Assert.InRange(end.Position, 29900, 30100);
                end.Status = end.Status | EventStatus.LossThreshold;
                module.ApplySelectedFiberEndEvent(end);

                Assert.True(done.WaitOne(60000));
                Assert.InRange(fiberLength, 29970, 30030);
                Assert.InRange(AppModel.Instrument.CDMeasureResults.FiberLength.Value, 29970, 30030);
            }
            finally
            {
                AppModel.DisposeInstrument();
            }
        }
    }
}
