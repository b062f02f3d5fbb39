using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.MiniShell;
using Xunit;

namespace PlatformShell.Tests
{
    /// <summary>
    /// The platform shell (035) on the RalleLix device stand-in: its main window, run under xvfb.
    /// </summary>
    public class MiniShellTests
    {
        static MiniShellTests()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void WaitForDetection(MainForm form)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!(bool)Field(form, "detectiondone") && DateTime.Now < limit)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True((bool)Field(form, "detectiondone"));
        }

        [Fact]
        public void DetectedModulesAreListedAndListedAgainAfterAResume()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                WaitForDetection(form);
                Ralsanex.Kernos.Windows.Forms.ListBox modules = (Ralsanex.Kernos.Windows.Forms.ListBox)Field(form, "listModules");
                Assert.Equal(2, modules.Items.Count);
                Assert.StartsWith("OTDR-2", modules.Items[0].Text);
                Assert.StartsWith("PM-1", modules.Items[1].Text);

                MethodInfo powerEvent = typeof(MainForm).GetMethod("PowerEventTarget", BindingFlags.NonPublic | BindingFlags.Instance);
                powerEvent.Invoke(form, new object[] { PowerBroadcastStatus.Suspend });
                Assert.Equal(0, modules.Items.Count);
                powerEvent.Invoke(form, new object[] { PowerBroadcastStatus.ResumeAutomatic });
                WaitForDetection(form);
                Assert.Equal(2, modules.Items.Count);
                Assert.True((bool)Field(form, "fromSuspend"));
            }
        }
    }
}
