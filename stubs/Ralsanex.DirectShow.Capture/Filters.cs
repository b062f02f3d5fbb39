// Stand-in for the DirectShow capture library's device enumeration: the video input devices are the
// probe's grabber (see Probe) when it is present.
using System.Collections.Generic;

namespace Ralsanex.DirectShow.Capture
{
    /// <summary>
    /// A DirectShow filter (a capture device).
    /// </summary>
    public class Filter
    {
        internal Filter(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the device's friendly name.
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// The capture devices of the system.
    /// </summary>
    public class Filters
    {
        /// <summary>
        /// Gets the video input devices.
        /// </summary>
        public List<Filter> VideoInputDevices
        {
            get
            {
                List<Filter> devices = new List<Filter>();
                if (Probe.IsPresent)
                    devices.Add(new Filter(Probe.GrabberName));
                return devices;
            }
        }
    }

    /// <summary>
    /// A video input (crossbar pin) of a capture device.
    /// </summary>
    public class Source
    {
        internal Source(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the input's name.
        /// </summary>
        public string Name { get; private set; }
    }
}
