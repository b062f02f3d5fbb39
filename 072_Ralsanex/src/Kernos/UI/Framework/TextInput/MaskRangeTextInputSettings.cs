namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Holds the settings for a Mask Range text input setting.
    /// Extends the text input setting with predefined mask, min/max values.
    /// </summary>
    public class MaskRangeTextInputSettings :
        TextInputSettings, IMaskRangeTextInputSettings
    {
        /// <summary>
        /// All three values are kept as given, with no parsing or comparison. Consumers decide how
        /// to read them.
        /// </summary>
        private string m_maskString;
        private string m_maxValue;

        private string m_minValue;

        /// <summary>
        /// Mask Range Text Input Settings
        /// </summary>
        /// <param name="maskString">Mask</param>
        /// <param name="minValue">Minimum enterable value</param>
        /// <param name="maxValue">Maximum enterable value</param>
        /// <param name="textInputValueCaption">Title displayed in the data entry form</param>
        public MaskRangeTextInputSettings(string maskString, string minValue, string maxValue,
                                          string textInputValueCaption)
            : this(maskString, minValue, maxValue, null, textInputValueCaption)
        {
        }

        /// <summary>
        /// Mask Range Text Input Settings
        /// </summary>
        /// <param name="maskString">Mask</param>
        /// <param name="minValue">Minimum enterable value</param>
        /// <param name="maxValue">Maximum enterable value</param>
        /// <param name="textInputPresets">Presets associated with this text input</param>
        /// <param name="textInputValueCaption">Title displayed in the data entry form</param>
        public MaskRangeTextInputSettings(string maskString, string minValue, string maxValue,
                                          ITextInputPresets textInputPresets, string textInputValueCaption)
            : base(textInputValueCaption, textInputPresets)
        {
            // MaxValue is assigned before MinValue, and neither setter checks the other. Because
            // of this, the order of assignment has no effect on the stored pair.
            MaskString = maskString;
            MaxValue = maxValue;
            MinValue = minValue;
        }

        /// <summary>
        /// Maximum enterable value
        /// </summary>
        public string MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        /// <summary>
        /// Minimum enterable value
        /// </summary>
        public string MinValue
        {
            // The integer presenter passes this to Convert.ToInt64. A non-numeric string therefore
            // fails there, not here, and a null string becomes 0.
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        /// <summary>
        /// Mask
        /// </summary>
        public string MaskString
        {
            get { return m_maskString; }
            set { m_maskString = value; }
        }
    }
}
