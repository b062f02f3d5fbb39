using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Class representing SonetSdhOhByteTextInputSettings
    /// </summary>
    internal class OhByteTextInputSettings : MaskRangeTextInputSettings, IOhByteTextInputSettings
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="maskString">The mask string</param>
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="title">The control title</param>
        public OhByteTextInputSettings(string maskString, string minValue, string maxValue, string defaultValue, string title)
            : base(maskString, minValue, maxValue, "")
        {
            DefaultValue = defaultValue;
            Title = title;
        }

        #endregion Constructors

        #region Implementation of IOhByteTextInputSettings

        /// <summary>
        /// Gets or sets the default value
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the title of the overhead byte
        /// </summary>
        public string Title { get; set; }

       

        #endregion Implementation of IOhByteTextInputSettings
    }
}
