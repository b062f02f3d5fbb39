// Stand-in for the DirectShow capture library's capture graph: it renders the probe's picture (see Probe)
// at the frame size, with the device's brightness and contrast, into a video window laid over the
// preview control while previewing, and grabs the current frame as a still image. The graph raises no
// events (no device is lost here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;

namespace Ralsanex.DirectShow.Capture
{
    /// <summary>
    /// A capture graph on a video input device.
    /// </summary>
    public class Capture : IDisposable, IMediaEventEx
    {
        private const int E_ABORT = unchecked((int)0x80004004);

        private readonly Filter device;
        private readonly List<Source> videoSources = new List<Source> { new Source("Video Composite"), new Source("Video SVideo") };
        private Control previewWindow;
        private PictureBox videoWindow;
        private Timer frameTimer;

        public Capture(Filter device)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            this.device = device;
            using (Image picture = Image.FromFile(Probe.ImagePath))
            {
                VideoCaps = new VideoCapabilities(picture.Size);
            }
            VideoProperties = new VideoProperties();
            VideoSource = videoSources[0];
            FrameSize = VideoCaps.InputSize;
            FrameRate = 25;
        }

        public IMediaEventEx MediaEventEx
        {
            get { return this; }
        }

        public List<Source> VideoSources
        {
            get { return videoSources; }
        }

        public Source VideoSource { get; set; }

        public VideoCapabilities VideoCaps { get; private set; }

        public VideoProperties VideoProperties { get; private set; }

        public double FrameRate { get; set; }

        public Size FrameSize { get; set; }

        /// <summary>
        /// Gets or sets the control the video window is laid over; null removes the video window.
        /// </summary>
        public Control PreviewWindow
        {
            get { return previewWindow; }
            set
            {
                RemoveVideoWindow();
                previewWindow = value;
                if (frameTimer != null)
                    ShowVideoWindow();
            }
        }

        /// <summary>
        /// Starts previewing: the video window shows a frame at the frame rate.
        /// </summary>
        public void Start()
        {
            if (frameTimer == null)
            {
                frameTimer = new Timer();
                frameTimer.Interval = Math.Max(1, (int)(1000 / (FrameRate > 0 ? FrameRate : 25)));
                frameTimer.Tick += delegate { RenderToVideoWindow(); };
                frameTimer.Start();
            }
            ShowVideoWindow();
        }

        /// <summary>
        /// Stops previewing and removes the video window.
        /// </summary>
        public void Stop()
        {
            if (frameTimer != null)
            {
                frameTimer.Stop();
                frameTimer.Dispose();
                frameTimer = null;
            }
            RemoveVideoWindow();
        }

        /// <summary>
        /// Grabs the current frame.
        /// </summary>
        public Image CaptureImage()
        {
            return RenderFrame();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// The probe's picture at the frame size, through brightness and contrast (each channel held to 0-255).
        /// </summary>
        private Bitmap RenderFrame()
        {
            float gain = (float)VideoProperties.Contrast.CurrentValue / VideoProperties.Contrast.DefaultValue;
            float offset = (float)(VideoProperties.Brightness.CurrentValue - VideoProperties.Brightness.DefaultValue)
                + 127.5f * (1f - gain);
            Bitmap frame = new Bitmap(FrameSize.Width, FrameSize.Height, PixelFormat.Format24bppRgb);
            using (Image picture = Image.FromFile(Probe.ImagePath))
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.DrawImage(picture, new Rectangle(Point.Empty, FrameSize), 0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel);
            }
            BitmapData data = frame.LockBits(new Rectangle(Point.Empty, FrameSize), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = (byte)Math.Max(0f, Math.Min(255f, gain * pixels[i] + offset + 0.5f));
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            frame.UnlockBits(data);
            return frame;
        }

        private void ShowVideoWindow()
        {
            if (previewWindow == null || videoWindow != null)
                return;
            videoWindow = new PictureBox();
            videoWindow.Dock = DockStyle.Fill;
            videoWindow.SizeMode = PictureBoxSizeMode.StretchImage;
            previewWindow.Controls.Add(videoWindow);
            RenderToVideoWindow();
        }

        private void RenderToVideoWindow()
        {
            if (videoWindow == null || !Probe.IsPresent)
                return;
            Image previous = videoWindow.Image;
            videoWindow.Image = RenderFrame();
            if (previous != null)
                previous.Dispose();
        }

        private void RemoveVideoWindow()
        {
            if (videoWindow == null)
                return;
            if (previewWindow != null)
                previewWindow.Controls.Remove(videoWindow);
            if (videoWindow.Image != null)
                videoWindow.Image.Dispose();
            videoWindow.Dispose();
            videoWindow = null;
        }

        int IMediaEventEx.GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout)
        {
            lEventCode = 0;
            lParam1 = IntPtr.Zero;
            lParam2 = IntPtr.Zero;
            return E_ABORT;
        }

        int IMediaEventEx.FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2)
        {
            return 0;
        }

        int IMediaEventEx.SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData)
        {
            return 0;
        }
    }
}
