using System;
using System.Collections;
using System.IO;
using System.Linq;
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
            string file = Path.Combine(Kits, "anyconnect-2.4.msi");
            string[] runs = RecordMsiexec(form =>
            {
                object kit = AnyConnect24Kit(form);
                Private.Call(form, "ExecuteInstallationKit", file, kit.GetType().GetProperty("Arguments").GetValue(kit));
            });
            Assert.Equal(new[] { "/i " + file + " NOINSTALLACTIVEX=1" }, runs);
        }

        [Fact]
        public void JuniperInstallPageReadsItsKitsInstruction()
        {
            using (MainForm form = new MainForm())
            {
                IList products = (IList)Private.Get(form, "products");
                object product = products[products.Count - 1];
                object kit = ((IList)product.GetType().GetProperty("InstallationKits").GetValue(product))[0];
                Private.Call(form, "ContinueButton_Click", null, EventArgs.Empty);
                Private.Set(form, "selectedProduct", product);
                Private.Call(form, "ContinueButton_Click", null, EventArgs.Empty);

                Panel page = (Panel)kit.GetType().GetProperty("Panel").GetValue(kit);
                Assert.Contains(kit.GetType().GetProperty("InformationMessage").GetValue(kit),
                    page.Controls.OfType<Label>().Select(label => label.Text));
            }
        }

        [Fact]
        public void TwoKitInstallRunsMsiexecOnBothKits()
        {
            // The last product installs two kits; both files are written with the names and versions its kits carry.
            string folder = Path.Combine(Path.GetTempPath(), "VpnInstallerTests");
            Directory.CreateDirectory(folder);
            var files = new string[2];
            string[] runs = RecordMsiexec(form =>
            {
                IList products = (IList)Private.Get(form, "products");
                object product = products[products.Count - 1];
                IList kits = (IList)product.GetType().GetProperty("InstallationKits").GetValue(product);
                for (int i = 0; i < 2; i++)
                {
                    files[i] = Path.Combine(folder, "kit" + i + ".msi");
                    File.WriteAllText(files[i], "Property\tValue\ns72\tl0\nProperty\tProperty\nProductName\t"
                        + kits[i].GetType().GetProperty("Name").GetValue(kits[i]) + "\nProductVersion\t"
                        + kits[i].GetType().GetProperty("Version").GetValue(kits[i]) + "\n");
                }
                Private.Set(form, "selectedProduct", product);
                ((TextBox)Private.Get(form, "InstallType2Filename1Text")).Text = files[0];
                ((TextBox)Private.Get(form, "InstallType2Filename2Text")).Text = files[1];
                // The write-filter commit that follows the installers stops under Mono (see README).
                Record.Exception(() => Private.Call(form, "InstallNetworkConnectVpn"));
            });
            Assert.Equal(new[] { "/i " + files[0], "/i " + files[1] }, runs);
        }

        /// <summary>
        /// Runs an install on a new form with msiexec as the ApplicationRecorder and returns the recorded command lines.
        /// </summary>
        private static string[] RecordMsiexec(Action<MainForm> install)
        {
            string record = Path.GetTempFileName();
            string msiexec = "/Windows/System32/msiexec.exe";
            Directory.CreateDirectory(Path.GetDirectoryName(msiexec));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationRecorder.exe"), msiexec, true);
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", record);
            try
            {
                using (MainForm form = new MainForm())
                    install(form);
                return File.ReadAllLines(record);
            }
            finally
            {
                Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", null);
                File.Delete(record);
            }
        }
    }
}
