using System.Windows.Forms;

namespace Ralsanex.FastReporter.Loopback
{
    /// <summary>
    /// The status flag of the loopback process.
    /// </summary>
    public enum ProcessStatus
    {
        /// <summary>ProcessStatus = started </summary>
        Started,
        /// <summary>ProcessStatus = Completed </summary>
        Completed,
        /// <summary>ProcessStatus = Cancelled </summary>
        Cancelled
    }

    /// <summary>
    /// The type of loopback . It could be unidirectional or bidirectional
    /// </summary>
    public enum LoopbackCreationType
    {
        /// <summary>LoopbackCreationType = Unidirectional </summary>
        Unidirectional,

        /// <summary>LoopbackCreationType = Bidirectional </summary>
        Bidirectional,

        // The iOLM plug-in's loopback (157) creates from a raw measurement or from existing files.
        RawMeasurement,

        ExistingFiles
    }

    /// <summary>
    /// Wavelength display option.
    /// </summary>
    public enum PairType
    {
        /// <summary>Both type of wavelengths</summary>
        None,

        /// <summary>Single type of wavelength</summary>
        Single,

        /// <summary>Double type of wavelength</summary>
        Double
    }

    /// <summary>
    /// Which side of the top panel is redrawn when a step changes.
    /// </summary>
    public enum TopPanelRefreshControlsType
    {
        /// <summary>
        /// Top panel refreshes left side control.
        /// </summary>
        LeftOnly,

        /// <summary>
        /// Top panel refreshes right side control.
        /// </summary>
        RightOnly,

        /// <summary>
        /// Top panel refreshes both side controls.
        /// </summary>
        Both
    }
}
