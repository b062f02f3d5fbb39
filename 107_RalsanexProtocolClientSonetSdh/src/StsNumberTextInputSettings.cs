using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Text input settings for STS Number inputs
    /// </summary>
    internal class StsNumberTextInputSettings : IStsNumberTextInputSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets text input caption's value
        /// </summary>
        public string TextInputValueCaption { get { return LanguageResources.VkbTitleStsNumber; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets or sets the presets groups
        /// </summary>
        public ITextInputPresets Presets { get { return null; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets the mask string
        /// </summary>
        public string MaskString { get { return "X3{D0[###](\\.)}"; } }

        /// <summary>
        /// Gets or sets the SONET/SDH HO position utility
        /// </summary>
        public ITFSonetSdhHoPositionUtil SonetSdhHoPositionUtil { get; set; }

        #endregion Properties
    }
}
