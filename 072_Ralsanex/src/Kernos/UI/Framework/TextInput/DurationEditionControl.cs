namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using Ralsanex.Selnerix.UI.Framework.TextInput;

    /// <summary>
    /// The edition control of the duration dialog: the standard value control (title, value box and
    /// presets button) holding the duration text, which its presenter edits field by field.
    /// </summary>
    internal class DurationEditionControl : StandardValueEditionControl
    {
        /// <summary>
        /// The layout of the duration shown (days, hours, minutes, seconds), as the dialog was opened with.
        /// </summary>
        public DurationFormatType DurationFormatType { get; set; }
    }
}
