using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// Jobs of the OTDR plug-in's ribbon tab as the host runs them: one-way files made from bidirectional ones, the
    /// zoom dragged on the OTDR graph (221's graph, as 152's graph ends its zoom mode on the mouse release), the
    /// online report dialog and the result tab captions.
    /// </summary>
    public class OtdrPlugJobsTests
    {
        /// <summary>
        /// Compliance > Define: the OTDR tab of a new job validation template starts each fiber core from the factory
        /// detection thresholds, inside the limits its fields check on Save, and saves them.
        /// </summary>
        [Fact]
        public void ANewTemplatesOtdrDetectionThresholdsAreInsideTheirLimits()
        {
            var core = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator.FiberCoreSize");
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var xml = new System.Xml.XmlDocument();
            var wavelength = xml.AppendChild(xml.CreateElement("Wavelength"));
            core.GetMethod("SaveFiberCoreSize", flags).Invoke(System.Activator.CreateInstance(core, flags, null, new object[] { 1550.0, "9 µm" }, null), new object[] { xml, wavelength });

            var limits = new Dictionary<string, double[]>
            {
                ["SpliceLossDetectionThreshold"] = new[] { EventDetectionThresholds.MinimumSpliceLoss, EventDetectionThresholds.MaximumSpliceLoss },
                ["ReflectanceDetectionThreshold"] = new[] { EventDetectionThresholds.MinimumReflectance, EventDetectionThresholds.MaximumReflectance },
                ["EndOfFiberDetectionThreshold"] = new[] { EventDetectionThresholds.MinimumEndOfFiber, EventDetectionThresholds.MaximumEndOfFiber },
            };
            foreach (var limit in limits)
            {
                var nodes = xml.GetElementsByTagName(limit.Key);
                Assert.NotEqual(0, nodes.Count);
                foreach (System.Xml.XmlNode node in nodes)
                {
                    Assert.InRange(double.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture), limit.Value[0], limit.Value[1]);
                }
            }
        }

        /// <summary>
        /// Compliance > Define, OTDR tab: a click on Verdict stores the box's new state as the template's verdict
        /// validation, ticked on and off again.
        /// </summary>
        [Fact]
        public void TheOtdrTabsVerdictBoxSetsTheTemplatesVerdictValidation()
        {
            // The plug-in's repository holds the host's services as the host's start and InitPlug leave them (the common
            // resources, the event columns); those this test adds, and the report graph and graph service the repository
            // registers, leave with it.
            var services = HostServices.Create();
            var restore = new List<System.Action>();
            void Use<T>(T service)
            {
                if (services.GetService<T>() == null)
                {
                    services.AddService(service);
                    restore.Add(() => services.RemoveService<T>());
                }
            }
            Use(new System.Resources.ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources", typeof(Ralsanex.FastReporter.Common.Properties.Resources).Assembly));
            Use(new Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible());
            bool graphs = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>() != null;
            bool graphService = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>() != null;
            typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.ServiceRepository").GetProperty("FastReporterHaService").SetValue(null, services);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var tabType = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.UI.JobValidatorOtdrTab");
            // The tab reads its thresholds under the user's culture that the start gives (Mono's Application.CurrentCulture
            // is the UI culture; the runner's invariant one is read-only).
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using (var tab = (UserControl)System.Activator.CreateInstance(tabType, true))
                {
                    var verdict = (CheckBox)tabType.GetField("chkVerdict", flags).GetValue(tab);
                    var validator = tabType.GetField("OtdrJobValidator", flags).GetValue(tab);
                    var passFail = (Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator.PassFailVerdict)validator.GetType().GetProperty("PassFailVerdict", flags).GetValue(validator);
                    var click = typeof(CheckBox).GetMethod("OnClick", flags);
                    foreach (bool ticked in new[] { !verdict.Checked, verdict.Checked })
                    {
                        click.Invoke(verdict, new object[] { System.EventArgs.Empty });
                        Assert.Equal(ticked, verdict.Checked);
                        Assert.Equal(ticked, passFail.Validate);
                    }
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                restore.ForEach(undo => undo());
                if (!graphs)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>();
                }

                if (!graphService)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>();
                }
            }
        }

        /// <summary>The host's "create unidirectional files" hands the selected files to the plug-in's export (152's one-way file dialog), not to its save as.</summary>
        [Fact]
        public void OneWayFilesAreMadeByThePlugInsExport()
        {
            var save = new Mock<ISaveFile>();
            var plug = new Mock<IUiPlugService>();
            plug.Setup(p => p.SaveFileServices).Returns(save.Object);
            var file = new Mock<ITestFile>();
            file.Setup(f => f.PrimaryPlugService).Returns(plug.Object);
            var window = new Mock<IFileWindowServices>();
            window.Setup(w => w.SelectedFiles).Returns(new List<ITestFile> { file.Object });
            var services = FastReporterHaServices.CreateInstance();
            services.RemoveService<IFileWindowServices>();
            services.AddService(window.Object);
            try
            {
                new FileManager().CreateOtdrUniDirFiles();
            }
            finally
            {
                services.RemoveService<IFileWindowServices>();
            }

            save.Verify(s => s.ExportFileAs(It.Is<List<ITestFile>>(files => files.Count == 1 && files[0] == file.Object)), Times.Once);
            save.Verify(s => s.SaveFileAs(It.IsAny<List<ITestFile>>()), Times.Never);
        }

        private sealed class DraggedGraph : Graph
        {
            public void Drag(int x0, int y0, int x1, int y1)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x0, y0, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x1, y1, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            }
        }

        /// <summary>
        /// A rectangle dragged in horizontal zoom zooms the distance axis on it and keeps the dB axis, though the
        /// OTDR graph turns its mouse zoom off as soon as the button is released.
        /// </summary>
        [Fact]
        public void ADraggedRectangleZoomsInTheZoomsDirection()
        {
            using (var graph = new DraggedGraph { Size = new Size(400, 300) })
            using (var bitmap = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bitmap))
            {
                var line = new FastLineCustom(graph.Chart);
                for (int i = 0; i <= 100; i++) line.Add(i / 10.0, 50 - i / 5.0);
                graph.Axes.Bottom.SetMinMax(0, 10);
                graph.Axes.Left.SetMinMax(0, 50);
                graph.Chart.Draw(g, graph.ClientRectangle);
                graph.ZoomCustom.AllowCustomMouseZoom = true;
                graph.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
                graph.MouseUp += (s, e) => graph.ZoomCustom.AllowCustomMouseZoom = false;
                Rectangle plot = graph.Chart.ChartRect;

                graph.Drag(plot.Left + plot.Width / 4, plot.Top + 20, plot.Left + plot.Width / 2, plot.Top + 60);

                Assert.InRange(graph.Axes.Bottom.Minimum, 2.3, 2.7);
                Assert.InRange(graph.Axes.Bottom.Maximum, 4.8, 5.2);
                Assert.Equal(0, graph.Axes.Left.Minimum, 6);
                Assert.Equal(50, graph.Axes.Left.Maximum, 6);
            }
        }

        /// <summary>
        /// OTDR > Measurement: a method's check box in the button's menu turns over when its entry is clicked, before
        /// its Click, from which 152's handlers read the method's new state (as a click on the box itself does).
        /// </summary>
        [Fact]
        public void AMeasurementMethodIsTickedAndUntickedFromTheMenu()
        {
            var method = new DevComponents.DotNetBar.CheckBoxItem { Name = "chbABORL", Text = "A-B ORL" };
            var states = new List<bool>();
            method.Click += (s, e) => states.Add(method.Checked);
            var entry = (ToolStripItem)typeof(DevComponents.DotNetBar.ButtonItem).GetMethod("MenuEntry", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { method });

            entry.PerformClick();
            entry.PerformClick();

            Assert.Equal(new[] { true, false }, states);
        }

        /// <summary>An event edit on a trace whose permissions forbid it is refused with the trace's file name.</summary>
        [Fact]
        public void TheRefusalOfAnEventEditNamesTheFile()
        {
            Assert.Contains("noedit.trc", string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.Message_OperationNotSupport, "noedit.trc"));
        }

        /// <summary>The online report dialog (162) and the OTDR summary tab (152) take their places and caption from their resources.</summary>
        [Fact]
        public void TheOnlineReportDialogAndTheSummaryTabHaveTheirLayoutAndCaption()
        {
            var dialog = new ComponentResourceManager(typeof(Ralsanex.FastReporter.Common.UI.Controls.Forms.GenerateOnlineReport));
            var places = new HashSet<object>();
            foreach (var name in new[] { "cmbFileType", "groupBox1", "panel1", "groupBox2", "btnOk", "btnCancel" })
            {
                Assert.True(places.Add(dialog.GetObject(name + ".Location")), name);
            }
            Assert.DoesNotContain(null, places);

            var summary = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.OtdrSummaryTabPage");
            Assert.Equal("Summary", new ComponentResourceManager(summary).GetString("this.Text"));
        }
    }
}
