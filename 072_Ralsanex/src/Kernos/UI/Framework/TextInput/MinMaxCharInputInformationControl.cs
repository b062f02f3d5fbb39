/*
 * A label that states the allowed range of character counts. Setting either MinChar or MaxChar
 * rebuilds the text from both current values, so the label is correct whichever is set last.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using TextInput.Properties;

    public partial class MinMaxCharInputInformationControl : InputInformationControl
    {
        private int m_minChar;
        private int m_maxChar;

        public MinMaxCharInputInformationControl()
        {
            InitializeComponent();
        }

        public int MinChar
        {
            get { return m_minChar; }
            set
            {
                m_minChar = value;
                SetText();
            }
        }

        public int MaxChar
        {
            get { return m_maxChar; }
            set
            {
                m_maxChar = value;
                SetText();
            }
        }

        /// <summary>
        /// Passes MinChar and MaxChar as format arguments 0 and 1 of the resource string. A
        /// property that was never set is still 0.
        /// </summary>
        private void SetText()
        {
            m_lblMinimumCharactersTitle.Text = string.Format(Resources.PasswordCharacterRange, MinChar, MaxChar);
        }
    }
}
