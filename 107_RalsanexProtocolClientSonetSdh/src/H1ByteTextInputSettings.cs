using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Characterizes a H1ByteTextInputSettings
    /// </summary>
    internal class H1ByteTextInputSettings : IH1ByteTextInputSettings
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="H1ByteTextInputSettings"/> class
        /// </summary>
        /// <param name="defaultValue">The default value</param>
        public H1ByteTextInputSettings(string defaultValue)
        {
            // As with the other byte settings, only the default value is kept, while the caption
            // is always empty and the presets are always null.
            DefaultValue = defaultValue;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the masked text input's default value
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets text input caption's value
        /// </summary>
        public string TextInputValueCaption { get { return string.Empty; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets or sets the presets groups
        /// </summary>
        public ITextInputPresets Presets { get { return null; } set { /* Do nothing */ } }

        #endregion // Properties
    }
}
