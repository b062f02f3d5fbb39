using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Characterizes a DefaultValueTextInputSettings
    /// </summary>
    internal class DefaultValueTextInputSettings : IDefaultValueTextInputSettings
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueTextInputSettings"/> class
        /// </summary>
        /// <param name="defaultValue">The default value</param>
        public DefaultValueTextInputSettings(string defaultValue)
        {
            // Caption and presets are fixed; only the default value is stored.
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
