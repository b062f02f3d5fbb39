using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.MiniToolbox;
using Ralsanex.MiniToolbox.Views;
using Xunit;
using RalleLixAddress = Ralsanex.Kernos.IO.RalleLix.Address;

// The toolbox's windows, the platform EEPROM file, the working directory and the recorder's file are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniToolbox.Tests
{
    /// <summary>
    /// The mini toolbox (050) on the RalleLix device stand-in, run under xvfb as stubs/start-minitoolbox.sh runs it:
    /// the platform EEPROM file written by the device stand-in (removed after each test), COM1 a pseudo terminal
    /// in the working directory where the inboard power meter stand-in answers (modem lines from the preloaded
    /// stubs/native/serialpty, set by .ci/build-and-test).
    /// </summary>
    public class ToolBoxTests : IDisposable
    {
        private const string PlatformEeprom = "/usr/share/Ralsanex/Detection/AngolaPlatformEeprom.bin";
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Root = Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", "..", ".."));
        private readonly string work = Path.Combine(Path.GetTempPath(), "MiniToolboxTests");
        private readonly string record = Path.GetTempFileName();
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private Process serialPort;

        static ToolBoxTests()
        {
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.Combine(Root, "stubs", "native", "bin", "rallelix-device.txt"));
        }

        public ToolBoxTests()
        {
            Directory.CreateDirectory(work);
            foreach (string program in new[] { "Ralsanex.Otdr.StandardSeda.exe", "Ralsanex.FiberInspectionProbe.exe", "Ralsanex.Pmtr.Pm1Application.exe" })
            {
                File.Copy(Path.Combine(Bin, "ApplicationRecorder.exe"), Path.Combine(work, program), true);
            }
            string seda = Path.Combine(Bin, "Ralsanex.Otdr.Seda.dll");
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ModuleAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ProductAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Installed Products\SEDA\1.0").SetValue("InstallPath", work);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Ralsanex\Installed Products\FTB-200v2\1\FIBERPROBE\FiberScope").SetValue("InstallPath1", work + "/");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Ralsanex\Installed Products\FTB-200v2\1\PM1\PowerMeter").SetValue("InstallPath1", work + "/");
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", record);
            try
            {
                Run("mono", Path.Combine(Root, "stubs", "device", "bin", "Debug", "net48", "RalleLixDevice.exe"), "platform", PlatformEeprom, "5100999", "FTB-1");
                string com1 = Path.Combine(work, "COM1");
                File.Delete(com1);
                serialPort = Process.Start(new ProcessStartInfo("python3", Path.Combine(Root, "stubs", "device", "powermeter.py") + " " + com1 + " PM-1 1.0.0 5100998") { UseShellExecute = false });
                WaitFor(() => File.Exists(com1));
                Environment.CurrentDirectory = work;
                typeof(ToolBoxApplication).Assembly.GetType("Ralsanex.MiniToolbox.Program").GetField("eepromSection", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, new Ralsanex.Kernos.Platform.Detection.Detection().GetPlatformEeprom());
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            File.Delete(PlatformEeprom);
            Environment.CurrentDirectory = previousDirectory;
            if (serialPort != null)
            {
                serialPort.Kill();
                serialPort.Dispose();
            }
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", null);
            File.Delete(record);
            Directory.Delete(work, true);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Ralsanex\Installed Products\FTB-200v2\1\PM1", false);
        }

        private static void Run(string program, params string[] arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, string.Join(" ", arguments)) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Starts the toolbox as Program.Main does and waits for the module detection to end.</summary>
        private static Form Start(ToolBoxApplication app)
        {
            Form form = (Form)app.WorkContext.Services.GetService<IMainFormService>().GetMainForm();
            form.Load += (sender, e) => typeof(ToolBoxApplication).GetMethod("OnFormLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new[] { sender, e });
            form.Show();
            ModulesPage page = ModulesPage.Get(app.WorkContext);
            Assert.NotNull(page);
            WaitFor(() => page.DetectThread != null && !page.DetectThread.IsAlive && Field(page, "productManifestCol") != null);
            Application.DoEvents();
            return form;
        }

        private static void Closing(ToolBoxApplication app, FormClosingEventArgs e)
        {
            typeof(ToolBoxApplication).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new object[] { null, e });
        }

        [Fact]
        public void TheDetectedModulesAreListed()
        {
            using (ToolBoxApplication app = new ToolBoxApplication())
            using (Form form = Start(app))
            {
                ModulesPage page = ModulesPage.Get(app.WorkContext);
                Ralsanex.Kernos.Windows.Forms.ListBox modules = (Ralsanex.Kernos.Windows.Forms.ListBox)Field(page, "listModules");
                Assert.Equal(2, modules.Items.Count);
                Assert.StartsWith("FTB-5700-CD-PMD-EI-EUI", modules.Items[0].Text);
                Assert.StartsWith("PM-1", modules.Items[1].Text);
            }
        }

        /// <summary>Acts on the next modal dialog (the toolbox's message box) once its loop runs.</summary>
        private static void OnNextDialog(Action<Form> action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        timer.Dispose();
                        action(open);
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void AUserCloseIsRefusedOnlyWhileAModuleApplicationRuns()
        {
            using (ToolBoxApplication app = new ToolBoxApplication())
            using (Form form = Start(app))
            using (Process running = Process.Start("sleep", "30"))
            {
                Launcher launcher = MainView.Get(app.WorkContext).AppLauncher;
                launcher.RunningApplications.Add(new RunningApplication(new ApplicationManifest { Name = "Tool" }, null, running));
                FormClosingEventArgs toolOnly = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Closing(app, toolOnly);
                Assert.False(toolOnly.Cancel);

                launcher.RunningApplications.Add(new RunningApplication(new ApplicationManifest { Name = "SEDA" }, new RalleLixAddress(0, 0, 0, 0), running));
                FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                Closing(app, shutdown);
                Assert.False(shutdown.Cancel);

                bool shown = false;
                OnNextDialog(box => { shown = true; box.Close(); });
                FormClosingEventArgs user = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Closing(app, user);
                Assert.True(user.Cancel);
                Assert.True(shown);
                running.Kill();
                launcher.RunningApplications.Clear();
            }
        }

        [Fact]
        public void SystemInfoListsEachDetectedModule()
        {
            using (ToolBoxApplication app = new ToolBoxApplication())
            using (Form form = Start(app))
            {
                InfoModulesPage page = new NavigableZonePageBuilder<InfoModulesPage>(app.WorkContext, ViewIds.ModulesInfoView, new Ralsanex.Kernos.Windows.Controls.ZoneActivationManager(), 2).CreateView<InfoModulesPage>();
                typeof(InfoModulesPage).GetMethod("BuildModulesInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
                ListView table = (ListView)Field(page, "listTable");
                Assert.Equal(10, table.Items.Count);
                Assert.Equal("FTB-5700-CD-PMD-EI-EUI", table.Items[0].SubItems[1].Text);
                Assert.StartsWith("0x", table.Items[2].SubItems[1].Text);
                Assert.NotEqual(string.Empty, table.Items[3].SubItems[1].Text);
                Assert.StartsWith("PM-1", table.Items[5].SubItems[1].Text);
                page.Dispose();
            }
        }

        [Fact]
        public void TheFiberScopeAndPowerMeterActionsStartTheirApplications()
        {
            using (ToolBoxApplication app = new ToolBoxApplication())
            using (Form form = Start(app))
            {
                int exits = 0;
                MainView.Get(app.WorkContext).AppLauncher.ApplicationExited += (sender, e) => Interlocked.Increment(ref exits);
                Ralsanex.Kernos.Framework.Core.Action fiberScope = (Ralsanex.Kernos.Framework.Core.Action)Activator.CreateInstance(typeof(FiberScopeAction), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { app.WorkContext }, null);
                fiberScope.Execute();
                WaitFor(() => File.ReadAllLines(record).Length == 1);
                Assert.Equal(string.Empty, File.ReadAllLines(record)[0].Trim());

                Ralsanex.Kernos.Framework.Core.Action powerMeter = (Ralsanex.Kernos.Framework.Core.Action)Activator.CreateInstance(typeof(PowerMeterAction), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { app.WorkContext, new RalleLixAddress(0, 0, 1, 0) }, null);
                powerMeter.Execute();
                WaitFor(() => File.ReadAllLines(record).Length == 2);
                Assert.Equal("/URL:rallelix:0.0.1.0", File.ReadAllLines(record)[1].Trim());
                // The toolbox's page hears of the exits (before this test's handler); it must still stand then.
                WaitFor(() => exits == 2);
            }
        }

        [Fact]
        public void TheInboardPowerMeterThatAnswersOnCom1IsInTheMenuAndStartsItsApplication()
        {
            using (ToolBoxApplication app = new ToolBoxApplication())
            using (Form form = Start(app))
            {
                int exits = 0;
                MainView.Get(app.WorkContext).AppLauncher.ApplicationExited += (sender, e) => Interlocked.Increment(ref exits);
                IMenuItemService menu = (IMenuItemService)app.WorkContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);
                Button powerMeter = (Button)menu.GetMenuItem(MenuIds.MenuItemPowerMeterId);
                powerMeter.PerformClick();
                WaitFor(() => File.ReadAllLines(record).Length == 1);
                Assert.Equal("/URL:COM1", File.ReadAllLines(record)[0].Trim());
                WaitFor(() => exits == 1);
            }
        }
    }

    /// <summary>The toolbox's list (043) takes the paging keys before any row is chosen.</summary>
    public class ToolBoxListTests
    {
        [Fact]
        public void TheEndKeyWithNoRowChosenLeavesTheListAsItIs()
        {
            // End read the chosen row at index -1 and threw out of the key handling.
            using (Form form = new Form())
            {
                Ralsanex.Kernos.Windows.Forms.ListBox list = new Ralsanex.Kernos.Windows.Forms.ListBox();
                form.Controls.Add(list);
                list.Items.Add("PM-1");
                form.Show();

                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.End) });

                Assert.Equal(-1, list.SelectedIndex);
            }
        }
    }

    /// <summary>The power meter's framed exchange (050) over a link that hands over one byte per read, as a serial port may.</summary>
    public class OpticalPowerMeterStreamTests
    {
        private sealed class OneByteAtATime : Stream
        {
            private readonly MemoryStream reply;
            public OneByteAtATime(byte[] reply) { this.reply = new MemoryStream(reply); }
            public override int Read(byte[] buffer, int offset, int count) { return reply.Read(buffer, offset, Math.Min(count, 1)); }
            public override void Write(byte[] buffer, int offset, int count) { }
            public override void Flush() { }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }

        [Fact]
        public void AReplyArrivingByteByByteIsRead()
        {
            byte[] reply = { 0, 2, 0, (byte)'O', (byte)'K', 0, 0 };
            ushort crc = (ushort)typeof(OpticalPowerMeterStream).Assembly.GetType("Ralsanex.MiniToolbox.Crc16")
                .GetMethod("CalculateCRC16", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { reply, (ushort)5 });
            Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, reply, 5, 2);
            OpticalPowerMeterStream stream = new OpticalPowerMeterStream(new OneByteAtATime(reply));

            stream.WriteByte(0);
            stream.Flush();

            byte[] payload = new byte[2];
            Assert.Equal(2, stream.Read(payload, 0, 2));
            Assert.Equal("OK", System.Text.Encoding.ASCII.GetString(payload));
        }
    }
}
