using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Text input settings for VT Number inputs
    /// </summary>
    internal class VtNumberTextInputSettings : IVtNumberTextInputSettings
    {
        #region Properties

        /// <summary>
        /// Gets or sets text input caption's value
        /// </summary>
        public string TextInputValueCaption { get { return LanguageResources.VkbTitleVtNumber; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets or sets the presets groups
        /// </summary>
        public ITextInputPresets Presets { get { return null; } set { /* Do nothing */ } }

        /// <summary>
        /// Gets the mask string
        /// </summary>
        public string MaskString { get { return "X2{D0[#](\\.)}"; } }

        /// <summary>
        /// Gets the current sonet/sdh lo position utility
        /// </summary>
        public ITFSonetSdhLoPositionUtil SonetSdhLoPositionUtil { get; set; }
        #endregion Properties
    }
}
