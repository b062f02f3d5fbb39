using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The dialogs and pages of the reporting program and its plug-ins whose resources, written for the build, give their
    /// controls' places and sizes (the designers' ApplyResources): each opens with every shown control inside its parent
    /// and apart from its neighbours, where with texts alone they stacked at the top left.
    /// </summary>
    public class ReporterDialogLayoutTests
    {
        // 152 (OTDR plug-in): each made as its caller makes it.
        private static readonly Func<Control>[] OtdrDialogs =
        {
            () => OtdrPlug(() => new Ralsanex.FastReporter.OtdrPlug.UI.OtdrProjectProperties()),
            () => OtdrPlug(() => new Ralsanex.FastReporter.OtdrPlug.UI.OtdrThresholdTabPage(new List<Ralsanex.FastReporter.ContractLayer.IMeasurement>())),
            () => OtdrPlug(() => new Ralsanex.FastReporter.OtdrPlug.UI.NewWavelengthPairForm()),
            () => OtdrPlug("OtdrReferenceTemplate", new List<Ralsanex.FastReporter.OtdrPlug.WavelengthItem>(), new List<Ralsanex.FastReporter.ContractLayer.ITestFile>(), null),
            () => OtdrPlug("UI.CreateOtdrUniDirFiles", new List<Ralsanex.FastReporter.ContractLayer.ITestFile>()),
            () => OtdrPlug("BiDirectionalFileCreatorForm", Activator.CreateInstance(typeof(List<>).MakeGenericType(OtdrPlugType("MatchedFilePair")))),
            () => OtdrPlug("Classes.Loopback.LoopStartEnd", LoopbackData()),
            () => OtdrPlug("Classes.Loopback.LoopbackSummary", LoopbackData()),
            () => OtdrPlug(() => new Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.SetTolerance(new List<Ralsanex.FastReporter.ContractLayer.IMeasurement>())),
            () => OtdrPlug("UI.EventInfoForm", Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(OtdrPlugType("MeasurementTrace"), typeof(List<Ralsanex.Otdr.Event>))), Ralsanex.FastReporter.OtdrPlug.SelectedEventType.PhysicalEvent),
            () => OtdrPlug("EventTypeSelector"),
        };

        private static Type OtdrPlugType(string name) => typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug." + name, true);

        // The plug-in's services as the host's start and PlugServices.InitPlug leave them (the host's registry with its
        // common resources, the plug-in's column settings, the selection); its internal dialogs made by their constructors.
        private static Control OtdrPlug(Func<Control> make)
        {
            var services = HostServices.Create();
            services.AddService(new System.Resources.ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources", typeof(Ralsanex.FastReporter.Common.Properties.Resources).Assembly));
            services.AddService(new Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible());
            OtdrPlugType("ServiceRepository").GetProperty("FastReporterHaService").SetValue(null, services);
            Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements ??= new List<Ralsanex.FastReporter.ContractLayer.IMeasurement>();
            return make();
        }

        private static Control OtdrPlug(string type, params object[] args)
            => OtdrPlug(() => (Control)Activator.CreateInstance(OtdrPlugType(type), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args, null));

        // The loopback wizard's data as PlugServices hands it to the pages (one-way loopback files: both links shown).
        private static Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.PlugData LoopbackData()
            => new Ralsanex.FastReporter.OtdrPlug.Classes.Loopback.PlugData { CommonData = new Ralsanex.FastReporter.Loopback.Classes.ProcessCommonData { CreationType = Ralsanex.FastReporter.Loopback.LoopbackCreationType.Unidirectional } };

        // 153, 154, 157, 162 (OLTS, PPM and OLM plug-ins, common controls).
        private static readonly Func<Control>[] OltsOlmDialogs =
        {
            // 153 and 162: the OLTS Summary tab, Select standards and its View Threshold Details, the OPM thresholds
            // tab, OLTS > Settings; the bidirectional file creation, smart template, wavelength list dialogs, Add
            // wavelength and the threshold grid with its minimum section length, shown as the OTDR pages show it.
            () => new Ralsanex.FastReporter.OltsPlug.UserInterface.Pages.iOltsSummaryTabPage(OltsMeasurements()),
            () => new Ralsanex.FastReporter.Common.UI.Controls.PredifinedThresholdsDialog(OltsStandards(), false),
            () => new Ralsanex.FastReporter.OltsPlug.UserInterface.Pages.ThresholdsDetailsDialog(OltsStandards().Standards[0], OltsMeasurements()),
            () => { var measurements = OpmMeasurements(); var page = new Ralsanex.FastReporter.OltsPlug.UserInterface.Pages.OpmMfThresholdsTabPage(); page.UpdateTabPage(measurements); return page; },
            () => { OltsMeasurements(); return new Ralsanex.FastReporter.OltsPlug.OltsProjectProperties(); },
            () => new Ralsanex.FastReporter.Common.UI.Controls.BidirectionalForm(new Ralsanex.FastReporter.Common.UI.Controls.BidirectionalFileCreationSettings()),
            () => new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateForm(new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateSetting(), 10, true),
            () => new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateControl(true),
            () => new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateSummary(new List<Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateSummaryDetails> { new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateSummaryDetails { Measurement = "a.sor", EventPosition = "1.2", ActionName = "Insert", Description = "Splice" } }, true, "km"),
            () => (Control)Activator.CreateInstance(typeof(Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorSortedListDialog).Assembly.GetType("Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorAddNumber"), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { Activator.CreateInstance(typeof(Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorSortedListDialog).Assembly.GetType("Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorWavelengthDataTable"), true), 600.0, 2000.0, new double[0] }, null),
            () => new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorSortedListDialog("Wavelengths", new List<double> { 1310 }, true, new List<string> { "1310", "1550" }, new List<double>()),
            () => new Ralsanex.FastReporter.Common.UI.Controls.AddNumber(new Ralsanex.FastReporter.Common.UI.Controls.WavelengthDataTable(), 600, 2000),
            () => new Ralsanex.FastReporter.Common.UI.Controls.ThresholdGrid { Size = new System.Drawing.Size(560, 260), grpMinimumSectionLength = { Visible = true }, ThresholdItems = new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection { new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Splice loss", string.Empty, new Ralsanex.FastReporter.ContractLayer.Field("IsApply", true, true), new Ralsanex.FastReporter.ContractLayer.RangeField(string.Empty, 0.5, "dB", 3, 0, 5, 0.5), null, 1550), new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Minimum section length", string.Empty, new Ralsanex.FastReporter.ContractLayer.Field("IsApply", true, true), new Ralsanex.FastReporter.ContractLayer.RangeField(string.Empty, 10.0, "m", 0, 0, 1000, 10.0)) { DisplayInGrid = false } } },
            // 157 and 154: the iOLM bidirectional file creation, the loopback steps (loop localization, summary, the
            // documentation step's configuration panel) and their tolerance, Add custom element, the job validation's
            // custom element selection and iOLM tab (made in OlmPlugTests once the plug-in has started), the PPM
            // configuration's standard layer and its standard's panel.
            OlmPlugTests.BidirectionalCreation,
            OlmPlugTests.LoopLocalizationStep,
            OlmPlugTests.LoopbackSummaryStep,
            OlmPlugTests.LoopbackConfigurationPanel,
            OlmPlugTests.ToleranceDialog,
            OlmPlugTests.AddCustomElementDialog,
            OlmPlugTests.CustomElementSelectionDialog,
            OlmPlugTests.JobValidatorPanel,
            () => new Ralsanex.FastReporter.PPMPlug350.UI.PpmConfigStandardLayer(),
            () => new Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl.PpmStandardControl(),
        };

        // An .oltsx of 211's OltsStorage, its test configuration certified against the standards, as the OLTS plug-in opens it.
        private static List<Ralsanex.FastReporter.ContractLayer.IMeasurement> OltsMeasurements()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-layout-" + Guid.NewGuid().ToString("N") + ".oltsx");
            var config = Ralsanex.Oltsx.OltsTestConfigurationFactory.GetDefault(false);
            config.FiberTypes = Ralsanex.Oltsx.FiberTypes.OS2;
            config.ActiveCertification = true;
            var measure = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-1", Length = 1234.5, TestConfiguration = config, Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9, 1550e-9 } };
            measure.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = 0.42 });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measure);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                return CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements;
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        // A 12-fiber OPM loss result of 173's OpmFileOperations (.json), as the OLTS plug-in opens it.
        private static List<Ralsanex.FastReporter.ContractLayer.IMeasurement> OpmMeasurements()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-layout-" + Guid.NewGuid().ToString("N") + ".json");
            var fibers = Enumerable.Range(1, 12).Select(i => new Com.Dorlerex.Models.Opm.OpmMeasurement
            {
                Name = "F" + i, Type = Com.Dorlerex.Models.Opm.OpmMeasurementType.Loss,
                Wavelength = new Com.Dorlerex.Models.Opm.Wavelength { Value = 1.31e-6, Formatted = new Com.Dorlerex.Models.Opm.FormattedWavelength { Length = "1310 nm" } },
                Readings = new[] { new Com.Dorlerex.Models.Opm.Reading { Kind = Com.Dorlerex.Models.Opm.ReadingKind.Live, Value = 0.3, Formatted = new Com.Dorlerex.Models.Opm.FormattedIntensity { Log = "0.30" } } },
                Reference = new Com.Dorlerex.Models.Opm.Reference { Method = Com.Dorlerex.Models.Opm.ReferenceMethod.OneCord },
            }).ToArray();
            var result = new Com.Dorlerex.Models.Opm.OpmResult { Type = "OPM", SubType = "Loss", OpmResultData = new Com.Dorlerex.Models.Opm.OpmResultData { Measurements = fibers, Connectors = new Com.Dorlerex.Models.Opm.Connectors() } };
            Com.Dorlerex.Models.Core.MeasurementRegistry.Register(typeof(Com.Dorlerex.Models.Opm.OpmResult), new Com.Dorlerex.Models.Core.RegistryEntry { TypeID = "OPM" });
            Ralsanex.FastReporter.Olts.OPM.OpmFileOperations.ToJsonFile(new Com.Dorlerex.Models.Core.OpticalMeasurement { Measurement = result, Hardware = new Com.Dorlerex.Models.Core.Hardware() }, path);
            try
            {
                return CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements;
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        // The standards Thresholds > Select standards lists for that file (iOltsThresholdsTabPage's btnEditStandards_Click).
        private static Ralsanex.FastReporter.Common.UI.Controls.StandardInfoDetails OltsStandards()
        {
            var info = new Ralsanex.FastReporter.Common.UI.Controls.StandardInfoDetails();
            new Ralsanex.FastReporter.OltsPlug.Classes.OltsThresholdOperations().BuildPredefinedStandardsInfo(OltsMeasurements(), info.Standards, info.CommitteeExampleSummary);
            return info;
        }

        // 010, 051, 158, 165, 172 (the host, power meter view, FIP, filters, summary page).
        private static readonly Func<Control>[] HostDialogs =
        {
            // 010: File > Support's about box, Report's file name choice, Import report and its template folders, Import
            // (FC project), the duplicates tool, Auto Documentation (the suffix setting's default read as its digits), the
            // compliance template's Save As, the JSON export's refusal list.
            () => Host(() => new Ralsanex.FastReporter.HostApplication.Dialogs.AboutForm()),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNameSelection(ReportFileNames())),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ImportReportDialogs.ImportReportDialog(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ReportTemplate"))),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.ImportReportTemplate(string.Empty)),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.FC_Project.UI.FcProjectImport()),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool.DuplicatedMeasurementsToolForm()),
            () => Host(AutoDocumentation),
            () => Host(() => new Ralsanex.FastReporter.HostApplication.UI.Dialogs.JobComplianceSaveAs(System.IO.Path.GetTempPath(), "Template")),
            () => new Ralsanex.FastReporter.HostApplication.TestFlowJobControl.RetryJob("JSON", new[] { "a2b.sor", "link.iolm" }, false, "File"),
            // 158's FIP multi-fiber overview, 165's column filter and measurement type filters, 172's OFM Summary tab.
            () => Plug<Ralsanex.FastReporter.ProbePlug.Classes.PlugServices>("Ralsanex.FastReporter.ProbePlug.UI.FIP500.MultiFiberOverview"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.FilterOnColumn"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.OtdrFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.OpmFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.IlFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.OrlFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.OlmFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.CdFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.PmdFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.FipFilter"),
            () => Plug<Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser>("Ralsanex.FastReporter.ElvoNix.UI.FastTestFilter"),
            () => Plug<Ralsanex.FastReporter.OfmPlug.PlugService>("Ralsanex.FastReporter.OfmPlug.TabPages.SummaryTabPage"),
        };

        // The host's registry as its start leaves it for these dialogs: the feature file shipped beside the program, the
        // application's details and settings, the report settings, the measurements window's (empty) selection.
        private static Control Host(Func<Control> make)
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(root, "010_RalsanexFastReporterHostApplicat")))
            {
                root = System.IO.Path.GetDirectoryName(root);
            }

            var features = services.GetService<Ralsanex.FastReporter.ProductManagement.FeatureController>();
            var selection = services.GetService<Ralsanex.FastReporter.ContractLayer.IMeasurementWindowServices>();
            services.RemoveService<Ralsanex.FastReporter.ProductManagement.FeatureController>();
            services.AddService(Ralsanex.FastReporter.ProductManagement.INIFileReader.ReadFromFile(System.IO.Path.Combine(root, "010_RalsanexFastReporterHostApplicat", "FastReporter3.ini")));
            services.AddService(new Ralsanex.FastReporter.HostApplication.ApplicationDetails());
            services.AddService(new Ralsanex.FastReporter.HostApplication.ApplicationSetting());
            services.AddService(new Ralsanex.FastReporter.HostApplication.ReportingServices.Settings.ReportSettings());
            var window = new Moq.Mock<Ralsanex.FastReporter.ContractLayer.IMeasurementWindowServices>();
            window.Setup(w => w.SelectedMeasurements).Returns(new List<Ralsanex.FastReporter.ContractLayer.IMeasurement>());
            services.RemoveService<Ralsanex.FastReporter.ContractLayer.IMeasurementWindowServices>();
            services.AddService(window.Object);
            try
            {
                return make();
            }
            finally
            {
                // The other tests' registrations are given back (the dialogs took theirs in their constructors).
                services.RemoveService<Ralsanex.FastReporter.ProductManagement.FeatureController>();
                services.RemoveService<Ralsanex.FastReporter.ContractLayer.IMeasurementWindowServices>();
                if (features != null)
                {
                    services.AddService(features);
                }

                if (selection != null)
                {
                    services.AddService(selection);
                }
            }
        }

        // Tools > Auto Documentation's form as made behind the licence gate, with the settings' defaults and no file selected.
        private static Control AutoDocumentation()
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var files = new Moq.Mock<Ralsanex.FastReporter.ContractLayer.IFileWindowServices>();
            files.Setup(f => f.SelectedFiles).Returns(new List<Ralsanex.FastReporter.ContractLayer.ITestFile>());
            var window = services.GetService<Ralsanex.FastReporter.ContractLayer.IFileWindowServices>();
            services.RemoveService<Ralsanex.FastReporter.ContractLayer.IFileWindowServices>();
            services.AddService(files.Object);
            try
            {
                return new Ralsanex.FastReporter.HostApplication.AutoDocumentation.UI.AutoDocumentationForm();
            }
            finally
            {
                services.RemoveService<Ralsanex.FastReporter.ContractLayer.IFileWindowServices>();
                if (window != null)
                {
                    services.AddService(window);
                }
            }
        }

        // A report of two OTDR files (the name choice Report's generation asks for when a report holds several).
        private static KeyValuePair<Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern, List<Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern>> ReportFileNames()
        {
            var measurements = new[] { "a2b.sor", "b2a.sor" }.Select(name =>
            {
                var file = new Moq.Mock<Ralsanex.FastReporter.ContractLayer.ITestFile>();
                file.Setup(f => f.FileName).Returns(name);
                var measurement = new Moq.Mock<Ralsanex.FastReporter.ContractLayer.IMeasurement>();
                measurement.Setup(m => m.TestFile).Returns(file.Object);
                measurement.Setup(m => m.MeasurementType).Returns("OTDR");
                measurement.Setup(m => m.MatchingInfo).Returns(new Ralsanex.FastReporter.ContractLayer.FieldCollection());
                return measurement.Object;
            }).ToList();
            var pattern = new Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern(measurements);
            pattern.CreateReportFileNamePattern();
            return new KeyValuePair<Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern, List<Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern>>(pattern, new List<Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ReportFileNamePattern>());
        }

        // A plug-in's internal page or filter (the assembly of TPlugIn's type), made by its constructor as its browser or
        // view makes it.
        private static Control Plug<TPlugIn>(string type)
            => (Control)Activator.CreateInstance(typeof(TPlugIn).Assembly.GetType(type, true), true);

        [Fact]
        public void EachDialogShowsItsControlsInReachAndApart()
        {
            var faults = new List<string>();
            // The OTDR selection and the services the plug-in's dialogs are given (its start registers the report graph and
            // graph service) go as they came: the reports made after register their own.
            var selected = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements;
            foreach (Func<Control> make in OtdrDialogs.Concat(OltsOlmDialogs).Concat(HostDialogs))
            {
                Control control = make();
                Form form = control as Form ?? new Form { ClientSize = control.Size };
                if (form != control)
                {
                    form.Controls.Add(control);
                }

                try
                {
                    form.Show();
                    Application.DoEvents();
                    faults.AddRange(Faults(control.GetType().Name, form));
                }
                finally
                {
                    form.Dispose();
                }
            }

            Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements = selected;
            HostServices.Create().RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible>();
            HostServices.Create().RemoveService<System.Resources.ResourceManager>();
            HostServices.Create().RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>();
            HostServices.Create().RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>();
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }

        // The shown children of a control that stand outside it or over one another; each tab page is looked at selected.
        private static IEnumerable<string> Faults(string dialog, Control parent)
        {
            if (parent is TabControl tabs)
            {
                var found = new List<string>();
                for (int i = 0; i < tabs.TabPages.Count; i++)
                {
                    tabs.SelectedIndex = i;
                    Application.DoEvents();
                    found.AddRange(Faults(dialog, tabs.TabPages[i]));
                }

                return found;
            }

            var shown = parent.Controls.Cast<Control>().Where(c => c.Visible && c.Width > 0 && c.Height > 0).ToList();
            var faults = new List<string>();
            bool scrolls = parent is ScrollableControl scrollable && scrollable.AutoScroll;
            // A control its own code holds at a minimum size larger than its parent is clipped there, as written.
            foreach (Control c in shown.Where(c => !scrolls && !(c.MinimumSize == c.Size && c.Width > parent.ClientSize.Width)))
            {
                if (c.Left < 0 || c.Top < 0 || c.Right > parent.ClientSize.Width || c.Bottom > parent.ClientSize.Height)
                {
                    faults.Add($"{dialog}: {c.Name} {c.Bounds} out of {parent.Name} {parent.ClientSize}");
                }
            }

            for (int i = 0; i < shown.Count; i++)
            {
                for (int j = i + 1; j < shown.Count; j++)
                {
                    if (shown[i].Bounds.IntersectsWith(shown[j].Bounds) && !(parent is SplitContainer) && !Meant(shown[i], shown[j]) && !Meant(shown[j], shown[i]))
                    {
                        faults.Add($"{dialog}: {shown[i].Name} {shown[i].Bounds} over {shown[j].Name} {shown[j].Bounds} in {parent.Name}");
                    }
                }
            }

            // An up-down box's edit field and buttons are its own parts.
            return faults.Concat(shown.Where(c => !(c is UpDownBase)).SelectMany(c => Faults(dialog, c)));
        }

        // Overlaps the code means: two pages docked to fill, the front one shown in turn (ThresholdGrid without its
        // wavelength list); an empty group box framing a sibling; a label brought over the combo box whose text it shows.
        private static bool Meant(Control outer, Control inner)
            => (outer.Dock == DockStyle.Fill && inner.Dock == DockStyle.Fill)
               || (outer is GroupBox && outer.Controls.Count == 0 && outer.Bounds.Contains(inner.Bounds))
               || (outer is ComboBox && inner is Label && outer.Bounds.Contains(inner.Bounds) && outer.Parent.Controls.GetChildIndex(inner) < outer.Parent.Controls.GetChildIndex(outer));
    }
}
