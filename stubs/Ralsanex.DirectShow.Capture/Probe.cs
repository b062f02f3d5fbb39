// Stand-in for the fiber inspection probe behind the USB video grabber: the probe's picture is the image
// file named by PROBE_IMAGE (e.g. stubs/probe/probe.png). The grabber is present while that file exists.
using System;
using System.IO;

namespace Ralsanex.DirectShow.Capture
{
    internal static class Probe
    {
        /// <summary>
        /// Name of the USB 2.0 video grabber the probe is plugged into.
        /// </summary>
        internal const string GrabberName = "USB 2861 Grabber";

        internal static string ImagePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PROBE_IMAGE");
            }
        }

        internal static bool IsPresent
        {
            get { return !string.IsNullOrEmpty(ImagePath) && File.Exists(ImagePath); }
        }
    }
}
