namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Settings of a string entry: its mask, the maximum number of characters, presets and caption.
    /// </summary>
    public class MaskStringTextInputSettings :
        TextInputSettings, IMaskStringTextInputSettings
    {
        private string m_maskString;
        private int m_maxChar;

        public MaskStringTextInputSettings(string maskString, int maxChar,
                                           ITextInputPresets textInputPresets, string textInputValueCaption)
            : base(textInputValueCaption, textInputPresets)
        {
            MaskString = maskString;
            MaxChar = maxChar;
        }

        public string MaskString
        {
            get { return m_maskString; }
            set { m_maskString = value; }
        }

        public int MaxChar
        {
            get { return m_maxChar; }
            set { m_maxChar = value; }
        }
    }
}
