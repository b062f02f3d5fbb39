using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Selnerix.VpnInstaller;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The VPN installer (069): its kit check reads the kit's Property table through WiX's Windows Installer
    /// library on the msi.dll stand-in (the kits in kits/ are the plain text form of that table); msiexec is
    /// the ApplicationRecorder.
    /// </summary>
    public class VpnInstallerTests
    {
        private static readonly string Kits = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kits");

        /// <summary>
        /// The kit of the first product in the list, Cisco AnyConnect VPN Client 2.4.
        /// </summary>
        private static object AnyConnect24Kit(MainForm form)
        {
            object product = ((IList)Private.Get(form, "products"))[0];
            return ((IList)product.GetType().GetProperty("InstallationKits").GetValue(product))[0];
        }

        [Fact]
        public void KitCheckAcceptsTheProductsKitAndRefusesAnotherVersion()
        {
            using (MainForm form = new MainForm())
            {
                object kit = AnyConnect24Kit(form);
                Assert.True((bool)Private.Call(form, "CheckInstallationKit", Path.Combine(Kits, "anyconnect-2.4.msi"), kit));

                bool shown = false;
                Timer close = new Timer { Interval = 500 };
                close.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            close.Stop();
                            shown = true;
                            open.Close();
                            break;
                        }
                    }
                };
                close.Start();
                Assert.False((bool)Private.Call(form, "CheckInstallationKit", Path.Combine(Kits, "anyconnect-2.5.msi"), kit));
                Assert.True(shown, "the refusal is shown");
            }
        }

        [Fact]
        public void InstallRunsMsiexecOnTheKitWithTheProductsArguments()
        {
            string record = Path.GetTempFileName();
            string msiexec = "/Windows/System32/msiexec.exe";
            Directory.CreateDirectory(Path.GetDirectoryName(msiexec));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationRecorder.exe"), msiexec, true);
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", record);
            try
            {
                using (MainForm form = new MainForm())
                {
                    object kit = AnyConnect24Kit(form);
                    string arguments = (string)kit.GetType().GetProperty("Arguments").GetValue(kit);
                    string file = Path.Combine(Kits, "anyconnect-2.4.msi");
                    Private.Call(form, "ExecuteInstallationKit", file, arguments);
                    Assert.Equal("/i " + file + " NOINSTALLACTIVEX=1", File.ReadAllText(record).Trim());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", null);
                File.Delete(record);
            }
        }
    }
}
