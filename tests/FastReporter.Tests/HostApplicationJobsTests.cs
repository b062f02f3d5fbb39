using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool;
using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010's host jobs that run without a window: the duplicates tool's search, the JSON export's dialog filter, the
    /// find and replace form's and the job validation template's layout, the template lists' first click and tick.
    /// </summary>
    public class HostApplicationJobsTests
    {
        // Measurements with the same identifiers are duplicates; one with other identifiers is not.
        [Fact]
        public void MeasurementsWithTheSameIdentifiersAreDuplicates()
        {
            IMeasurement Measurement(string identifiers)
            {
                var ids = new FieldCollection { new Field(MeasurementField.Identifiers, (object)identifiers) };
                var measurement = new Mock<IMeasurement>();
                measurement.Setup(m => m.MeasurementWindowInfo).Returns(new MeasurementWindowInfo(null, null, null, null, new FieldCollection(), null, null, ids));
                return measurement.Object;
            }

            var first = Measurement("Cable 1 / Fiber 7");
            var second = Measurement("Cable 1 / Fiber 7");
            var other = Measurement("Cable 1 / Fiber 8");

            var duplicates = new DuplicatedMeasurementsFinder().SearchDuplicatedMeasurements(new List<IMeasurement> { first, other, second });

            Assert.Equal(new[] { first, second }, duplicates);
        }

        // Export to JSON hands this filter to its save dialog, which throws on anything but "description|pattern" pairs.
        [Fact]
        public void JsonExportFilterIsADescriptionAndAPattern()
        {
            var parts = Ralsanex.FastReporter.HostApplication.Properties.Resources.JsonFilter.Split('|');

            Assert.Equal(new[] { "JSON files (*.json)", "*.json" }, parts);
        }

        // Technical Support hands the support page to the browser (OemId 0, 1): an address, not a name.
        [Fact]
        public void TechnicalSupportOpensAWebAddress()
        {
            foreach (var address in new[] { Ralsanex.FastReporter.HostApplication.Properties.Resources.HttpSupport, Ralsanex.FastReporter.HostApplication.Properties.Resources.NorrazoHttpSupport })
            {
                Assert.True(System.Uri.TryCreate(address, System.UriKind.Absolute, out System.Uri uri) && uri.Scheme.StartsWith("http"), address);
            }
        }

        // The find and replace form takes every position from its resources: without them all fields sit at 0,0.
        [Fact]
        public void FindAndReplaceFieldsAndButtonsHaveTheirOwnPlaces()
        {
            var resources = new ComponentResourceManager(typeof(InformationFinderForm));
            var names = new[] { "cmbBoxFindIn", "txtBoxFindWhat", "txtBoxReplaceWith", "btnFindNext", "btnFindAll", "btnReplace", "btnReplaceAll", "btnClose" };

            var places = new HashSet<object>();
            foreach (var name in names) Assert.True(places.Add(resources.GetObject(name + ".Location")), name);
            Assert.DoesNotContain(null, places);
        }

        // The job validation template's general and identification tabs lay their fields out in item panels that take
        // their room from the resources: a panel without a size has none and shows none of its fields.
        [Fact]
        public void JobValidationTemplatePanelsHaveRoomForTheirFields()
        {
            var resources = new ComponentResourceManager(typeof(JobValidatorForm));

            foreach (var name in new[] { "itemPanel2", "itemPanel3", "itemPanel5", "itemPanel1", "itemPanel8", "itemPanel9" })
            {
                var size = (Size)resources.GetObject(name + ".Size");
                Assert.True(size.Width > 0 && size.Height > 0, name);
            }
        }

        // The measurements window, ticked back into the right dock, fills it: its filter above, its grid in the rest.
        [Fact]
        public void MeasurementsWindowFillsItsDock()
        {
            var resources = new ComponentResourceManager(typeof(MeasurementsWindow));

            Assert.Equal(DockStyle.Fill, resources.GetObject("measurementWindowSplitContainer.Dock"));
            Assert.Equal(DockStyle.Fill, resources.GetObject("grdMeasurements.Dock"));
        }

        // The template lists (Select, Export, Delete) are extended grids: a first click on a row, before any drag was
        // armed, arms one at that cell instead of failing.
        [Fact]
        public void FirstClickOnATemplateListArmsADragAtTheCell()
        {
            using (var grid = new ExtendedGrid())
            {
                grid.Rows.Count = 3;
                var press = typeof(ExtendedGrid).GetMethod("HandleMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);

                press.Invoke(grid, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

                var armed = (C1.Win.C1FlexGrid.CellRange)typeof(ExtendedGrid).GetField("DragRange", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                Assert.Equal(grid.HitTest(5, 5).Row, armed.r1);
            }
        }

        // A shift-click in the measurements window keeps the rows the grid selected (Mono hands the shift key down as
        // ShiftKey with the Shift modifier, as Windows does, whose key value is not the bare 16).
        [Fact]
        public void AShiftClickKeepsTheRowsTheGridSelected()
        {
            using (var form = new Form { Size = new Size(300, 200) })
            using (var grid = new ExtendedGrid { Dock = DockStyle.Fill, SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox })
            {
                form.Controls.Add(grid);
                grid.Cols.Count = 2;
                grid.Rows.Count = 3;
                form.Show();
                MethodInfo Handler(string name) => typeof(ExtendedGrid).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
                grid.Rows[1].Selected = true;
                Handler("UpdateSelectedRows").Invoke(grid, null);
                grid.Rows[2].Selected = true;
                Rectangle cell = grid.GetCellRect(2, 1);

                Handler("HandleKeyDown").Invoke(grid, new object[] { grid, new KeyEventArgs(Keys.ShiftKey | Keys.Shift) });
                Handler("HandleMouseUp").Invoke(grid, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });

                Assert.Equal(2, grid.HitTest(cell.X + 2, cell.Y + 2).Row);
                Assert.Equal(2, grid.Rows.Selected.Count);
            }
        }

        // Export answered "already exists" with Yes to all: the templates already in the folder are copied over.
        [Fact]
        public void ExportAfterYesToAllCopiesOverTheTemplatesAlreadyThere()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-jctmpl-" + System.Guid.NewGuid().ToString("N"));
            string target = System.IO.Path.Combine(folder, "export");
            System.IO.Directory.CreateDirectory(target);
            string template = System.IO.Path.Combine(folder, "Site B.JCTmpl");
            System.IO.File.WriteAllText(template, "<JobValidator>new</JobValidator>");
            System.IO.File.WriteAllText(System.IO.Path.Combine(target, "Site B.JCTmpl"), "<JobValidator>old</JobValidator>");
            try
            {
                using (var dialog = new DeleteExportJobCompliance(folder, string.Empty, false))
                {
                    var operation = new FileDialogOperation { Action = FileDialogButton.OkToAll };
                    operation.OkToAllErrorList.Add(80);

                    typeof(DeleteExportJobCompliance).GetMethod("ExportOperation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { template, target, operation });

                    Assert.False(operation.IsErrorOccured);
                    Assert.Equal("<JobValidator>new</JobValidator>", System.IO.File.ReadAllText(System.IO.Path.Combine(target, "Site B.JCTmpl")));
                }
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        // The template's OTDR tab shows the chosen wavelengths in its headers, and compares the wavelength label's text to
        // tell a new choice from the same one: the texts must carry the value they are formatted with.
        [Fact]
        public void OtdrTemplateHeadersShowTheChosenWavelengths()
        {
            foreach (var text in new[] { Ralsanex.FastReporter.Otdr.Properties.Resource.SelectedWavelength, Ralsanex.FastReporter.Otdr.Properties.Resource.OTDR_JobCompliance_TestParameterHeader, Ralsanex.FastReporter.Otdr.Properties.Resource.OTDR_JobCompliance_Wavelenghts_Header })
            {
                Assert.NotEqual(string.Format(text, "1310 nm"), string.Format(text, "1550 nm"));
            }
        }

        // The template form is shown again each time Define is clicked, and its wavelength lists with it: Mono binds a
        // list again when its window is made again, changing the selection while it removes the old columns.
        [Fact]
        public void AWavelengthListShownAgainKeepsItsWavelengths()
        {
            using (var form = new Form())
            {
                var list = new Ralsanex.FastReporter.Common.UI.Controls.SortedList();
                list.WavelengthChanged += (sender, e) => { };
                form.Controls.Add(list);
                var table = new Ralsanex.FastReporter.Common.UI.Controls.WavelengthDataTable();
                table.AddWavelength(1310, "1310 nm");
                table.AddWavelength(1550, "1550 nm");
                list.DataSource = table;
                form.Show();
                var grid = (Control)typeof(Ralsanex.FastReporter.Common.UI.Controls.SortedList).GetField("dgdList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);

                typeof(Control).GetMethod("RecreateHandle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, null);

                Assert.Equal(new[] { "1310 nm", "1550 nm" }, ((DataGridView)grid).Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
            }
        }

        // Export and Delete list the folder's templates in a grid whose first column is the tick the user picks them
        // by; the ticked row is the one the job then copies or deletes.
        [Fact]
        public void ExportAndDeleteListTheTemplatesWithATickToPickThem()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-jctmpl-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Site A.JCTmpl"), "<JobValidator />");
            try
            {
                using (var dialog = new DeleteExportJobCompliance(folder, string.Empty, true))
                {
                    var grid = (ExtendedGrid)typeof(DeleteExportJobCompliance).GetField("cfgTemplate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    Assert.Equal("Site A", grid[1, 1]);

                    grid.SetCellCheck(1, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);

                    Assert.True((bool)typeof(DeleteExportJobCompliance).GetMethod("IsTemplateSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null));
                }
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        // The Save As / Export To Json dialog of several files takes its places from its resources: without them every
        // field sits at its corner and Save is out of reach. Its buttons stand inside the panels that hold them.
        [Fact]
        public void SeveralFilesSaveAsDialogHoldsItsButtons()
        {
            var resources = new ComponentResourceManager(typeof(Ralsanex.FastReporter.HostApplication.FileSaveAsOperation.MultipleFilesSaveAsDialog));
            Rectangle Bounds(string name) => new Rectangle((Point)resources.GetObject(name + ".Location"), (Size)resources.GetObject(name + ".Size"));

            var options = Bounds("pnlFilenameOptions");
            var buttons = Bounds("pnlButtons");
            Assert.True(new Rectangle(Point.Empty, (Size)resources.GetObject("$this.ClientSize")).Contains(options));
            Assert.True(new Rectangle(Point.Empty, options.Size).Contains(buttons));
            foreach (var name in new[] { "btnSave", "btnCancel" }) Assert.True(new Rectangle(Point.Empty, buttons.Size).Contains(Bounds(name)), name);
        }

        // The open dialog's filter is description|pattern pairs, "All test files" first with the job files' and every
        // plug-in filter's patterns, "All files" last; the FC project dialogs' filter is one pair too.
        [Fact]
        public void OpenDialogFiltersAreDescriptionAndPatternPairs()
        {
            Ralsanex.FastReporter.HostApplication.UIConroller.ViewController.BuildFilterString("*.trc;*.sor;*.oltsx", "OTDR (*.trc;*.sor)|*.trc;*.sor|OLTS (*.oltsx)|*.oltsx");

            var filter = ((string)typeof(Ralsanex.FastReporter.HostApplication.UIConroller.ViewController).GetField("filterStrings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Split('|');
            Assert.Equal(0, filter.Length % 2);
            Assert.Equal(Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.JobFileExtension + ";*.trc;*.sor;*.oltsx", filter[1]);
            Assert.Equal(new[] { "*.json", "*.trc;*.sor", "*.oltsx", "*.*" }, new[] { filter[3], filter[5], filter[7], filter[9] });
            Assert.Equal("*.FCprj", Ralsanex.FastReporter.HostApplication.Properties.Resources.FCProjectTemplateExtension.Split('|')[1]);
        }

        // Report > a recent template (Report tab's list) makes its report by the template's kind: a Crystal template (.rpt)
        // by the Crystal report generator, an Excel one (.xls) by the Excel export.
        [Fact]
        public void ARecentTemplateIsReportedByItsKind()
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var restore = new List<System.Action>();
            // A service of the host's registry for this test, put back as it was afterwards.
            void Use<T>(T service)
            {
                var given = services.GetService<T>();
                services.RemoveService<T>();
                services.AddService(service);
                restore.Add(() =>
                {
                    services.RemoveService<T>();
                    if (given != null) services.AddService(given);
                });
            }

            string templates = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ReportTemplates");
            var settings = new Ralsanex.FastReporter.HostApplication.ReportingServices.Settings.ReportSettings();
            Use(settings);
            var setting = new Mock<IApplicationSetting> { DefaultValue = DefaultValue.Mock };
            setting.Setup(s => s.ReportTemplatePath).Returns(templates);
            Use(setting.Object);
            // The product's features as the program reads them beside it.
            Use(Ralsanex.FastReporter.ProductManagement.INIFileReader.ReadFromFile(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FastReporter3.ini")));
            var window = DockWindow(() => new FilesWindow());
            restore.Add(() => { services.RemoveService<FilesWindow>(); window.Dispose(); });
            string recent = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate;
            restore.Add(() => Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate = recent);
            try
            {
                foreach (var (template, kind) in new[] { ("OTDR.rpt", ExportReportType.Rpt), (System.IO.Path.Combine("OTDR (TRCx)", "OTDR (TRCx).xls"), ExportReportType.Excel) })
                {
                    Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.ReportTemplate = System.IO.Path.Combine(templates, "English", "OTDR", template);
                    using (var form = new Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ExportReportForm(new List<IMeasurement>(), true, false, false, false, true))
                    {
                        form.GenerateReportFromRecentTemplateCall(true);

                        Assert.True(form.IsExportSettingsProper);
                        Assert.Equal(kind, settings.TemplateType);
                    }
                }
            }
            finally
            {
                restore.Reverse();
                restore.ForEach(undo => undo());
            }
        }

        // A dock window as the main form makes it (here a main form with no dock bar), registered where the windows find
        // each other.
        private static T DockWindow<T>(System.Func<T> make)
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var mainForm = (Ralsanex.FastReporter.HostApplication.MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Ralsanex.FastReporter.HostApplication.MainForm));
            System.GC.SuppressFinalize(mainForm);
            services.AddService(mainForm);
            try
            {
                T window = make();
                services.AddService(window);
                return window;
            }
            finally
            {
                services.RemoveService<Ralsanex.FastReporter.HostApplication.MainForm>();
            }
        }

        // FIP > Import Images hands the files it wrote with no file replaced (158's ImportImage): they open beside the
        // others and are selected, in the measurements window too.
        [Fact]
        public void FilesHandedInWithNoneReplacedOpenBesideTheOthersAndAreSelected()
        {
            ITestFile File(string name)
            {
                var file = new Mock<ITestFile>();
                file.Setup(f => f.FileName).Returns(name);
                file.Setup(f => f.FileType).Returns("FIP");
                file.Setup(f => f.Measurements).Returns(new List<IMeasurement>());
                return file.Object;
            }

            var open = new[] { File("/fip/face0.cmax2"), File("/fip/face1.cmax2") };
            var imported = new List<ITestFile> { File("/fip/face3.cmax2"), File("/fip/face2.cmax2") };
            foreach (var file in open) global::FastReporter.BL.Repository.DataPool.AddFileToRepository(file.FileName, file);
            var window = DockWindow(() => new FilesWindow());
            try
            {
                window.UpdateFileWindowData(new List<string>(), imported, false, false);

                Assert.Equal(open.Concat(imported).OrderBy(file => file.FileName), window.OpenedFileList.OrderBy(file => file.FileName));
                Assert.Equal(imported, window.SelectedFiles);
            }
            finally
            {
                Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance().RemoveService<FilesWindow>();
                foreach (var file in open.Concat(imported)) global::FastReporter.BL.Repository.DataPool.DeleteFileFromRepository(file);
                global::FastReporter.BL.Repository.DataPool.FilesWindowOrder.Clear();
                window.Dispose();
            }
        }

        // Files opened after the identifiers window was built (010's ViewController has it show the first one's
        // identifier), then one closed (FileManager has it build its tree again): it lists the measurements open, and
        // its tree stays once Auto Documentation has cleared the measurements shown.
        [Fact]
        public void TheIdentifiersWindowListsTheMeasurementsOpen()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-identifiers-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            var plug = new Ralsanex.FastReporter.OLMPlug.Classes.PlugServices { FastReporterHaServiceProvider = HostServices.Create() };
            plug.InitPlug();
            var files = new[] { "linkA.iolm", "linkB.iolm" }.Select(name =>
            {
                string path = System.IO.Path.Combine(folder, name);
                System.IO.File.Copy(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), path);
                ITestFile file = null;
                plug.FileServices.LoadFile(path, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.None, ref file);
                return file;
            }).ToList();
            var window = DockWindow(() => new IdentifierWindow());
            try
            {
                foreach (var file in files)
                {
                    global::FastReporter.BL.Repository.DataPool.AddFileToRepository(file.FileName, file);
                    window.LoadIdendifiersMeasurementView(IdentifierWindow.GetIdentifier(file.Measurements[0]));
                }
                Assert.Equal(2, window.OpenedMeasurementsCount);

                global::FastReporter.BL.Repository.DataPool.DeleteFileFromRepository(files[0]);
                window.RefreshTreeView();
                Assert.Equal(1, window.OpenedMeasurementsCount);

                // Auto Documentation's OK clears the measurements shown; the tree of identifiers still shows.
                window.ClearMeasurementsView(true);
                Assert.Equal(0, window.OpenedMeasurementsCount);
                Assert.Single(window.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<TreeView>().Single().Nodes);
            }
            finally
            {
                Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance().RemoveService<IdentifierWindow>();
                foreach (var file in files) global::FastReporter.BL.Repository.DataPool.DeleteFileFromRepository(file);
                window.Dispose();
                System.IO.Directory.Delete(folder, true);
            }
        }

        // Home > Save File hands each selected file to its plug-in's save, one not marked modified too (an iOLM
        // bidirectional file created in memory): the plug-in decides what to write.
        [Fact]
        public void SaveFileHandsTheSelectedFilesToTheirPlugInModifiedOrNot()
        {
            var save = new Mock<Ralsanex.FastReporter.Contracts.Interfaces.ISaveFile>();
            var plug = new Mock<IUiPlugService>();
            plug.Setup(p => p.SaveFileServices).Returns(save.Object);
            var file = new Mock<ITestFile>();
            file.Setup(f => f.PrimaryPlugService).Returns(plug.Object);
            var selection = new Mock<IFileWindowServices>();
            selection.Setup(s => s.SelectedFiles).Returns(new List<ITestFile> { file.Object });
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var before = services.GetService<IFileWindowServices>();
            services.RemoveService<IFileWindowServices>();
            services.AddService(selection.Object);
            try
            {
                new Ralsanex.FastReporter.HostApplication.FileOperations.FileManager().SaveSelectedFiles();
                save.Verify(s => s.SaveFile(file.Object));
            }
            finally
            {
                services.RemoveService<IFileWindowServices>();
                if (before != null) services.AddService(before);
            }
        }

        // The Options form and the project's unit setting share one index (kilometer, mile, kilofoot, meter, foot, by the
        // unit values the project code names): each unit chosen in the form reads back at its index in both.
        [Fact]
        public void OptionsDistanceUnitsReadBackAtTheirIndex()
        {
            var getUnit = typeof(OptionsForm).GetMethod("GetUnit", BindingFlags.Static | BindingFlags.NonPublic);
            var optionsIndex = typeof(OptionsForm).GetMethod("GetUnitId", BindingFlags.Static | BindingFlags.NonPublic);
            var project = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Ralsanex.FastReporter.HostApplication.Project_Control.ProjectHandler));
            var projectIndex = project.GetType().GetMethod("GetUnitId", BindingFlags.Instance | BindingFlags.NonPublic);

            var units = Enumerable.Range(0, 5).Select(index => getUnit.Invoke(null, new object[] { index })).ToList();

            Assert.Equal(new object[] { Ralsanex.Kernos.Unit.km, Ralsanex.Kernos.Unit.mi, Ralsanex.Kernos.Unit.kft, Ralsanex.Kernos.Unit.m, Ralsanex.Kernos.Unit.ft }, units);
            Assert.Equal(Enumerable.Range(0, 5), units.Select(unit => (int)optionsIndex.Invoke(null, new[] { unit })));
            Assert.Equal(Enumerable.Range(0, 5), units.Select(unit => (int)projectIndex.Invoke(project, new[] { unit })));
        }

        // The program's product name (its titles, Application.ProductName) is the one its language packs carry: the
        // Options' language list looks for "<product name>.resources.dll" beside the program and lists their cultures.
        [Fact]
        public void TheLanguageListFindsTheLanguagePacksByTheProductsName()
        {
            string product = typeof(Ralsanex.FastReporter.HostApplication.MainForm).Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-languages-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "de"));
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, "de", typeof(Ralsanex.FastReporter.HostApplication.MainForm).Assembly.GetName().Name + ".resources.dll"), new byte[0]);
            try
            {
                var cultures = Ralsanex.FastReporter.Common.UI.Controls.UICulture.GetSupportedCultureInfo(folder, product);

                Assert.Equal(new[] { "en-US", "de" }, cultures.Select(culture => culture.Name));
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        // Find and replace over one measurement's identification group (160's names), as the form's buttons run it.
        private static global::FastReporter.BL.FindAndReplace.InformationFinder Finder(global::FastReporter.BL.FindIn findIn, string group, params Field[] fields)
        {
            var data = new GroupsCollection { new Groups(Ralsanex.FastReporter.Common.Properties.Resources.Identification, new GroupCollection { new Group(group, new FieldCollection()) }) };
            foreach (var field in fields) data[0].GroupsList[0].Fields.Add(field);
            var file = new Mock<ITestFile>();
            file.Setup(f => f.FileName).Returns("trace.sor");
            var measurement = new Mock<IMeasurement>();
            measurement.Setup(m => m.MeasurementData).Returns(data);
            measurement.Setup(m => m.TestFile).Returns(file.Object);
            measurement.Setup(m => m.MeasurementWindowInfo).Returns(new MeasurementWindowInfo(null, null, null, null, new FieldCollection(), new Field("Id", (object)"1"), null, new FieldCollection()));
            var window = new Mock<IMeasurementWindowServices>();
            window.Setup(w => w.OrderedSelectedMeasurements).Returns(new List<IMeasurement> { measurement.Object });
            var services = new Mock<IFastReporterServicesProvider>();
            services.Setup(s => s.GetService<IMeasurementWindowServices>()).Returns(window.Object);
            return new global::FastReporter.BL.FindAndReplace.InformationFinder(services.Object) { FindInGroup = findIn, FindWhatText = "Span" };
        }

        // Find All, then Find Next with the same options, starts at the first match again: Find All leaves find-next where it was.
        [Fact]
        public void FindNextAfterFindAllFindsTheFirstMatch()
        {
            var finder = Finder(global::FastReporter.BL.FindIn.GeneralIdentification, Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification,
                new Field("Cable", (object)"Span 7"), new Field("Operator", (object)"Bob"));

            Assert.Equal(1, finder.FindAll().Rows.Count);
            Assert.Equal("Span 7", finder.FindNext(null).Rows.Cast<System.Data.DataRow>().Single()["Field Value"]);
        }

        // In names and values, a name found whose value then misses does not hide the next identifier's name.
        [Fact]
        public void FindNextInNamesAndValuesFindsTheNextName()
        {
            var finder = Finder(global::FastReporter.BL.FindIn.Identifiers, Ralsanex.FastReporter.Common.Properties.Resources.Identifiers,
                new Field("Identifiers0", "Span A", (object)"7"), new Field("Identifiers1", "Span B", (object)"9"));

            Assert.Equal("Span A", finder.FindNext(null).Rows[0]["Field Value"]);
            Assert.Equal("Span B", finder.FindNext(null).Rows[0]["Field Value"]);
        }

        // A cloud token lives for its own seconds from its issue: one issued two hours ago for one hour is refreshed, a fresh one is not.
        [Fact]
        public void AnExchangeTokenExpiresAfterItsOwnLifetime()
        {
            var expired = new Ralsanex.FastReporter.HostApplication.Exchange.AuthToken("t", System.DateTime.UtcNow.AddHours(-2), 3600, "r");
            var fresh = new Ralsanex.FastReporter.HostApplication.Exchange.AuthToken("t", System.DateTime.UtcNow, 3600, "r");

            Assert.True(expired.ExpiresInLessThan(System.TimeSpan.FromSeconds(120)));
            Assert.False(fresh.ExpiresInLessThan(System.TimeSpan.FromSeconds(120)));
        }

        // Save Project from a template written before the ElvoNix section (the factory template's section stands in)
        // writes the ElvoNix file lists there instead of refusing the nodes as another document's.
        [Fact]
        public void SavingFromATemplateWithoutElvoNixWritesTheFileLists()
        {
            var services = Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance();
            var before = services.GetService<Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties>();
            services.RemoveService<Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties>();
            var properties = new Ralsanex.FastReporter.HostApplication.Project_Control.GeneralProjectProperties();
            properties.ReadOnlyFilesList.Add("Site 1.sor", "7");
            services.AddService<Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties>(properties);
            try
            {
                var template = new System.Xml.XmlDocument();
                template.LoadXml("<Project><General /></Project>");
                var factory = new System.Xml.XmlDocument();
                factory.Load(typeof(Ralsanex.FastReporter.HostApplication.Properties.Resources).Assembly.GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"));
                var type = typeof(Ralsanex.FastReporter.HostApplication.Project_Control.ProjectHandler).Assembly.GetType("Ralsanex.FastReporter.HostApplication.Project_Control.ProjectFileGeneration");

                type.GetMethod("WriteElvoNixSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(System.Activator.CreateInstance(type, true), new object[] { template, factory });

                Assert.Equal("Site 1.sor|7", factory.SelectSingleNode("Project/ElvoNix/ECFiles/ReadOnlyFiles/FileName").InnerText);
            }
            finally
            {
                services.RemoveService<Ralsanex.FastReporter.Contracts.Interfaces.IGeneralProjectProperties>();
                if (before != null) services.AddService(before);
            }
        }

        // A project's old match table keeps an opened file matched with none (a pair with no value), read as its
        // first measurement.
        [Fact]
        public void AnOpenedFileMatchedWithNoneStaysInTheMatchTable()
        {
            var pair = new System.Xml.XmlDocument();
            pair.LoadXml("<MatchedPair><Key>Site 1.sor</Key></MatchedPair>");
            var matches = new Dictionary<string, List<string>>();
            global::FastReporter.BL.Repository.DataPool.OpenedFileList["Site 1.sor"] = new Mock<ITestFile>().Object;
            try
            {
                typeof(Ralsanex.FastReporter.HostApplication.Project_Control.ProjectHandler).GetMethod("ReadMatchInfoForUnknownMatchedFile", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { matches, pair.DocumentElement });

                Assert.Equal(new[] { "Site 1.sor<0>" }, matches.Keys);
            }
            finally
            {
                global::FastReporter.BL.Repository.DataPool.OpenedFileList.Remove("Site 1.sor");
            }
        }

        // Import Template with the name box cleared and Enter pressed (Import is the accept button, so the box's Leave never
        // runs): the template is named after its source, not ".xlsx" alone.
        [Fact]
        public void ImportWithTheNameClearedAndEnterKeepsTheSourceName()
        {
            HostServices.Create();
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-import-" + System.Guid.NewGuid().ToString("N"), "ReportTemplate");
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                using (var dialog = new Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ImportReportDialogs.ImportReportDialog(folder))
                {
                    dialog.GetType().GetProperty("ImportingTheFileFromLoc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, "/home/user/Loss.xlsx");
                    Ralsanex.FastReporter.HostApplication.ImportReportTemplate.ReportPath = folder;

                    dialog.GetType().GetMethod("btnImport_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { dialog, System.EventArgs.Empty });

                    Assert.Equal("Loss", dialog.txtFileName.FileNameValue);
                }
            }
            finally
            {
                Ralsanex.FastReporter.HostApplication.ImportReportTemplate.ReportPath = string.Empty;
                System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(folder), true);
            }
        }

        // TestFlow sign-in of a user whose name holds '+' or '&': the token request carries the name and client fields as typed.
        [Fact]
        public void TestFlowSignInSendsANameWithPlusAndAmpersandAsTyped()
        {
            var settings = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default;
            string server = settings.TestFlow_ServerUrl;
            using (var listener = new System.Net.HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18731/");
                listener.Start();
                Dictionary<string, string> form = null;
                var thread = new System.Threading.Thread(() =>
                {
                    var context = listener.GetContext();
                    form = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd().Split('&').Select(pair => pair.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                        .ToDictionary(pair => pair[0], pair => System.Uri.UnescapeDataString(pair[1].Replace('+', ' ')));
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"access_token\":\"a\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                thread.Start();
                settings.TestFlow_ServerUrl = "http://127.0.0.1:18731";
                try
                {
                    typeof(Ralsanex.FastReporter.HostApplication.UI.TestFlow.TestFlowLoginManager).GetMethod("AuthenticateUser", BindingFlags.Static | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { "a+b&c@site", "pw", "password", "openid", "client+1", "s+cret&x" });
                }
                finally
                {
                    settings.TestFlow_ServerUrl = server;
                }

                thread.Join(5000);
                Assert.Equal(new[] { "a+b&c@site", "client+1", "s+cret&x" }, new[] { form["username"], form["client_id"], form["client_secret"] });
            }
        }
    }
}
