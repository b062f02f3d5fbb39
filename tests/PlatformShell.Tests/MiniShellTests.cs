using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Kernos;
using Ralsanex.Kernos.MiniShell;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Xunit;
using RalleLixAddress = Ralsanex.Kernos.IO.RalleLix.Address;

// The shell's windows and the recorder's file (an environment variable) are shared by the tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlatformShell.Tests
{
    /// <summary>
    /// The platform shell (035) on the RalleLix device stand-in: its main window, run under xvfb. The
    /// CD/PMD module in slot 0 is identified by 075, whose identifiers detection loads from the registry,
    /// and its SEDA application is the ApplicationRecorder.
    /// </summary>
    public class MiniShellTests : IDisposable
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string record = Path.GetTempFileName();
        private readonly string sedaFolder = Path.Combine(Path.GetTempPath(), "MiniShellTests-seda");

        static MiniShellTests()
        {
            string root = Path.Combine(Bin, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
        }

        public MiniShellTests()
        {
            Directory.CreateDirectory(sedaFolder);
            File.Copy(Path.Combine(Bin, "ApplicationRecorder.exe"), Path.Combine(sedaFolder, "Ralsanex.Otdr.StandardSeda.exe"), true);
            string seda = Path.Combine(Bin, "Ralsanex.Otdr.Seda.dll");
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ModuleAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ProductAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Installed Products\SEDA\1.0").SetValue("InstallPath", sedaFolder);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralsanex\ApplicationLauncher", false);
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", record);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", null);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralsanex\ApplicationLauncher", false);
            File.Delete(record);
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static object Call(object target, string name, params object[] arguments)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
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

        private static MainForm ShowShell()
        {
            MainForm form = new MainForm();
            form.Show();
            WaitFor(() => (bool)Field(form, "detectiondone"));
            return form;
        }

        private static void SendMessage(MainForm form, int msg, int wParam)
        {
            Message m = Message.Create(form.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { m });
        }

        /// <summary>Acts on the next modal dialog (message box or prompt) once its loop runs.</summary>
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
        public void DetectedModulesAreListedAndListedAgainAfterAResume()
        {
            using (MainForm form = ShowShell())
            {
                Ralsanex.Kernos.Windows.Forms.ListBox modules = (Ralsanex.Kernos.Windows.Forms.ListBox)Field(form, "listModules");
                Assert.Equal(2, modules.Items.Count);
                Assert.StartsWith("FTB-5700-CD-PMD-EI-EUI" + Environment.NewLine + "CD/PMD Analyzer", modules.Items[0].Text);
                Assert.StartsWith("PM-1", modules.Items[1].Text);

                Call(form, "PowerEventTarget", PowerBroadcastStatus.Suspend);
                Assert.Equal(0, modules.Items.Count);
                Call(form, "PowerEventTarget", PowerBroadcastStatus.ResumeAutomatic);
                WaitFor(() => (bool)Field(form, "detectiondone"));
                Assert.Equal(2, modules.Items.Count);
                Assert.True((bool)Field(form, "fromSuspend"));
            }
        }

        [Fact]
        public void TheSelectedModulesApplicationIsStartedWithTheModuleAddress()
        {
            using (MainForm form = ShowShell())
            {
                ListView applications = (ListView)Field(form, "listApplications");
                Assert.Equal("SEDA", applications.Items[0].Text);
                Assert.True(applications.Items[0].Selected);

                Call(form, "StartApplication");

                WaitFor(() => File.ReadAllText(record).Length > 0);
                Assert.Equal("/URL:rallelix:0.0.0.0", File.ReadAllText(record).Trim());
            }
        }

        [Fact]
        public void ProgramsTabListsTheShortcutsAndStartsTheirTarget()
        {
            string programs = Path.Combine(Path.GetTempPath(), "MiniShellTests-programs");
            Directory.CreateDirectory(Path.Combine(programs, "TightVNC"));
            File.WriteAllText(Path.Combine(programs, "TightVNC", "Launch TightVNC Server.lnk"), Path.Combine(Bin, "ApplicationRecorder.exe") + "\n-run\n");
            Environment.SetEnvironmentVariable("CSIDL_17", programs);
            try
            {
                using (MainForm form = ShowShell())
                {
                    ListView list = (ListView)Field(form, "listPrograms");
                    Assert.Equal("Launch TightVNC Server", ((ListViewItem)Assert.Single(list.Items)).Text);

                    ((System.Windows.Forms.TabControl)Field(form, "tabControlShell")).SelectedIndex = 1;
                    list.Items[0].Selected = true;
                    Call(form, "StartProgram");

                    WaitFor(() => File.ReadAllText(record).Length > 0);
                    Assert.Equal("-run", File.ReadAllText(record).Trim());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CSIDL_17", null);
                Directory.Delete(programs, true);
            }
        }

        [Fact]
        public void ExitIsRefusedWhileAModuleApplicationRunsAndTheWarningCanBeTurnedOff()
        {
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("Ralsanex.Kernos.MiniShell.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["DoNotShowCloseWarningMessage"] = false;
            MainForm form = ShowShell();
            Launcher launcher = (Launcher)Field(form, "appLauncher");
            using (Process running = Process.Start("sleep", "30"))
            {
                launcher.RunningApplications.Add(new RunningApplication(new ApplicationManifest { Name = "SEDA" }, new RalleLixAddress(0, 0, 0, 0), running));
                OnNextDialog(box => box.Close());
                form.Close();
                Assert.False(form.IsDisposed);
                running.Kill();
                launcher.RunningApplications.Clear();
            }

            OnNextDialog(prompt =>
            {
                Assert.IsType<CloseMessage>(prompt);
                ((CheckBox)Field(prompt, "checkBoxDontShow")).Checked = true;
                prompt.Close();
            });
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.True((bool)settings["DoNotShowCloseWarningMessage"]);

            form.Close();
            Assert.True(form.IsDisposed);
            settings["DoNotShowCloseWarningMessage"] = false;
            settings.Save();
        }

        [Fact]
        public void TheTaskSwitcherKeyOpensTheApplicationSelector()
        {
            using (MainForm form = ShowShell())
            {
                SendMessage(form, 0x0312, 0x0104);

                AppSelector selector = Assert.IsType<AppSelector>(Field(form, "appSelector"));
                Assert.True(selector.Visible);
                selector.Dispose();
                Assert.Null(Field(form, "appSelector"));
            }
        }

        [Fact]
        public void TheTaskSwitcherListsAnotherWindowAndSwitchesToIt()
        {
            using (Form other = new Form { Text = "Second Program" })
            {
                other.Show();
                Application.DoEvents();
                AppSelector selector = new AppSelector();
                selector.Show();
                Ralsanex.Kernos.Windows.Forms.ListBox list = (Ralsanex.Kernos.Windows.Forms.ListBox)Field(selector, "listProcesses");
                int index = Enumerable.Range(0, list.Items.Count).Single(i => list.Items[i].Text == "Second Program");
                Assert.Equal(other.Handle, ((ProcessItem)list.Items[index].Tag).Handle);

                list.SelectedIndex = index;
                ((Button)Field(selector, "btnSwitchTo")).PerformClick();

                Assert.True(selector.IsDisposed);
                WaitFor(() => Form.ActiveForm == other);
            }
        }

        [Fact]
        public void TheControlPanelsBroadcastReloadsTheStartupConfiguration()
        {
            using (MainForm form = ShowShell())
            {
                Ralsanex.Kernos.Platform.ApplicationLauncher.Configuration shown = ((Launcher)Field(form, "appLauncher")).Configuration;
                bool changed = !shown.LaunchPowerMeterOnQuickLaunch2;
                using (Launcher controlPanel = new Launcher())
                {
                    controlPanel.Configuration.LaunchPowerMeterOnQuickLaunch2 = changed;
                    controlPanel.Configuration.Save();
                }

                SendMessage(form, (int)(uint)Field(form, "messageStartupApplicationChanged"), 0);

                Assert.Equal(changed, shown.LaunchPowerMeterOnQuickLaunch2);
            }
        }

        [Fact]
        public void DetectionFinishesOnAPlatformWithoutABackplane()
        {
            using (MainForm form = new MainForm())
            {
                typeof(MainForm).GetField("backplaneBytes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, null);
                form.Show();
                WaitFor(() => (bool)Field(form, "detectiondone"));
            }
        }

        [Fact]
        public void AToolWhoseInstallPathIsEmptyIsNotReportedInstalled()
        {
            const string product = @"SOFTWARE\Ralsanex\Installed Products\MiniShellTests";
            Registry.LocalMachine.CreateSubKey(product + @"\1\TESTTOOL\Tool").SetValue("InstallPath1", string.Empty);
            try
            {
                using (MainForm form = ShowShell())
                {
                    Assert.False((bool)Call(form, "LaunchShellDefinedApplication", "TESTTOOL", "Tool", "tool.exe", null, true));
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(product, false);
            }
        }

        [Fact]
        public void SystemInfoShowsTheDetectedPlatform()
        {
            using (MainForm form = ShowShell())
            using (SystemInfo info = new SystemInfo(form.Text))
            {
                info.PlatformInfo = (PlatformManifest)Field(form, "platformManifest");
                info.ProductsInfo = (ProductManifestCollection)Field(form, "productManifestCol");
                info.Show();
                ((Ralsanex.Kernos.Windows.Forms.ListBox)Field(info, "listSubjects")).SelectedIndex = 1;
                Application.DoEvents();

                ListView table = (ListView)Field(info, "listTable");
                Assert.Contains(table.Items.Cast<ListViewItem>(), item => item.SubItems.Count > 1 && item.SubItems[1].Text == "FTB-200v2");
                Assert.Contains(table.Items.Cast<ListViewItem>(), item => item.SubItems.Count > 1 && item.SubItems[1].Text == "5100123");
            }
        }

        [Fact]
        public void SystemInfoKeepsTheModulesViewOnAMouseMoveWithButtonsHeld()
        {
            using (MainForm form = ShowShell())
            using (SystemInfo info = new SystemInfo(form.Text))
            {
                info.ProductsInfo = (ProductManifestCollection)Field(form, "productManifestCol");
                info.Show();
                ((Ralsanex.Kernos.Windows.Forms.ListBox)Field(info, "listSubjects")).SelectedIndex = 2;
                ListView table = (ListView)Field(info, "listTable");
                string first = table.Items[0].SubItems[1].Text;

                Message m = Message.Create(info.Handle, 0x0200, (IntPtr)7, IntPtr.Zero);
                typeof(SystemInfo).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(info, new object[] { m });

                Assert.Equal(first, table.Items[0].SubItems[1].Text);
            }
        }
    }
}
