using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Selnerix.FiberScope;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The fiber scope (073) on the probe stand-in: the probe's picture is stubs/probe/probe.png.
    /// </summary>
    public class FiberScopeTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "FiberScopeTests");

        public FiberScopeTests()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("PROBE_IMAGE", Path.GetFullPath(Path.Combine(root, "stubs", "probe", "probe.png")));
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PROBE_IMAGE", null);
        }

        [Fact]
        public void CaptureAppliesBrightnessAndContrastIsSavedUnderTheNextFreeNumberAndTheProbeButtonGoesLive()
        {
            using (MainForm form = new MainForm())
            {
                Private.Set(form, "outputDir", folder);
                TrackBar brightness = (TrackBar)Private.Get(form, "trkBrightness");
                TrackBar contrast = (TrackBar)Private.Get(form, "trkContrast");
                Private.Call(form, "tmrStart_Tick", null, EventArgs.Empty);
                Assert.Equal("Probe connected", ((Control)Private.Get(form, "panProbeStatus")).Text);
                brightness.Value = 50;
                contrast.Value = 50;

                Color normal = CaptureCorner(form);
                Private.Call(form, "SwitchToLiveVideoMode");
                brightness.Value = 80;
                Color brighter = CaptureCorner(form);
                Private.Call(form, "SwitchToLiveVideoMode");
                contrast.Value = 0;
                Color flat = CaptureCorner(form);
                Assert.True(brighter.R > normal.R + 50, "brightness raises the picture");
                Assert.True(Math.Abs(flat.R - 128 - (brighter.R - normal.R)) < 8, "no contrast leaves mid-grey plus the brightness offset");

                File.WriteAllText(Path.Combine(folder, "Probe000.jpg"), "");
                File.WriteAllText(Path.Combine(folder, "Probe001.bmp"), "");
                Timer accept = new Timer { Interval = 500 };
                accept.Tick += delegate
                {
                    foreach (Form dialog in Application.OpenForms)
                    {
                        Button save = dialog == form ? null : FindButton(dialog, "Save");
                        if (save != null)
                        {
                            accept.Stop();
                            save.PerformClick();
                            return;
                        }
                    }
                };
                accept.Start();
                Private.Call(form, "SaveCapturedImage");
                Assert.True(File.Exists(Path.Combine(folder, "Probe002.bmp")), "saved under the next free number");
                using (Bitmap saved = new Bitmap(Path.Combine(folder, "Probe002.bmp")))
                    Assert.Equal(flat.R, saved.GetPixel(5, 5).R);

                // The probe's button returns from the still to live video, where Capture and the sliders work again.
                Private.Call(form, "usb28xxBDADevice_ButtonPressed", (object)null);
                Assert.True(((Ralsanex.Kernos.Windows.Forms.MenuItem)Private.Get(form, "menuCapture")).Enabled, "Capture is offered again");
                Assert.True(brightness.Enabled, "the sliders work again");
                // The probe polling and the not-connected message outlive the form, as in the program, which exits here.
                ((System.Timers.Timer)Private.Get(form, "tmrIsProbeConnected")).Enabled = false;
                ((Timer)Private.Get(form, "timerDetectProbe")).Enabled = false;
            }
        }

        /// <summary>
        /// The probe key (Scroll Lock, with F15 and F21) does what the menu offers: in live video it takes a still, in
        /// the still it goes back to live video.
        /// </summary>
        [Fact]
        public void TheProbeKeyCapturesFromLiveVideoAndGoesBackToLiveVideoFromAStill()
        {
            using (MainForm form = new MainForm())
            {
                var capture = (Ralsanex.Kernos.Windows.Forms.MenuItem)Private.Get(form, "menuCapture");
                var liveVideo = (Ralsanex.Kernos.Windows.Forms.MenuItem)Private.Get(form, "menuLiveVideo");
                Private.Call(form, "tmrStart_Tick", null, EventArgs.Empty);
                Assert.True(capture.Enabled, "live video offers Capture");

                Private.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Scroll));
                Assert.NotNull(form.CapturedImage);
                Assert.True(liveVideo.Enabled && !capture.Enabled, "the still offers Live Video");

                Private.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Scroll));
                Assert.True(capture.Enabled && !liveVideo.Enabled, "back in live video, Capture is offered again");
                ((System.Timers.Timer)Private.Get(form, "tmrIsProbeConnected")).Enabled = false;
                ((Timer)Private.Get(form, "timerDetectProbe")).Enabled = false;
            }
        }

        /// <summary>
        /// The button of a dialog (Mono's file dialog is a form of its own) with the given caption.
        /// </summary>
        private static Button FindButton(Control parent, string caption)
        {
            foreach (Control control in parent.Controls)
            {
                Button found = control is Button && control.Text.Replace("&", "") == caption ? (Button)control : FindButton(control, caption);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Captures a still from the probe (which stops the video) and reads a corner (dark grey in the probe's picture).
        /// </summary>
        private static Color CaptureCorner(MainForm form)
        {
            Private.Call(form, "CaptureFromProbe");
            return ((Bitmap)form.CapturedImage).GetPixel(5, 5);
        }
    }
}
