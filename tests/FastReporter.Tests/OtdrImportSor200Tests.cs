using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Moq;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Otdr;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// OTDR > Import SOR200 (152's ImportSor200, after the ribbon's basic-mode check) as the ribbon hands it the dialog's
    /// list and launch cables.
    /// </summary>
    public class OtdrImportSor200Tests
    {
        /// <summary>
        /// A SOR 2.00 file of another maker (a2b.sor with its proprietary block renamed), which 217 reads as plain
        /// Bellcore200, is imported with its trace and events and handed to the files window; a2b.sor itself (a
        /// Dorlerex SOR) is not imported and gets the message for it.
        /// </summary>
        [Fact]
        public void OnlyASor200FileOfAnotherMakerIsImported()
        {
            string folder = Path.Combine(Path.GetTempPath(), "import-sor200-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "other.sor");
            string dorlerex = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor");
            string sor = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(dorlerex));
            File.WriteAllBytes(path, Encoding.GetEncoding(28591).GetBytes(sor.Replace("DorlerexNewProprietaryBlock 01", "OtherMkrNewProprietaryBlock 01")));

            var services = HostServices.Create();
            // The plug-in's OTDR core (174, which 152's PlugServices extends) as the host starts it.
            new Ralsanex.FastReporter.OtdrPlug.OtdrPlugServices { FastReporterHaServiceProvider = services }.InitPlug();
            var window = new Mock<IFileWindowServices>();
            window.Setup(w => w.OpenedFileList).Returns(new List<ITestFile>());
            List<ITestFile> imported = null;
            window.Setup(w => w.UpdateFileWindowData(It.IsAny<List<string>>(), It.IsAny<List<ITestFile>>(), false, false))
                .Callback<List<string>, List<ITestFile>, bool, bool>((replaced, handed, save, last) => imported = handed);
            var given = services.GetService<IFileWindowServices>();
            services.RemoveService<IFileWindowServices>();
            services.AddService(window.Object);
            var assembly = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly;
            var repository = assembly.GetType("Ralsanex.FastReporter.OtdrPlug.ServiceRepository").GetProperty("FastReporterHaService");
            // The repository registers its report graph and graph service: those it adds here leave with the test.
            bool graphs = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>() != null;
            bool graphService = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>() != null;
            repository.SetValue(null, services);

            IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));
            // A message the import shows (with two files, a message dialog) is noted and closed.
            var shown = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is ActivityBar)).ToList())
                {
                    shown.AddRange(All(form).OfType<Label>().Select(label => label.Text));
                    form.Close();
                }
            };
            try
            {
                Type details = assembly.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.FileDetails");
                var files = (System.Collections.IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(details));
                foreach (string name in new[] { path, dorlerex })
                {
                    files.Add(Activator.CreateInstance(details, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { Path.GetFileName(name), name }, null));
                }

                Type import = assembly.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.ImportSor200");
                timer.Start();
                import.GetMethod("ImportFiles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(import, true), new object[] { files, 1 });
            }
            finally
            {
                timer.Dispose();
                services.RemoveService<IFileWindowServices>();
                if (given != null)
                {
                    services.AddService(given);
                }

                repository.SetValue(null, services);
                if (!graphs)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>();
                }

                if (!graphService)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>();
                }

                Directory.Delete(folder, true);
            }

            Assert.Equal(new[] { string.Format(Ralsanex.FastReporter.Otdr.Properties.Resource.Message_SORImportError, "a2b.sor") }, shown);
            ITestFile file = Assert.Single(imported);
            Assert.Equal(path, file.FileName);
            var trace = (SinglePulseTrace)Assert.Single(file.Measurements).MeasurementReaderObject;
            Assert.Contains(trace.PhysicalEvents, e => Math.Abs(e.Position - 800) < 20);
        }
    }
}
