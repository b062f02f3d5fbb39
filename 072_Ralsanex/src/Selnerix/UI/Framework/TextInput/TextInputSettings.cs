/*
 * An abstract base that stores the caption and optional presets shared by text input settings
 * classes. The one-argument constructor passes null presets to the two-argument one, which writes
 * both values through the public properties.
 */
namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// A class for TextInputForm settings.
    /// </summary>
    public abstract class TextInputSettings : ITextInputSettings
    {
        string               m_textInputValueCaption;
        ITextInputPresets    m_textInputPresets;
        
        protected TextInputSettings( string textInputValueCaption )
            : this( textInputValueCaption, null )
        {
        }

        /// <summary>
        /// textInputPresets may be null, as the one-argument constructor shows; it is stored
        /// unchanged.
        /// </summary>
        protected TextInputSettings( string textInputValueCaption, ITextInputPresets textInputPresets )
        {
            this.TextInputValueCaption = textInputValueCaption;
            this.Presets = textInputPresets;
        }

        #region ITextInputSettings Members

        public string TextInputValueCaption
        {
            get { return m_textInputValueCaption; }
            set { m_textInputValueCaption = value; }
        }

        /// <summary>
        /// Stays null when the settings were created without presets.
        /// </summary>
        public ITextInputPresets Presets
        {
            get { return m_textInputPresets; }
            set { m_textInputPresets = value; }
        }

        #endregion
    }
}
