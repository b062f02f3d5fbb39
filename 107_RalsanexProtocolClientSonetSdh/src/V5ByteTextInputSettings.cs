using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Characterizes a V5ByteTextInputSettings
    /// </summary>
    internal class V5ByteTextInputSettings : IV5ByteTextInputSettings
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="V5ByteTextInputSettings"/> class
        /// </summary>
        /// <param name="defaultValue">The default value</param>
        /// <param name="networkType">The sonet/sdh network type</param>
        public V5ByteTextInputSettings(string defaultValue, SonetSdhMode networkType)
        {
            // The network type is stored together with the default value; the caption is always
            // empty and the presets are always null.
            DefaultValue = defaultValue;
            NetworkType = networkType;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the masked text input's default value
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the networkType
        /// </summary>
        public SonetSdhMode NetworkType { get; set; }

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
