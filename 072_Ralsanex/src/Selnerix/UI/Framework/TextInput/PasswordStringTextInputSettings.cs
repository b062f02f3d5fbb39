/*
 * Settings for password input: a minimum and maximum character count, plus the caption kept by the
 * base class. The constructor passes the caption to the base, which sets no presets, and stores
 * both limits through the public setters.
 */
namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    //////////////////////////////////////////////////////////////////////////////

    // Form settings

    /// <summary>
    /// Settings for a password string input, limiting its number of characters.
    /// </summary>
    public class PasswordStringTextInputSettings : TextInputSettings, IPasswordStringTextInputSettings, ITextInputSettings
    {
        int m_minChar;
        int m_maxChar;

        public PasswordStringTextInputSettings( int minChar, int maxChar, string textInputValueCaption )
            : base(textInputValueCaption)
        {
            // The limits are stored exactly as passed; the constructor does not compare minChar
            // with maxChar.
            MinChar = minChar;
            MaxChar = maxChar;
        }

        #region IPasswordStringTextInputSettings Members
        
        public int MinChar
        {
            get { return m_minChar; }
            set { m_minChar = value; }
        }

        public int MaxChar
        {
            get { return m_maxChar; }
            set { m_maxChar = value; }
        }

        #endregion
    }

    // Form settings
    //////////////////////////////////////////////////////////////////////////////
}
