using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The hand-held data transfer fragment (136): its module versions dialog and its persisted settings.
    /// </summary>
    public class HHDataTransferTests
    {
        [Fact]
        public void ModuleVersionsListsTheProgramAndEachPluginWithItsReferencesOnceWithTheFileVersionsOfTheProgramFolder()
        {
            // The program folder is the runner's; one of its assemblies is loaded as a plug-in, twice.
            string root = Path.GetDirectoryName(Application.ExecutablePath);
            Assembly plugin = Assembly.LoadFrom(Path.Combine(root, "xunit.runner.reporters.net452.dll"));
            MainContext.PluginAssemblies.Add(plugin);
            MainContext.PluginAssemblies.Add(plugin);
            try
            {
                using (ModuleVersions dialog = new ModuleVersions())
                {
                    var rows = ((ListView)Private.Get(dialog, "listViewModules")).Items.Cast<ListViewItem>()
                        .ToDictionary(item => item.Text, item => item.SubItems[1].Text);
                    Assert.Equal(FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion,
                        rows["Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer.exe"]);
                    foreach (string module in new[] { "xunit.runner.reporters.net452.dll", "xunit.runner.utility.net452.dll", "xunit.abstractions.dll" })
                        Assert.Equal(FileVersionInfo.GetVersionInfo(Path.Combine(root, module)).FileVersion, rows[module]);
                    Assert.Equal(4, rows.Count);
                }
            }
            finally
            {
                MainContext.PluginAssemblies.Clear();
            }
        }

        [Fact]
        public void SettingsKeepTheWindowTheFolderAndTheDownloadedFilesWithTheirDates()
        {
            ApplicationSettings settings = new ApplicationSettings();
            settings.Location = new Point(30, 40);
            settings.WindowState = FormWindowState.Maximized;
            settings.MruFolder = "/tmp/hh";
            DateTime date = new DateTime(2026, 1, 2, 3, 4, 5);
            settings.DownloadedFiles = new DownloadedFiles(new[] { "a.trc", "b.trc" }, new[] { date, date.AddDays(1) });

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, settings);
            stream.Position = 0;
            ApplicationSettings read = (ApplicationSettings)formatter.Deserialize(stream);

            Assert.Equal(new Point(30, 40), read.Location);
            Assert.Equal(new Size(660, 500), read.WindowSize);
            Assert.Equal(FormWindowState.Maximized, read.WindowState);
            Assert.Equal("/tmp/hh", read.MruFolder);
            Assert.Equal(new[] { "a.trc", "b.trc" }, read.DownloadedFiles.GetFileNamesList());
            Assert.Equal(new[] { date, date.AddDays(1) }, read.DownloadedFiles.GetFileDatesList());
        }

        [Fact]
        public void SettingsOfMinorVersionZeroHaveNoDatesAndANewerMajorVersionIsRefused()
        {
            ApplicationSettings read = Read(Saved(1, 0));
            Assert.Equal(new[] { "a.trc" }, read.DownloadedFiles.GetFileNamesList());
            Assert.Equal(new[] { DateTime.MinValue }, read.DownloadedFiles.GetFileDatesList());

            Exception refused = Assert.Throws<Exception>(() => Read(Saved(2, 1)));
            Assert.Equal("The settings version 2.1 is not supported: this version reads up to 1.1.", refused.Message);
        }

        // Settings as a version without file dates wrote them.
        private static SerializationInfo Saved(int major, int minor)
        {
            SerializationInfo info = new SerializationInfo(typeof(ApplicationSettings), new FormatterConverter());
            info.AddValue("versionMajor", major);
            info.AddValue("versionMinor", minor);
            info.AddValue("location", new Point(10, 10));
            info.AddValue("windowSize", new Size(660, 500));
            info.AddValue("mruFolder", "/tmp/hh");
            info.AddValue("windowState", FormWindowState.Normal);
            info.AddValue("mruFiles", new[] { "a.trc" });
            return info;
        }

        private static ApplicationSettings Read(SerializationInfo info)
        {
            try
            {
                return (ApplicationSettings)typeof(ApplicationSettings)
                    .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null)
                    .Invoke(new object[] { info, new StreamingContext() });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
