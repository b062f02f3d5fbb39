using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Otdr;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// OTDR jobs that the trial refuses (their licence gates stay), run from behind the gate as a licensed product
    /// runs them: the export and one-way files dialog, the reference and main measurement selection, and the reference
    /// applied as a template, on the trial files a2b.sor (A to B) and b2a.sor (B to A) of the 800 m link.
    /// </summary>
    public class OtdrLicensedJobsTests : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Assembly Plug = typeof(PlugServices).Assembly;
        private static readonly PropertyInfo Repository = Plug.GetType("Ralsanex.FastReporter.OtdrPlug.ServiceRepository").GetProperty("FastReporterHaService");

        private readonly IFastReporterServicesProvider services = HostServices.Create();
        private readonly List<Action> restore = new List<Action>();
        private readonly Mock<IFileWindowServices> files = new Mock<IFileWindowServices> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IMeasurementWindowServices> measurements = new Mock<IMeasurementWindowServices> { DefaultValue = DefaultValue.Mock };
        private readonly Form mainForm = new Form();
        private readonly bool graphs;
        private readonly bool graphService;
        private readonly OtdrPlugServices otdr;
        private readonly ITestFile a2b;
        private readonly ITestFile b2a;

        static OtdrLicensedJobsTests()
        {
            // The host's main form is up before any event table, as in the program.
            using (var mainForm = new Form())
            {
                Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
            }
        }

        public OtdrLicensedJobsTests()
        {
            files.SetupAllProperties();
            measurements.SetupAllProperties();
            Use(files.Object);
            Use<IFilesSelectionService>(files.Object);
            Use(measurements.Object);
            Use<IMeasurementSelectionService>(measurements.Object);
            Use(new System.Resources.ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources", typeof(Ralsanex.FastReporter.Common.Properties.Resources).Assembly));
            Use(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            Use(new Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible());
            Use(Mock.Of<IHaViewControllerServices>(view => view.MainForm == mainForm));
            graphs = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>() != null;
            graphService = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>() != null;
            otdr = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            otdr.InitPlug();
            Repository.SetValue(null, services);
            a2b = Open("a2b.sor", MeasurementDirection.AB);
            b2a = Open("b2a.sor", MeasurementDirection.BA);
        }

        public void Dispose()
        {
            restore.ForEach(undo => undo());
            mainForm.Dispose();
            Repository.SetValue(null, services);
            if (!graphs)
            {
                services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>();
            }

            if (!graphService)
            {
                services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>();
            }
        }

        // The service stands in the host's registry for the test, and whatever stood there before comes back after it.
        private void Use<T>(T service)
        {
            T given = services.GetService<T>();
            services.RemoveService<T>();
            services.AddService(service);
            restore.Add(() =>
            {
                services.RemoveService<T>();
                if (given != null)
                {
                    services.AddService(given);
                }
            });
        }

        private ITestFile Open(string name, MeasurementDirection direction)
        {
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, otdr.FileServices.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name), direction, ref file));
            return file;
        }

        private static object Create(string type, params object[] arguments)
        {
            return Activator.CreateInstance(Plug.GetType(type), Members, null, arguments, null, null);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Members).GetValue(owner);
        }

        /// <summary>
        /// Export sor file and Create unidir files: the dialog names the files it writes with the extension of the
        /// format picked ("a2b" + ".sor"), each format of a one-way trace (Bellcore 2 and 1) and of a bidirectional
        /// file (Dorlerex, Bellcore 2).
        /// </summary>
        [Fact]
        public void TheExportDialogGivesItsFilesTheExtensionOfTheFormatPicked()
        {
            List<string> Extensions(ITestFile file)
            {
                using (var dialog = (Form)Create("Ralsanex.FastReporter.OtdrPlug.UI.CreateOtdrUniDirFiles", new List<ITestFile> { file }))
                {
                    var formats = (ComboBox)Field(dialog, "cmbFileFormat");
                    var extensions = new List<string>();
                    for (int i = 0; i < formats.Items.Count; i++)
                    {
                        formats.SelectedIndex = i;
                        var arguments = new object[] { null };
                        dialog.GetType().GetMethod("GetSaveFileFormat", Members).Invoke(dialog, arguments);
                        extensions.Add((string)arguments[0]);
                    }

                    return extensions;
                }
            }

            Assert.Equal(new[] { ".sor", ".sor" }, Extensions(a2b));
            Assert.Equal(new[] { ".trc", ".sor" }, Extensions(Open("link.mbd", MeasurementDirection.Unknown)));
        }

        /// <summary>
        /// OTDR > Reference measurement (a2b the reference file) and Main measurement: the row picked in the
        /// selection dialog gives the measurement the dialog hands back on OK.
        /// </summary>
        [Fact]
        public void TheMeasurementPickedInTheSelectionDialogIsTheOneItHandsBack()
        {
            var selected = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements;
            files.Object.RefrenceFile = a2b;
            measurements.Object.SelectedMeasurements = a2b.Measurements.Concat(b2a.Measurements).ToList();
            Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements = measurements.Object.SelectedMeasurements;
            var kind = Plug.GetType("Ralsanex.FastReporter.OtdrPlug.EnumSelectedMeasurementType");
            object Pick(string type, ITestFile file, string handedBack)
            {
                using (var dialog = (Form)Create("Ralsanex.FastReporter.OtdrPlug.SelectedMeasurementsForm", Enum.Parse(kind, type)))
                {
                    dialog.Show();
                    var grid = (C1.Win.C1FlexGrid.C1FlexGrid)Field(dialog, "Grd_MeasurementsList");
                    int row = Enumerable.Range(0, grid.Rows.Count).Single(r => (string)grid[r, 1] == file.FileName);
                    grid.Select(row, 0);
                    ((Button)Field(dialog, "btn_OK")).PerformClick();
                    return dialog.GetType().GetProperty(handedBack, Members).GetValue(dialog);
                }
            }

            try
            {
                Assert.Same(a2b.Measurements[0], Pick("Reference", a2b, "ReferenceMeasurement"));
                Assert.Same(b2a.Measurements[0], Pick("Main", b2a, "MainMeasurement"));
            }
            finally
            {
                Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements = selected;
            }
        }

        /// <summary>
        /// OTDR > Apply reference as template (a2b the reference, b2a selected, OK): b2a takes the reference's events
        /// and the job ends once its activity bar, which runs it, has closed.
        /// </summary>
        [Fact]
        public void ApplyingAReferenceAsTemplateEndsWhenItsActivityBarCloses()
        {
            files.Object.RefrenceFile = a2b;
            files.Object.SelectedFiles = new List<ITestFile> { b2a };
            measurements.Object.SelectedMeasurements = b2a.Measurements.ToList();
            var model = Plug.GetType("Ralsanex.FastReporter.OtdrPlug.MeasurementManagementModel").GetMethod("CreateInstance").Invoke(null, null);
            model.GetType().GetMethod("SetReferenceMeasurement").Invoke(model, new object[] { a2b.Measurements[0], false });
            var trace = (SinglePulseTrace)b2a.Measurements[0].MeasurementReaderObject;
            int events = trace.EventTable.Count;
            var wavelengths = Activator.CreateInstance(typeof(List<>).MakeGenericType(Plug.GetType("Ralsanex.FastReporter.OtdrPlug.WavelengthItem")));
            var wavelength = Activator.CreateInstance(Plug.GetType("Ralsanex.FastReporter.OtdrPlug.WavelengthItem"));
            wavelength.GetType().GetProperty("ItemValue").SetValue(wavelength, 1550e-9);
            wavelength.GetType().GetProperty("Description").SetValue(wavelength, "1550 nm");
            wavelengths.GetType().GetMethod("Add").Invoke(wavelengths, new[] { wavelength });

            // The events match within the tolerance the factory project template gives the trace's pulse (its length plus 20 m).
            double tolerance = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.EventMatchingTolerance;
            Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.EventMatchingTolerance = 21;
            try
            {
                using (var template = (Form)Create("Ralsanex.FastReporter.OtdrPlug.OtdrReferenceTemplate", wavelengths, new List<ITestFile> { b2a }, a2b))
                {
                    template.GetType().GetMethod("StartApplyAsRefTemplate", Members).Invoke(template, null);
                }
            }
            finally
            {
                Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.EventMatchingTolerance = tolerance;
            }

            Assert.True(trace.EventTable.Count > events);
            Assert.True(b2a.IsModified);
        }

        /// <summary>
        /// Compliance > Define, OTDR tab of a loaded template (1310 nm and 1550 nm): 1550 nm unticked and ticked again
        /// takes back the template's test settings; 850 nm, which the template lacks, takes its 50 µm core again on
        /// Default values after 62.5 µm was picked.
        /// </summary>
        [Fact]
        public void ATemplatesWavelengthsKeepTheirTestSettingsAndDefaultsComeBackForTheOthers()
        {
            var type = Plug.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator.OtdrJobValidator");
            object Get(object owner, string name) => owner.GetType().GetProperty(name, Members).GetValue(owner);
            void Tick(object validator, params string[] wavelengths)
            {
                type.GetProperty("WavelengthsList", Members).SetValue(validator, wavelengths.Select(w => new Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator.Wavelength(w)).ToList());
                type.GetMethod("SetDefaultTestSetting", Members).Invoke(validator, new object[] { false, true });
            }
            System.Collections.IList Settings(object validator) => (System.Collections.IList)Get(Get(validator, "TestSettings"), "Wavelengths");

            // The job sets the decimal separator of the culture while it reads thresholds: the runner's invariant culture
            // is read-only, a user's is not.
            var culture = Application.CurrentCulture;
            Application.CurrentCulture = (System.Globalization.CultureInfo)culture.Clone();
            try
            {
                var saved = Create(type.FullName);
                type.GetMethod("UpdateToDefaultValues", Members).Invoke(saved, null);
                Tick(saved, "1310", "1550");
                var template = (System.Xml.XmlDocument)type.GetMethod("SaveXml", Members).Invoke(saved, null);
                var loaded = Create(type.FullName);
                type.GetMethod("LoadFromXml", Members).Invoke(loaded, new object[] { template.DocumentElement });

                Tick(loaded, "1310");
                Tick(loaded, "1310", "1550");
                Assert.Equal(new[] { "1310", "1550" }, Settings(loaded).Cast<object>().Select(w => (string)Get(w, "WavelengthValue")));

                Tick(loaded, "1310", "850");
                var settings = Get(loaded, "TestSettings");
                var multimode = Settings(loaded).Cast<object>().Single(w => (string)Get(w, "WavelengthValue") == "850");
                var cores = (System.Collections.IList)Get(multimode, "FiberCores");
                type.GetProperty("SelectedWavelength", Members).SetValue(loaded, "850");
                settings.GetType().GetProperty("SelectedTestSettingWavelength", Members).SetValue(settings, multimode);
                multimode.GetType().GetProperty("SelectedFiberCore", Members).SetValue(multimode, cores[1]);
                settings.GetType().GetMethod("UpdateToDefaultSettingValues", Members).Invoke(settings, new[] { Get(loaded, "WavelengthsList"), "850" });
                Assert.Same(cores[0], Get(multimode, "SelectedFiberCore"));
            }
            finally
            {
                Application.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// OTDR > Loopback, Loop Localization step: a unidirectional pair (a2b paired with itself, its wavelengths on
        /// Measurement1 only) takes the branch of one measurement, and a bidirectional pair (a2b, b2a) the branch of a
        /// pair of two measurements, which queues the files of the bidirectional run.
        /// </summary>
        [Fact]
        public void LoopLocalizationTakesTheBranchOfItsCreationType()
        {
            object Localize(Ralsanex.FastReporter.Loopback.LoopbackCreationType type, ITestFile second, List<string> secondWavelengths)
            {
                var extensions = new Dictionary<Ralsanex.FastReporter.Loopback.LoopbackCreationType, string>();
                var process = Activator.CreateInstance(Plug.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.AutomaticLoopbackProcess`1").MakeGenericType(typeof(SinglePulseTraceCollection)), services.GetService<System.Resources.ResourceManager>(), type, extensions);
                var data = (Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.PlugData)process.GetType().GetProperty("PlugSpecificData", Members).GetValue(process);
                data.CommonData = ((Ralsanex.FastReporter.Loopback.ProcessBase<SinglePulseTraceCollection>)process).CommonData;
                data.CommonData.MeasurementPairCollection = new List<Ralsanex.FastReporter.Loopback.Classes.LoopbackMeasurementPair>
                {
                    new Ralsanex.FastReporter.Loopback.Classes.LoopbackMeasurementPair(a2b.Measurements[0], second.Measurements[0]) { PairId = 1, Measurement1Wavelength = new List<string> { "1550" }, Measurement2Wavelength = secondWavelengths }
                };
                using ((IDisposable)process)
                using (var form = new Form())
                using (var step = (Control)Create("Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.LoopStartEnd", data))
                {
                    form.Controls.Add(step);
                    form.Show();
                    step.GetType().GetMethod("Initialize").Invoke(step, null);
                    return data.FilesToProcessForLoopback;
                }
            }

            Assert.Null(Localize(Ralsanex.FastReporter.Loopback.LoopbackCreationType.Unidirectional, a2b, null));
            Assert.NotNull(Localize(Ralsanex.FastReporter.Loopback.LoopbackCreationType.Bidirectional, b2a, new List<string> { "1550" }));
        }
    }
}
