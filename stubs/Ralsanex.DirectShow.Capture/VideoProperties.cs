// Stand-in for the DirectShow capture library's video processing amplifier: brightness and contrast of
// the grabber, in the device's range, applied to the frames the Capture stand-in renders.
using System.Drawing;

namespace Ralsanex.DirectShow.Capture
{
    /// <summary>
    /// A video processing amplifier property of the device.
    /// </summary>
    public abstract class VideoProperty
    {
        private int currentValue;

        internal VideoProperty(int minimum, int maximum, int defaultValue)
        {
            Minimum = minimum;
            Maximum = maximum;
            DefaultValue = defaultValue;
            currentValue = defaultValue;
        }

        public bool IsSupported
        {
            get { return true; }
        }

        public int Minimum { get; private set; }

        public int Maximum { get; private set; }

        public int DefaultValue { get; private set; }

        /// <summary>
        /// Gets or sets the value; the device keeps it within its range.
        /// </summary>
        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value < Minimum ? Minimum : value > Maximum ? Maximum : value; }
        }
    }

    /// <summary>
    /// Brightness: an offset added to each colour channel (the default adds none).
    /// </summary>
    public class Brightness : VideoProperty
    {
        internal Brightness() : base(0, 255, 128)
        {
        }
    }

    /// <summary>
    /// Contrast: a gain about mid-grey (the default is a gain of 1).
    /// </summary>
    public class Contrast : VideoProperty
    {
        internal Contrast() : base(0, 255, 128)
        {
        }
    }

    /// <summary>
    /// The device's video properties.
    /// </summary>
    public class VideoProperties
    {
        internal VideoProperties()
        {
            Brightness = new Brightness();
            Contrast = new Contrast();
        }

        public Brightness Brightness { get; private set; }

        public Contrast Contrast { get; private set; }
    }

    /// <summary>
    /// The frame sizes the device offers.
    /// </summary>
    public class VideoCapabilities
    {
        internal VideoCapabilities(Size inputSize)
        {
            InputSize = inputSize;
            MaxFrameSize = inputSize;
        }

        public Size InputSize { get; private set; }

        public Size MaxFrameSize { get; private set; }
    }
}
