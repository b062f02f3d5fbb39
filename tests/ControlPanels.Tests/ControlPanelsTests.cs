using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Kernos.F200ControlPanels;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Xunit;
using CalibrationForm = Ralsanex.BatteryCalibration.Application.MainForm;

// The forms share the registry, the embedded controller stand-in and environment variables.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlPanels.Tests
{
    /// <summary>
    /// The F200 control panels (074) and the battery calibration (084), run under xvfb on the FTB-200v2 of
    /// the RalleLix device stand-in and the embedded controller stand-in (stubs/native/SusiEC).
    /// </summary>
    public class ControlPanelsTests
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private const string Winlogon = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";

        static ControlPanelsTests()
        {
            string root = Path.Combine(Bin, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
            Environment.SetEnvironmentVariable("WINNT_ACCOUNTS_FILE", Path.Combine(Path.GetTempPath(), "ControlPanelsTests-accounts.txt"));
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void Call(object target, string name)
        {
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        private static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>Closes every modal dialog once its loop runs, and keeps its message (Mono's message box draws it).</summary>
        private static System.Windows.Forms.Timer CloseDialogs(List<string> texts)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(message != null ? (string)message.GetValue(open) : open.Text);
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void BacklightSliderSetsTheControllersLevel()
        {
            using (Backlight panel = new Backlight())
            {
                panel.Show();
                ((TrackBar)Field(panel, "tbBacklight")).Value = 30;

                uint level = 0;
                Ftb200EC.Instance.GetBacklightLevel(ref level);
                Ftb200EC.Instance.Dispose();
                Assert.Equal(30u, level);
            }
        }

        /// <summary>
        /// A second copy of a panel, started by its command while another process (this one) holds the panel's
        /// named mutex, ends instead of opening a second window.
        /// </summary>
        [Fact]
        public void PanelStartedAgainEndsWhileAnotherProcessHoldsItsMutex()
        {
            typeof(Backlight).Assembly.GetType("Ralsanex.Kernos.F200ControlPanels.Program")
                .GetMethod("CreateMutex", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { IntPtr.Zero, 0, "Backlight" });
            using (System.Diagnostics.Process second = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(
                "mono", "\"" + Path.Combine(Bin, "Ralsanex.Kernos.F200ControlPanels.exe") + "\" 1") { UseShellExecute = false }))
            {
                bool ended = second.WaitForExit(30000);
                if (!ended)
                    second.Kill();
                Assert.True(ended && second.ExitCode == 0);
            }
        }

        [Fact]
        public void StartupPanelSavesTheModulesStartupApplicationForTheShell()
        {
            string seda = Path.Combine(Bin, "Ralsanex.Otdr.Seda.dll");
            string sedaFolder = Path.Combine(Path.GetTempPath(), "ControlPanelsTests-seda");
            Directory.CreateDirectory(sedaFolder);
            File.WriteAllText(Path.Combine(sedaFolder, "Ralsanex.Otdr.StandardSeda.exe"), string.Empty);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ModuleAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Detection\ProductAssembly\Seda").SetValue("AssemblyFile", seda);
            Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Installed Products\SEDA\1.0").SetValue("InstallPath", sedaFolder);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralsanex\ApplicationLauncher", false);
            try
            {
                using (Startup panel = new Startup())
                {
                    panel.Show();
                    ListBox modules = (ListBox)Field(panel, "lstModules");
                    ComboBox applications = (ComboBox)Field(panel, "cboApplication");
                    WaitFor(() => modules.Items.Count == 2);
                    Assert.StartsWith("FTB-5700-CD-PMD-EI-EUI", modules.Items[0].ToString());
                    Assert.Equal(0, applications.SelectedIndex);
                    applications.SelectedIndex = 1;
                    ((Button)Field(panel, "btnOK")).PerformClick();
                }

                // What the shell reads again when the panel's message arrives.
                using (Launcher launcher = new Launcher())
                {
                    ModuleApplication startup = Assert.Single(launcher.Configuration.StartupModuleApplication);
                    Assert.Equal("rallelix:0.0.0.0", startup.ModuleAddress.ToString());
                    Assert.EndsWith("Ralsanex.Otdr.StandardSeda.exe", startup.ApplicationManifest.FileName);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralsanex\ApplicationLauncher", false);
            }
        }

        [Fact]
        public void AutomaticLogonWritesTheWinlogonValues()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Winlogon, false);
            using (AutomaticLogon panel = new AutomaticLogon())
            {
                panel.Show();
                ((RadioButton)Field(panel, "rdoEnable")).Checked = true;
                ((TextBox)Field(panel, "txtUsername")).Text = "operator";
                ((TextBox)Field(panel, "txtPassword")).Text = "secret";
                ((Button)Field(panel, "btnOK")).PerformClick();
            }

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Winlogon))
            {
                Assert.Equal("1", key.GetValue("AutoAdminLogon"));
                Assert.Equal("operator", key.GetValue("DefaultUserName"));
                Assert.Equal("secret", key.GetValue("DefaultPassword"));
            }
        }

        [Fact]
        public void AutomaticLogonRefusesAUserNameWithAnInvalidCharacter()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Winlogon, false);
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer closer = CloseDialogs(texts))
            using (AutomaticLogon panel = new AutomaticLogon())
            {
                panel.Show();
                ((RadioButton)Field(panel, "rdoEnable")).Checked = true;
                ((TextBox)Field(panel, "txtUsername")).Text = "ope/rator";
                ((Button)Field(panel, "btnOK")).PerformClick();
                Assert.True(panel.Visible);
            }

            Assert.Contains("Usernames cannot contain the / character.", texts);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Winlogon))
            {
                Assert.Null(key == null ? null : key.GetValue("AutoAdminLogon"));
            }
        }

        [Fact]
        public void RemoteSessionAllowAndDenyWriteDenyTSConnections()
        {
            const string terminalServer = @"SYSTEM\CurrentControlSet\Control\Terminal Server";
            using (RemoteSession panel = new RemoteSession())
            {
                panel.Show();
                ((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(panel, "rdoDonotAllow")).Checked = true;
                ((Button)Field(panel, "btnOk")).PerformClick();
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(terminalServer))
            {
                Assert.Equal(1, key.GetValue("fDenyTSConnections"));
            }

            using (RemoteSession panel = new RemoteSession())
            {
                panel.Show();
                Assert.True(((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(panel, "rdoDonotAllow")).Checked);
                ((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(panel, "rdoAllow")).Checked = true;
                ((Button)Field(panel, "btnOk")).PerformClick();
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(terminalServer))
            {
                Assert.Equal(0, key.GetValue("fDenyTSConnections"));
            }
        }

        /// <summary>
        /// The panel as its command starts it: Main releases the mutex it created but does not own once the window
        /// closes, which must fail, not end the process, so that Mono's registry is saved at exit.
        /// </summary>
        [Fact]
        public void RemoteSessionStartedByItsCommandSavesAndReturns()
        {
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server").SetValue("fDenyTSConnections", 0);
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
            user.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is RemoteSession)
                    {
                        user.Stop();
                        ((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(open, "rdoDonotAllow")).Checked = true;
                        ((Button)Field(open, "btnOk")).PerformClick();
                        return;
                    }
                }
            };
            user.Start();
            typeof(RemoteSession).Assembly.GetType("Ralsanex.Kernos.F200ControlPanels.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "4" } });
            user.Dispose();

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server"))
            {
                Assert.Equal(1, key.GetValue("fDenyTSConnections"));
            }
        }

        /// <summary>
        /// Remote session, Allow, a click on a user's check box (the window's own button messages): the tick changes once, as a
        /// click on the name does, and OK saves the user in the group.
        /// </summary>
        [Fact]
        public void RemoteSessionClickOnAUsersCheckBoxTicksItOnce()
        {
            string accounts = Environment.GetEnvironmentVariable("WINNT_ACCOUNTS_FILE");
            File.WriteAllLines(accounts, new[] { "user|" + Environment.UserName + "|", "user|bob|", "group|Administrators|" + Environment.UserName, "group|Remote Desktop Users|" });
            Action<Control, System.Drawing.Rectangle> click = (control, area) =>
            {
                foreach (int message in new[] { 0x201, 0x202 })
                {
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { Message.Create(control.Handle, message,
                        (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(((area.Y + area.Height / 2) << 16) | (area.X + area.Width / 2))) });
                }
            };
            try
            {
                using (RemoteSession panel = new RemoteSession())
                {
                    panel.Show();
                    ((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(panel, "rdoAllow")).Checked = true;
                    DataGridView grid = (DataGridView)Field(panel, "dataGridView1");
                    click(grid, grid.GetCellDisplayRectangle(0, 1, false));

                    Assert.Equal(true, grid.Rows[1].Cells[0].EditedFormattedValue);
                    Button ok = (Button)Field(panel, "btnOk");
                    click(ok, ok.ClientRectangle);
                }
                Assert.Contains("group|Remote Desktop Users|bob", File.ReadAllLines(accounts));
            }
            finally
            {
                File.Delete(accounts);
            }
        }

        /// <summary>
        /// Remote session: a key pressed on Do not allow, then Allow chosen: a click on a user's name still ticks them,
        /// and OK saves the user in the group.
        /// </summary>
        [Fact]
        public void RemoteSessionKeyOnDoNotAllowThenAllowLeavesUsersSelectable()
        {
            string accounts = Environment.GetEnvironmentVariable("WINNT_ACCOUNTS_FILE");
            File.WriteAllLines(accounts, new[] { "user|" + Environment.UserName + "|", "user|bob|", "group|Administrators|" + Environment.UserName, "group|Remote Desktop Users|" });
            try
            {
                using (RemoteSession panel = new RemoteSession())
                {
                    panel.Show();
                    Control doNotAllow = (Control)Field(panel, "rdoDonotAllow");
                    ((Ralsanex.Selnerix.Windows.Forms.RadioButton)doNotAllow).Checked = true;
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(doNotAllow, new object[] { new KeyEventArgs(Keys.Space) });
                    ((Ralsanex.Selnerix.Windows.Forms.RadioButton)Field(panel, "rdoAllow")).Checked = true;
                    panel.GetType().GetMethod("dataGridView1_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { panel,
                        new DataGridViewCellMouseEventArgs(1, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                    ((Button)Field(panel, "btnOk")).PerformClick();
                }
                Assert.Contains("group|Remote Desktop Users|bob", File.ReadAllLines(accounts));
            }
            finally
            {
                File.Delete(accounts);
            }
        }

        /// <summary>
        /// A charged battery on AC: the controller discharges it to 3% (fast, SUSIEC_DISCHARGE_RATE), its gas
        /// gauge error drops from 10% to 1%, and it charges again. The two minutes the form waits for the
        /// gas gauge are its endOfCycleTimer's tick, called here.
        /// </summary>
        [Fact]
        public void CalibrationRunsItsStepsAndWritesTheReport()
        {
            string power = Path.Combine(Path.GetTempPath(), "ControlPanelsTests-power");
            Directory.CreateDirectory(Path.Combine(power, "AC"));
            Directory.CreateDirectory(Path.Combine(power, "BAT0"));
            File.WriteAllText(Path.Combine(power, "AC", "type"), "Mains\n");
            File.WriteAllText(Path.Combine(power, "AC", "online"), "1\n");
            File.WriteAllText(Path.Combine(power, "BAT0", "type"), "Battery\n");
            File.WriteAllText(Path.Combine(power, "BAT0", "capacity"), "100\n");
            File.WriteAllText(Path.Combine(power, "BAT0", "status"), "Full\n");
            Environment.SetEnvironmentVariable("POWER_SUPPLY_DIR", power);
            Environment.SetEnvironmentVariable("SUSIEC_DISCHARGE_RATE", "10");
            string report = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Battery Calibration Report.txt");
            File.Delete(report);
            List<string> texts = new List<string>();
            try
            {
                using (System.Windows.Forms.Timer closer = CloseDialogs(texts))
                using (CalibrationForm form = new CalibrationForm())
                {
                    form.Show();
                    Ralsanex.Kernos.Windows.Forms.Button calibrate = (Ralsanex.Kernos.Windows.Forms.Button)Field(form, "btnCalibrate");
                    WaitFor(() => calibrate.Enabled);
                    Call(form, "btnCalibrate_Click");

                    WaitFor(() => Field(form, "testStep").ToString() == "Discharge");
                    Ftb200EC controller = Ftb200EC.Instance;
                    Assert.True(controller.BatteryCalibrationRunning);
                    controller.Dispose();
                    WaitFor(() => Field(form, "testStep").ToString() == "SetGGOffset");
                    System.Windows.Forms.Timer endOfCycle = (System.Windows.Forms.Timer)Field(form, "endOfCycleTimer");
                    Assert.True(endOfCycle.Enabled);
                    Assert.Equal(120000, endOfCycle.Interval);
                    Call(form, "endOfCycleTimer_Tick");

                    WaitFor(() => Field(form, "testStep").ToString() == "Standby");
                }

                string[] lines = File.ReadAllLines(report);
                Assert.Contains("Power level before discharging : 100%", lines);
                Assert.Contains("Gas Gauge error before cycle   : 10", lines);
                Assert.Contains("Gas Gauge error after cycle    : 1", lines);
                Assert.Contains("The battery calibration is successful.", texts);
            }
            finally
            {
                Environment.SetEnvironmentVariable("POWER_SUPPLY_DIR", null);
                File.Delete(report);
            }
        }

        /// <summary>
        /// Exit, answered Yes, while a calibration runs gives back the backlight level the form found at its start.
        /// </summary>
        [Fact]
        public void ExitDuringACalibrationRestoresTheBacklight()
        {
            Ftb200EC.Instance.SetBacklightLevel(40);
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            using (CalibrationForm form = new CalibrationForm())
            {
                answer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open.Modal)
                        {
                            open.DialogResult = DialogResult.Yes;
                            return;
                        }
                    }
                };
                answer.Start();
                form.Show();
                // No battery is given here: the form's battery ticks are left out.
                ((System.Windows.Forms.Timer)Field(form, "timer1")).Stop();
                Call(form, "btnCalibrate_Click");
                Call(form, "btnExit_Click");

                uint level = 0;
                Ftb200EC.Instance.GetBacklightLevel(ref level);
                Ftb200EC.Instance.Dispose();
                Assert.Equal(40u, level);
            }
        }
    }
}
